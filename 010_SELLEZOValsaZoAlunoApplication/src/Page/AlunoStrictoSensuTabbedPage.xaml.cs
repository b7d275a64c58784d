/*
 * Builds the student tab shell for the StrictoSensu application type, with tabs for grades,
 * teaching material, timeline and more options. The constructor sets the bar look, then queues
 * startup on the main thread: it clears feature toggles, records the logged application type, adds
 * the tabs and then looks up pending questionnaires. That order matters, because the questionnaire
 * query reads the application type set just before it. A "carregarTelaInicioAluno" message
 * switches back to the first tab. The static Create wraps a new instance in a navigation page.
 */
using SELLEZO.Framework.Mobile.UI.CustomControls;
using SELLEZO.Framework.Mobile.UI.CustomControls.Modal;
using SELLEZO.Framework.Mobile.UI.FluentUI;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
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
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;
using TabbedPageSpecifics = Xamarin.Forms.PlatformConfiguration.AndroidSpecific.TabbedPage;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public class AlunoStrictoSensuTabbedPage : SELLEZOBaseTabbedPage, IAlunoStrictoSensuTabbedPage
    {
        public SELLEZOModalInitializer ModalInitializer { get; set; }

        /// <summary>
        /// Explicit ISMCPage members forward to the base page, so the framework sees the same
        /// binding context and Appearing/Disappearing events as Xamarin.Forms does.
        /// </summary>
        object ISMCPage.BindingContext { get => base.BindingContext; set => base.BindingContext = value; }

        event EventHandler ISMCPage.Appearing
        {
            add => base.Appearing += value;
            remove => base.Appearing -= value;
        }

        event EventHandler ISMCPage.Disappearing
        {
            add => base.Disappearing += value;
            remove => base.Disappearing -= value;
        }

        public AlunoStrictoSensuTabbedPage()
        {
            // Android bottom tab bar with swiping between tabs turned off, so tabs change only by
            // tapping; the tabbed page's own navigation bar is hidden.
            Effects.Add(new NoShiftEffect());
            On<Android>().SetToolbarPlacement(ToolbarPlacement.Bottom);
            On<Android>().SetIsSwipePagingEnabled(false);
            NavigationPage.SetHasNavigationBar(this, false);

            // Both branches run the same startup and differ only in bar colours; the tested
            // literal contains "sistemas", so the else branch is the one taken.
            if (!"https://web.sistemas.universidade.example/AppMobile.WebApi/v4/".Contains("sistemas"))
            {
                BarTextColor = Color.Red;
                BarBackgroundColor = Color.Red;
                // Deferred to the main thread, so the tabs are built after the constructor returns
                // and not while it is still running.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    ToggleFeatureHelper.LimparCampos();
                    TipoAplicacaoHelper.AplicacaoLogada = TipoAplicacao.StrictoSensu;
                    await StartTabbedPage();
                    await VerificarQuestionario();
                });
            }
            else
            {
                SelectedTabColor = Color.FromRgb(202, 81, 23);
                Device.BeginInvokeOnMainThread(async () =>
                {
                    ToggleFeatureHelper.LimparCampos();
                    TipoAplicacaoHelper.AplicacaoLogada = TipoAplicacao.StrictoSensu;
                    await StartTabbedPage();
                    await VerificarQuestionario();
                });
            }

            // Selects Children[0], so it relies on the grades tab being added first.
            MessagingCenter.Subscribe<string>("carregarTelaInicioAluno", "carregarTelaInicioAluno", (sender) =>
            {
                CurrentPage = Children[0];
                CurrentPage.Focus();
            });
        }

        /// <summary>
        /// Skips the lookup when no CodigoPessoa is stored; otherwise it builds the request from
        /// the person code, the stored origin and the application type set during startup.
        /// </summary>
        private async Task VerificarQuestionario()
        {
            OrigemEnum origem = (OrigemEnum)Convert.ToInt32(ApplicationAlunoProperties.Origem);
            string msgPendentes = string.Empty;

            if (string.IsNullOrEmpty(ApplicationAlunoProperties.CodigoPessoa)) { return; }

            await QuestionarioHelper.BuscarPendentesEExibir(
                new UsuarioQuestionarioDTO(Convert.ToInt32(ApplicationAlunoProperties.CodigoPessoa), 0, origem, TipoAplicacaoHelper.AplicacaoLogada)
                , msgPendentes
            );
        }

        private async Task StartTabbedPage()
        {
            // Adds four tabs in this order: grades, material, timeline, more options. The first
            // two share a page and view model type and differ only by Titulo and
            // IsMaterialDidatico.
            this.AddTabbedPage().AddChildren(
                SELLEZOFluentUI.AddNavigationPage(
                            SELLEZOFluentUI.AddContentPage<ITurmaStrictoSensuPage, ITurmaStrictoSensuViewModel>().With(c => (c.BindingContext as ITurmaStrictoSensuViewModel).Titulo = "Disciplinas - Nota e Frequência"),
                            (SELLEZONavigationPage)null
                ).With(c => c.BarTextColor = Color.White).With(c => c.Title = "Notas").With(c => c.Icon = "IconMenuNotas.png")
            ).AddChildren(
                SELLEZOFluentUI.AddNavigationPage(
                            SELLEZOFluentUI.AddContentPage<ITurmaStrictoSensuPage, ITurmaStrictoSensuViewModel>().With(c => (c.BindingContext as ITurmaStrictoSensuViewModel).IsMaterialDidatico = true).With(c => (c.BindingContext as ITurmaStrictoSensuViewModel).Titulo = "Disciplinas - Material didático"),
                            (SELLEZONavigationPage)null
                ).With(c => c.BarTextColor = Color.White).With(c => c.Title = "Material").With(c => c.Icon = "Ico_home_mat.png")
            ).AddChildren(
                SELLEZOFluentUI.AddNavigationPage(
                    SELLEZOFluentUI.AddContentPage<ILinhaDoTempoPage, ILinhaDoTempoViewModel>(),
                    (SELLEZONavigationPage)null
                ).With(c => c.BarTextColor = Color.White).With(c => c.Title = "Linha do Tempo").With(c => c.Icon = "Ico_home_line.png")
            ).AddChildren(
                this.CreatePage<IMaisOpcoesPage, IMaisOpcoesStrictoSensuViewModel>("StrictoSensu", "IconMenuMais.png")
            );

            //Para alteração de não perder o estado da aba
            await Task.FromResult(0);
        }

        /// <summary>
        /// Factory that wraps a new tab shell in a navigation page.
        /// </summary>
        public static SELLEZONavigationPage Create()
        {
            return new SELLEZONavigationPage(new AlunoStrictoSensuTabbedPage());
        }

        /// <summary>
        /// Wraps a content page in a navigation page with the given icon and white bar text.
        /// </summary>
        private SELLEZONavigationPage CreatePage<TPage, TViewModel>(string title, string icon)
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel
        {
            return SELLEZOFluentUI.AddNavigationPage(
                            SELLEZOFluentUI.AddContentPage<TPage, TViewModel>(),
                            (SELLEZONavigationPage)null
                ).With(c => c.Icon = icon).With(c => c.BarTextColor = Color.White);
        }
    }
}
