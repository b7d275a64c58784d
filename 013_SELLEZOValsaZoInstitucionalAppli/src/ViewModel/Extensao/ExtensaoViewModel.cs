using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.Extensao
{
    /// <summary>
    /// Página de extensão; Extensao é entregue pelo menu institucional antes de a página abrir.
    /// </summary>
    public class ExtensaoViewModel : SELLEZOBaseServiceViewModel, IExtensaoDetalheViewModel
    {
        #region [ Propriedades ]

        private ExtensaoDetalheViewModel _extensao;
        public ExtensaoDetalheViewModel Extensao
        {
            get { return _extensao; }
            set { _extensao = value; RaisedPropertyChanged(() => Extensao); }
        }

        #endregion

        #region " Comandos "

        private ICommand carregarLinkExternoCommand;
        public ICommand CarregarLinkExternoCommand
        {
            get
            {
                return carregarLinkExternoCommand
                        ?? (carregarLinkExternoCommand = new Command(async () => await CarregarLinkExterno()));
            }
        }

        #endregion

        #region [ Construtor ]

        public ExtensaoViewModel(ISMCNavigationService navigation)
            : base(navigation)
        {
        }

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Abre a página com o link para mais informações sobre a extensão
        /// </summary>
        private async Task CarregarLinkExterno()
        {
            // Does nothing if Extensao is not loaded yet or LinkAcessoExterno is null or not an
            // absolute address.
            Uri link;
            if (Extensao != null && Uri.TryCreate(Extensao.LinkAcessoExterno, UriKind.Absolute, out link))
            {
                Device.OpenUri(link);
            }
            await Task.FromResult(true);
        }

        #endregion
    }
}
