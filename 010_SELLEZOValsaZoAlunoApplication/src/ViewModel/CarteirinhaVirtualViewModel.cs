/*
 * Shows the student's virtual card. Each time the page appears, it renews the stored token, asks
 * the user-information service for the card's HTML and binds that markup to a WebView through
 * ContentSource. Connectivity is checked first, then IsBusy blocks a second concurrent fetch, and
 * any failure shows a generic error message.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class CarteirinhaVirtualViewModel : SELLEZOBaseServiceViewModel, ICarteirinhaVirtualViewModel
    {
        #region [ Propriedades ]

        private IInformacoesUsuarioService _usuarioService;
        private WebViewSource _source;
        private ISMCConnectivity _connectivity;
        public WebViewSource ContentSource
        {
            set
            {
                _source = value;
                RaisedPropertyChanged(() => ContentSource);
            }
            get
            {
                return _source;
            }
        }
        #endregion

        #region [ Construtores ]

        public CarteirinhaVirtualViewModel(ISMCNavigationService navigationService, IInformacoesUsuarioService usuarioService, ISMCConnectivity connectivity) : base(navigationService)
        {
            _usuarioService = usuarioService;
            _connectivity = connectivity;
        }

        #endregion

        #region [ Métodos ]

        public async Task BuscarCarteirinhaAluno()
        {
            try
            {
                if (!_connectivity.IsConnected)
                {
                    await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]).ConfigureAwait(false);
                    return;
                }

                if (IsBusy)
                {
                    return;
                }

                IsBusy = true;

                var cCarteirinha = string.Empty;

                // When Origem is the string "20", the token is built from SeqVinculo instead of
                // UserNameAluno; the renewed token is stored back in
                // ApplicationAlunoProperties.TokenAluno.
                ApplicationAlunoProperties.TokenAluno = TokenHelper.Renew(ApplicationAlunoProperties.Origem == 20.ToString() ? ApplicationAlunoProperties.SeqVinculo : ApplicationAlunoProperties.UserNameAluno,
                     ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem);

                cCarteirinha = await _usuarioService.RecuperarCarteirinhaAluno(ApplicationAlunoProperties.TokenAluno);

                // The backing field is set directly and the change is raised separately on the
                // main thread, because after the awaited service call this code may not be on the
                // UI thread, and bindings must update there.
                _source = new HtmlWebViewSource()
                {
                    Html = cCarteirinha
                };

                Device.BeginInvokeOnMainThread(() =>
                {
                    RaisedPropertyChanged(() => ContentSource);
                });

            }
            catch (Exception e)
            {
                await Message.Show("Aviso", "Ocorreu um erro ao buscar carteirinha virtual.", "OK");
            }
            finally
            {
                // Runs on every exit, including the offline and busy early returns, because those
                // returns sit inside the try.
                IsBusy = false;
            }
        }
        #endregion

        #region [ Eventos ]

        /// <summary>
        /// Declared async void so the lifecycle override can await the fetch;
        /// BuscarCarteirinhaAluno catches its own exceptions.
        /// </summary>
        public async override void OnAppearing()
        {
            await BuscarCarteirinhaAluno();
        }

        #endregion
    }
}
