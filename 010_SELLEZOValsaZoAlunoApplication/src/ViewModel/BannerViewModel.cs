/*
 * Drives the banner for a pending evaluation. The page binds to four properties, each of which
 * raises a change notification, and to two commands. Responder pops the current modal page without
 * animation, then pushes the web view modally, with an initializer that copies CodigoAvaliacao,
 * Obrigatorio and UrlAcesso into its view model. Fechar pops the banner only when Obrigatorio is
 * false, so while it is true the banner can be left only through Responder.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    /// <summary>
    /// ViewModel do banner de um questionário pendente (QuestionarioHelper): responder abre o
    /// questionário no WebView; fechar só é possível quando o questionário não é obrigatório.
    /// </summary>
    public class BannerViewModel : SELLEZOBaseServiceViewModel, IBannerViewModel
    {
        #region [ Campos ]

        private int _codigoAvaliacao;
        private string _urlImagem;
        private string _urlAcesso;
        private bool _obrigatorio;
        private ICommand _responderCommand;
        private ICommand _fecharCommand;

        #endregion [ Campos ]

        #region [ Propriedades ]

        public int CodigoAvaliacao
        {
            get { return _codigoAvaliacao; }
            set
            {
                _codigoAvaliacao = value;
                RaisedPropertyChanged(() => CodigoAvaliacao);
            }
        }

        public string UrlImagem
        {
            get { return _urlImagem; }
            set
            {
                _urlImagem = value;
                RaisedPropertyChanged(() => UrlImagem);
            }
        }

        public string UrlAcesso
        {
            get { return _urlAcesso; }
            set
            {
                _urlAcesso = value;
                RaisedPropertyChanged(() => UrlAcesso);
            }
        }

        public bool Obrigatorio
        {
            get { return _obrigatorio; }
            set
            {
                _obrigatorio = value;
                RaisedPropertyChanged(() => Obrigatorio);
            }
        }

        #endregion [ Propriedades ]

        #region [ Construtores ]

        public BannerViewModel(ISMCNavigationService navigation) : base(navigation)
        {
        }

        #endregion [ Construtores ]

        #region [ Comandos ]

        /// <summary>
        /// Fecha o banner e abre o questionário (UrlAcesso) no WebView.
        /// </summary>
        public ICommand ResponderCommand
        {
            // The command is created on first read and cached, so every binding gets the same
            // instance.
            get { return _responderCommand ?? (_responderCommand = new Command(async () => await ResponderQuestionario())); }
        }

        /// <summary>
        /// Fecha o banner sem responder; um questionário obrigatório não fecha.
        /// </summary>
        public ICommand FecharCommand
        {
            get { return _fecharCommand ?? (_fecharCommand = new Command(async () => await FecharBanner())); }
        }

        #endregion [ Comandos ]

        #region [ Métodos ]

        private async Task ResponderQuestionario()
        {
            // Returns at once while an earlier tap is still running or when there is no address to
            // open, so a double tap can't push two web views.
            if (IsBusy || string.IsNullOrEmpty(UrlAcesso))
                return;

            try
            {
                IsBusy = true;

                // The pop comes first, so the web view takes the banner's place on the modal stack
                // instead of opening above it.
                await Navigation.PopModalAsync(false);
                await Navigation.PushModalAsync<IGenericWebViewPage, IGenericWebViewModel>(vm =>
                {
                    vm.CodigoAvaliacao = CodigoAvaliacao;
                    vm.Obrigatorio = Obrigatorio;
                    vm.Url = UrlAcesso;
                });
            }
            finally
            {
                // Cleared in finally, so a navigation exception doesn't leave IsBusy set and block
                // later taps; the exception itself still leaves the method.
                IsBusy = false;
            }
        }

        private async Task FecharBanner()
        {
            // This method has no IsBusy guard, unlike ResponderQuestionario.
            if (Obrigatorio)
                return;

            await Navigation.PopModalAsync(false);
        }

        #endregion [ Métodos ]
    }
}
