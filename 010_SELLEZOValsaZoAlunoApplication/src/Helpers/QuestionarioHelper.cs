/*
 * Fetches a user's questionnaires and opens a modal banner page for each unanswered one. It also
 * fetches a CPA questionnaire for stricto sensu students and opens it in a modal CPAPage. Each
 * public method first stores Application.Current.MainPage in the shared static _currentPage, which
 * is then used for the "Aviso" alerts and for navigation. Being offline or any exception ends in
 * an alert instead of a throw. When the CPA page disappears, a MessagingCenter message goes out so
 * other code can react to the modal closing.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.IoC;
using SELLEZO.ValsaZo.Aluno.Application.Page.Graduacao.CPA;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Questionarios;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.Enumerators;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Helpers
{
    public static class QuestionarioHelper
    {
        /// <summary>
        /// Shared by every method and overwritten on each entry, so alerts and pushes go to
        /// whatever page was MainPage at the most recent call.
        /// </summary>
        private static Xamarin.Forms.Page _currentPage;

        /// <summary>
        /// Evaluation code compared in DisponivelMenuMaisOpcoes. A fetched questionnaire with this
        /// code switches on ExibirMenuCovid.
        /// </summary>
        private static readonly int CODIGO_COVID = 1169;
        private static int _codigoRespostaAlunoSalva;
        private static bool _primeiraExecucao = false;
        /// <summary>
        /// Static, so a single flag covers every caller of BuscarPendentesEExibir across the app,
        /// not one per page.
        /// </summary>
        private static bool _isBusy;

        /// <summary>
        /// When offline it shows an alert and fetches nothing, and _isBusy is never touched. A null
        /// list from the service shows nothing. Service errors arrive as an alert carrying the
        /// exception message.
        /// </summary>
        public static async Task BuscarPendentesEExibir(UsuarioQuestionarioDTO usuarioPesquisa, String token)
        {
            try
            {
                var connectivity = AlunoApplicationModule.Container.Resolve<ISMCConnectivity>();
                var questionarioService = AlunoApplicationModule.Container.Resolve<IQuestionarioService>();

                _currentPage = Xamarin.Forms.Application.Current.MainPage;

                if (!connectivity.IsConnected)
                {
                    await _currentPage?.DisplayAlert("Aviso", "Rede indisponível", "OK");
                }
                else
                {
                    // Skips overlapping calls. The flag is reset when the fetch ends, whether it
                    // succeeds or throws.
                    if (_isBusy)
                        return;

                    _isBusy = true;

                    try
                    {
                        var listaPesquisas = await questionarioService.BuscarQuestionarios(token, usuarioPesquisa);

                        if (listaPesquisas != null)
                        {
                            // Awaited inside the try, so _isBusy stays set until every banner push
                            // has been queued.
                            await ChamarTelaQuestionarios(listaPesquisas);
                        }
                    }
                    finally
                    {
                        _isBusy = false;
                    }

                }
            }
            catch (AlunoServiceErrorException apiEx)
            {
                await _currentPage?.DisplayAlert("Aviso", apiEx.Message, "OK");
            }
            catch (Exception ex)
            {
                await _currentPage?.DisplayAlert("Aviso", ex.Message, "OK");
            }
        }

        /// <summary>
        /// The loop visits every questionnaire. For each unanswered one it fills a banner view
        /// model and pushes its page modally. With three unanswered items, three modals are queued
        /// and the last one ends up on top.
        /// </summary>
        private static async Task ChamarTelaQuestionarios(IList<QuestionarioDTO> listaPesquisas)
        {
            _currentPage = Xamarin.Forms.Application.Current.MainPage;

            foreach (var pesquisaRetorno in listaPesquisas)
            {
                // Runs before the Respondido check, so the flag is set even when the matching
                // questionnaire is already answered.
                DisponivelMenuMaisOpcoes(pesquisaRetorno.CodigoAvaliacao);
                
                if (!pesquisaRetorno.Respondido)
                {
                    var _bannerPage = AlunoApplicationModule.Container.Resolve<IBannerPage>();

                    var _bannerModel = AlunoApplicationModule.Container.Resolve<IBannerViewModel>();
                    _bannerModel.Obrigatorio = pesquisaRetorno.Obrigatorio;
                    _bannerModel.UrlImagem = pesquisaRetorno.UrlImagem;
                    _bannerModel.UrlAcesso = pesquisaRetorno.UrlPesquisa;
                    _bannerModel.CodigoAvaliacao = pesquisaRetorno.CodigoAvaliacao;

                    _bannerPage.BindingContext = _bannerModel;

                    // The push is only queued on the UI thread and its Task is not awaited.
                    // Navigation errors therefore never reach the catch blocks in
                    // BuscarPendentesEExibir.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        _currentPage.Navigation.PushModalAsync(_bannerPage as Xamarin.Forms.Page);
                    });
                }
            }
        }

        /// <summary>
        /// Only ever sets the flag to true. Nothing here sets it back to false.
        /// </summary>
        private static void DisponivelMenuMaisOpcoes(int codigoAvaliacao)
        {
            if (codigoAvaliacao == CODIGO_COVID)
            {
               SGAProfessor.Core.Helpers.ToggleFeatureHelper.ExibirMenuCovid = true;
            }
        }

        /// <summary>
        /// Returns null when offline or after any exception, once the alert has been shown, so
        /// callers must check for null before calling ChamarTelaCPA.
        /// </summary>
        public static async Task<QuestionarioCPA> RecuperarQuestionarioCPAStricto(UsuarioQuestionarioDTO usuarioPesquisa)
        {
            try
            {
                var connectivity = AlunoApplicationModule.Container.Resolve<ISMCConnectivity>();
                var questionarioService = AlunoApplicationModule.Container.Resolve<IQuestionarioService>();

                _currentPage = Xamarin.Forms.Application.Current.MainPage;

                if (!connectivity.IsConnected)
                {
                    await _currentPage?.DisplayAlert("Aviso", "Rede indisponível", "OK");
                    return null;
                }
                else
                {
                    // The service is called with an empty token string. Only the user DTO is
                    // passed through.
                    return await questionarioService.BuscarQuestionarioCPAAlunoStricto(string.Empty,usuarioPesquisa);
                }
            }
            catch (AlunoServiceErrorException apiEx)
            {
                await _currentPage?.DisplayAlert("Aviso", apiEx.Message, "OK");
                return null;
            }
            catch (Exception ex)
            {
                await _currentPage?.DisplayAlert("Aviso", ex.Message, "OK");
                return null;
            }
        }

        /// <summary>
        /// questionarioCPA must not be null, since its UrlAvaliacaoCPA is read at once. The method
        /// returns before the page is shown, because the push is only queued.
        /// </summary>
        public static async Task ChamarTelaCPA(QuestionarioCPA questionarioCPA)
        {
            _currentPage = Xamarin.Forms.Application.Current.MainPage;
            var page = new CPAPage(questionarioCPA.UrlAvaliacaoCPA, TipoAplicacao.Academico, SGAProfessor.Core.Enumerators.OrigemEnum.ECCP);
            // Subscribed before the push so that closing the modal always triggers the message.
            // Each call creates a new page, so handlers never pile up on one page.
            page.Disappearing += Page_Disappearing;
            
            Device.BeginInvokeOnMainThread(async () =>
            {
                await _currentPage.Navigation.PushModalAsync(page);
            });
        }

        private static void Page_Disappearing(object sender, EventArgs e)
        {
            // Subscribers have to listen for message "ModalPPAClose" with sender type string. The
            // string "ModalPPAClosed" is passed as the sender, not as the message name.
            MessagingCenter.Send<string>("ModalPPAClosed", "ModalPPAClose");
        }
    }
}
