using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.ValsaZo.Institucional.Application.Helper;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.Configuracao
{
    /// <summary>
    /// Configurações do aplicativo institucional: liga e desliga as notificações institucionais.
    /// </summary>
    public class ConfiguracaoInstituicaoViewModel : SELLEZOBaseServiceViewModel, IConfiguracaoInstituicaoViewModel
    {
        #region [ Propriedades ]

        private bool _notificacaoInstitucional;

        /// <summary>
        /// Cada mudança do usuário é guardada e enviada ao serviço de notificações.
        /// </summary>
        public bool NotificacaoInstitucional
        {
            get { return _notificacaoInstitucional; }
            set
            {
                if (_notificacaoInstitucional == value)
                    return;

                _notificacaoInstitucional = value;
                RaisedPropertyChanged(() => NotificacaoInstitucional);
                NotificationHelper.AtualizaNotificacoes(value).ConfigureAwait(false);
            }
        }

        #endregion

        #region [ Construtor ]

        public ConfiguracaoInstituicaoViewModel(ISMCNavigationService navigation)
            : base(navigation)
        {
            // A escolha guardada; atribuída ao campo para não reenviá-la.
            _notificacaoInstitucional = CommonProperties.ReceberNotificacoesInstitucional;
        }

        #endregion
    }
}
