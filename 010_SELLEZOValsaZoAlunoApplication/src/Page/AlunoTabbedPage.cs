/*
 * Builds the student app's tabbed shell and fills it with its five tabs. The constructor places
 * the Android tab bar at the bottom, turns off swipe paging, hides the navigation bar and picks
 * the bar colors from the base address. It then queues work on the main thread that resets feature
 * toggles, records the origin and the logged-in application type, shows any pending questionnaires
 * and only then adds the tabs. Each tab comes from CreatePage, which wraps its own content page in
 * a navigation page. A "carregarTelaInicioAluno" message, which the list pages send from their
 * back button, switches the shell back to the first tab.
 */
using SELLEZO.Framework.Mobile.UI.CustomControls;
using SELLEZO.Framework.Mobile.UI.CustomControls.Modal;
using SELLEZO.Framework.Mobile.UI.FluentUI;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.ValsaZo.Aluno.Application.CustomControls;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Questionarios;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public class AlunoTabbedPage : SELLEZOBaseTabbedPage, IAlunoTabbedPage
    {
        #region Propriedades

        public SELLEZOModalInitializer ModalInitializer { get; set; }

        #endregion

        #region Construtores

        public AlunoTabbedPage()
        {
            Effects.Add(new NoShiftEffect());
            On<Xamarin.Forms.PlatformConfiguration.Android>().SetToolbarPlacement(ToolbarPlacement.Bottom);
            On<Xamarin.Forms.PlatformConfiguration.Android>().SetIsSwipePagingEnabled(false);

            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);

            // When the base address lacks "sistemas", both the bar text and the bar background are
            // painted red; otherwise only the selected tab gets the RGB (202, 81, 23) color.
            if (!(ApplicationAlunoProperties.BaseAddress.Contains("sistemas")))
            {
                BarTextColor = Xamarin.Forms.Color.Red;
                BarBackgroundColor = Xamarin.Forms.Color.Red;
            } else
            {
                SelectedTabColor = Xamarin.Forms.Color.FromRgb(202, 81, 23);
            }
            

            // Runs after the constructor returns. Origem must be written before
            // VerificarQuestionario, which parses it back. The questionnaire check is awaited
            // before any tab is added.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                ToggleFeatureHelper.LimparCampos();

                ApplicationAlunoProperties.Origem = ((int)OrigemEnum.Diario).ToString();
                TipoAplicacaoHelper.AplicacaoLogada = SGAProfessor.Core.Enumerators.TipoAplicacao.Aluno;

                await VerificarQuestionario();
                await StartTabbedPage();
            });

            // The sender type is string and the sender key is the message name itself. Any sender
            // of that message with that key reaches this handler.
            Xamarin.Forms.MessagingCenter.Subscribe<string>(
                       "carregarTelaInicioAluno",
                       "carregarTelaInicioAluno",
                       (sender) =>
                       {
                           // Index 0 is the "Início" tab, because StartTabbedPage adds it first.
                           CurrentPage = Children[0];
                           CurrentPage.Focus();
                       });
        }

        private async Task VerificarQuestionario()
        {
            // Reverses the conversion done at startup, where the enum's integer was stored as a
            // string. A non-numeric Origem would make Convert.ToInt32 throw.
            OrigemEnum origem = (OrigemEnum)Convert.ToInt32(ApplicationAlunoProperties.Origem);

            // Gets a fresh bearer token from the stored student credentials, which the
            // questionnaire lookup needs.
            var BearerTokenDtoRenew = TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, "1");

            // The lookup is keyed by the person code, the origin and the application type; its
            // second argument is fixed at 0.
            await QuestionarioHelper.BuscarPendentesEExibir(new UsuarioQuestionarioDTO(Convert.ToInt32(ApplicationAlunoProperties.CodigoPessoa), 0, origem, TipoAplicacaoHelper.AplicacaoLogada), BearerTokenDtoRenew);
        }

        private async Task StartTabbedPage()
        {
            // The order of AddChildren sets the tab order, and the first call must stay "Início"
            // for the message handler.
            this.AddTabbedPage()
                .AddChildren(this.CreatePage<IAlunoInicioPage, IInicioViewModel>("Início", "IconMenuHome.png"))
                .AddChildren(this.CreatePage<IDisciplinaListPage, IDisciplinaNotaListViewModel>("Nota e Frequência", "IconMenuNotas.png"))
                .AddChildren(this.CreatePage<ICalendarioListPage, ICalendarioListViewModel>("Calendário", "IconMenuCalendario.png"))
                .AddChildren(this.CreatePage<IHorarioListPage, IHorarioListViewModel>("Horários", "IconMenuHorario.png"))
                .AddChildren(this.CreatePage<IMaisOpcoesPage, IMaisOpcoesViewModel>("Mais", "IconMenuMais.png"));
            // Completes at once, so the method does no real asynchronous work.
            await Task.FromResult(0);
        }

        /// <summary>
        /// Wraps a new shell in a navigation page, which gives callers a root to navigate to.
        /// </summary>
        public static SELLEZONavigationPage Create()
        {
            return new SELLEZONavigationPage(new AlunoTabbedPage());
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Wraps a resolved content page in its own navigation page with the tab title, the tab icon
        /// and white bar text.
        /// </summary>
        private SELLEZONavigationPage CreatePage<TPage, TViewModel>(string title, string icon)
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel
        {
            // The inner With resolves the page for the interface pair, wraps it in a navigation
            // page and casts the icon file name, such as "IconMenuHome.png", to a FileImageSource.
            // The outer With calls then set the white bar text and the title.
            return SELLEZOFluentUI
                .With(SELLEZOFluentUI
                    .AddContentPage<TPage, TViewModel>()
                    .AddNavigationPage(null), c => c.Icon = (FileImageSource)icon)
                .With(c => c.BarTextColor = Color.White)
                .With(c => c.Title = title);
        }

        #endregion
    }
}
