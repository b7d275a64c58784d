/*
 * Shows the professor's virtual card. Each time the page appears, it fetches the card as HTML from
 * the professor service using the stored token and binds it to ContentSource as an
 * HtmlWebViewSource.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Services.Interface;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Opcoes
{
    public class CarteirinhaProfessorViewModel : SELLEZOBaseServiceViewModel, ICarteirinhaProfessorViewModel
    {
        public CarteirinhaProfessorViewModel(ISMCNavigationService navigationService, IProfessorService professorService, ISMCConnectivity connectivity)
            : base(navigationService)
        {
            _professorService = professorService;
            _connectivity = connectivity;
        }

        #region [ Field ]

        private IProfessorService _professorService;

        private WebViewSource _source;

        private ISMCConnectivity _connectivity;        

        #endregion

        #region [ Getter & Setter ]

        public WebViewSource ContentSource
        {
            get
            {
                return _source;
            }
            set
            {
                _source = value;
                RaisedPropertyChanged(() => ContentSource);
            }
        }

        #endregion

        public async override void OnAppearing()
        {
            await BuscarInformacoesCarteirinha();
        }

        private async Task BuscarInformacoesCarteirinha()
        {
            try
            {
                // Ignores an appearance while a load is running, since OnAppearing can fire again
                // before the previous request returns.
                if (IsBusy)
                    return;

                IsBusy = true;

                // When ValidarToken returns false, no request is made and the previous content
                // stays.
                if (await ApplicationPropertiesProfessor.ValidarToken())
                {
                    String html = await _professorService.RecuperarCarteirinhaVirtual(ApplicationPropertiesProfessor.Token);

                    ContentSource = new HtmlWebViewSource() { Html = html };
                }

                // Cleared here on success; the catch block clears it when an exception occurs.
                IsBusy = false;
            }
            catch (Exception err)
            {
                IsBusy = false;
                // Errors are shown to the user with their raw message.
                await Message.Show("Aviso", err.Message, "OK");
            }
        }
    }
}
