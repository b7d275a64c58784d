/*
 * Builds the professor app's main screen as a bottom tab bar of five tabs, each wrapped in a
 * navigation page: Notícias, Frequência, Notas, a messaging tab and Mais. The constructor styles
 * the bar. It then queues work on the main thread that resets toggle state, records the logged-in
 * application type, adds the tabs and finally looks up pending questionnaires for the stored
 * person code. Other code can return to the first tab by sending the "carregarTelaInicioProfessor"
 * message. It can also jump to a tab through SetCurrentNavigationPage, using the class name of the
 * page on top of that tab's navigation stack.
 */
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.Model;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.Framework.Mobile.UI.CustomControls;
using SELLEZO.Framework.Mobile.UI.CustomControls.Modal;
using SELLEZO.Framework.Mobile.UI.FluentUI;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.ValsaZo.Aluno.Application.CustomControls;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Questionarios;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using TabbedPage = Xamarin.Forms.PlatformConfiguration.AndroidSpecific.TabbedPage;
using ToolbarPlacement = Xamarin.Forms.PlatformConfiguration.AndroidSpecific.ToolbarPlacement;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;

namespace SELLEZO.SGAProfessor.Application.Page
{
    public class ProfessorTabbedPage : SELLEZOBaseTabbedPage, IProfessorTabbedPage
    {
        /// <summary>
        /// Only used to pick colors. When it lacks "sistemas", the bar and the current page are
        /// painted red; otherwise only the selected-tab color is set.
        /// </summary>
        private const string UrlWebApi = "https://web.sistemas.example/Mobile.WebApi/v4/";

        private readonly ISMCIocContainer Container;
        public ProfessorTabbedPage() : base()
        {
            Container = SELLEZOIocContainer.Current;
            Effects.Add(new NoShiftEffect());
            // On Android the tabs sit at the bottom and swiping between them is off, so the tab
            // changes only by tapping or by setting CurrentPage in code.
            On<Android>().SetToolbarPlacement(ToolbarPlacement.Bottom);
            On<Android>().SetIsSwipePagingEnabled(false);
            // Each tab brings its own navigation page, so the bar of any navigation page hosting
            // this one is hidden.
            NavigationPage.SetHasNavigationBar(this, false);

            if (!UrlWebApi.Contains("sistemas"))
            {
                BarTextColor = Color.Red;
                BarBackgroundColor = Color.Red;
            }
            else
            {
                SelectedTabColor = Color.FromRgb(202, 81, 23);
            }
            // Queued, so it runs after the constructor returns. AplicacaoLogada must be set before
            // VerificarQuestionario, which puts it in the questionnaire request, and the
            // questionnaire check waits until the tabs have been added.
            Device.BeginInvokeOnMainThread(async () =>
            {
                ToggleFeatureHelper.LimparCampos();
                TipoAplicacaoHelper.AplicacaoLogada = Core.Enumerators.TipoAplicacao.SGA_Professor;
                await StartTabbedPage();
                await VerificarQuestionario();
            });

            MessagingCenter.Subscribe<string>("carregarTelaInicioProfessor", "carregarTelaInicioProfessor", (sender) =>
            {
                // Children[0] is the Notícias tab, added first in StartTabbedPage. Before that has
                // run the list is empty and this index fails.
                CurrentPage = Children[0];
                CurrentPage.Focus();
            });
        }


        /// <summary>
        /// Does nothing without a stored person code. Otherwise Convert.ToInt32 parses it, so a
        /// non-numeric code throws FormatException inside the queued call. The helper receives the
        /// code, 0, the Mobile origin, the application type and the stored token.
        /// </summary>
        private async Task VerificarQuestionario()
        {
            if (string.IsNullOrEmpty(ApplicationPropertiesProfessor.CodigoPessoa))
            {
                return;
            }

            await QuestionarioHelper.BuscarPendentesEExibir(new UsuarioQuestionarioDTO(Convert.ToInt32(ApplicationPropertiesProfessor.CodigoPessoa), 0, Core.Enumerators.OrigemEnum.Mobile, TipoAplicacaoHelper.AplicacaoLogada), ApplicationPropertiesProfessor.Token);
        }

        protected async Task StartTabbedPage()
        {
            // Tab order follows the AddChildren order, and index 0 must stay Notícias for the
            // "carregarTelaInicioProfessor" handler. The messaging tab gets its person code,
            // credentials (the password decrypted, as its message pages build their token from the
            // plain one) and application type through its BindingContext, which must implement
            // IGrupoMensagemListViewModel.
            this.AddTabbedPage()

                     .AddChildren(SELLEZOFluentUI.AddContentPage<INoticiaListPage, INoticiasViewModel>()
                                .With(c => c.Title = "Notícias") //Nome da Tab
                         .AddNavigationPage()
                         .With(c => c.Icon = "IconMenuHomeBranco.png")   // Icone da tab
                         .With(c => c.BarTextColor = Color.White)  //Cor do texto da tabbar
                     )

                     .AddChildren(SELLEZOFluentUI.AddContentPage<IFrequenciaTurmaListPage, IFrequenciaTurmaListViewModel>()
                                .With(c => c.Title = "Frequência")  //Nome da Tab
                         .AddNavigationPage()
                         .With(c => c.Icon = "IconMenuFreqBranco.png")   // Icone da tab
                         .With(c => c.BarTextColor = Color.White)  //Cor do texto da tabbar
                     )

                     .AddChildren(SELLEZOFluentUI.AddContentPage<ITurmaListPage, ITurmaListViewModel>()
                            .With(c => c.Title = "Notas") //Nome da Tab
                        .AddNavigationPage()
                        .With(c => c.Icon = "IconMenuNotasBranco.png") //Icone da tab
                        .With(c => c.BarTextColor = Color.White) //Cor do texto da tabbar
                    )

                     .AddChildren(SELLEZOFluentUI.AddContentPage<ValsaZo.Aluno.Application.Interface.Page.IGrupoMensagemListPage, ValsaZo.Aluno.Application.Interface.ViewModel.IGrupoMensagemListViewModel>()
                        .With(c => (c.BindingContext as ValsaZo.Aluno.Application.Interface.ViewModel.IGrupoMensagemListViewModel).CodigoPessoa = ApplicationPropertiesProfessor.CodigoPessoa)
                        .With(c => (c.BindingContext as ValsaZo.Aluno.Application.Interface.ViewModel.IGrupoMensagemListViewModel).User = ApplicationPropertiesProfessor.NumeroMatricula)
                        .With(c => (c.BindingContext as ValsaZo.Aluno.Application.Interface.ViewModel.IGrupoMensagemListViewModel).Password = SMCPCLCryto.DecryptForURL(ApplicationPropertiesProfessor.Password))
                        .With(c => (c.BindingContext as ValsaZo.Aluno.Application.Interface.ViewModel.IGrupoMensagemListViewModel).TipoAplicacao = Core.Enumerators.TipoAplicacao.SGA_Professor)
                        .AddNavigationPage()
                        .With(c => c.Icon = "IconMenuComuBranco.png") //Icone da tab
                        .With(c => c.BarTextColor = Color.White) //Cor do texto da tabbar
                    )

                     .AddChildren(SELLEZOFluentUI.AddContentPage<IOpcoesPage, IOpcoesViewModel>()
                                .With(c => c.Title = "Mais") //Nome da Tab
                         .AddNavigationPage()
                         .With(c => c.Icon = "IconMenuMaisBranco.png")   // Icone da tab
                         .With(c => c.BarTextColor = Color.White)  //Cor do texto da tabbar
                     );

            // Awaiting an already finished task keeps the method async without yielding, so all
            // tabs exist once the caller's await returns.
            await System.Threading.Tasks.Task.FromResult(0);
        }

        public SELLEZOModalInitializer ModalInitializer { get; set; }

        /// <summary>
        /// Walks the tabs in order and selects the first navigation tab whose top page's class
        /// name, without namespace, equals pageName. For example, "TurmaListPage" selects Notas
        /// while that list is on top of its stack. Tabs that are not SELLEZONavigationPage are
        /// skipped, and with no match the selection stays as it was.
        /// </summary>
        public void SetCurrentNavigationPage(string pageName)
        {
            foreach (Xamarin.Forms.Page page in Children)
            {
                if (page is SELLEZONavigationPage)
                {
                    SELLEZONavigationPage navigationPage = page as SELLEZONavigationPage;

                    if (navigationPage.CurrentPage.GetType().Name.Equals(pageName))
                    {
                        this.CurrentPage = navigationPage;
                        break;
                    }
                }
            }
            // Runs whether or not a tab matched, so it recolors whatever page is current.
            if (!UrlWebApi.Contains("sistemas"))
            {
                CurrentPage.BackgroundColor = Color.Red;
            }
        }
    }
}
