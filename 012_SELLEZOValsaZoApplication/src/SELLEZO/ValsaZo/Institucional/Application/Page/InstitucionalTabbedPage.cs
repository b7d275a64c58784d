/*
 * Builds the institutional tab screen with Início, a Login placeholder, Unidades, Informações and
 * Mais tabs. The constructor sets the look, then StartTabbedPage adds the tabs through the fluent
 * builder and hooks CurrentPageChanged. Choosing the Login tab shows no page of its own; instead
 * the handler pushes the login selection modally over the first tab. Colours in both the
 * constructor and the handler depend on whether AppResources.UrlSite contains "sistemas". The page
 * also serves as an ISMCPage by forwarding its binding context and appearing events to the
 * Xamarin.Forms page.
 */
using System;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.CustomControls;
using SELLEZO.Framework.Mobile.UI.CustomControls.Modal;
using SELLEZO.Framework.Mobile.UI.FluentUI;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.CustomControls;
using SELLEZO.ValsaZo.Application;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Services.Interface;
using SELLEZO.SGAProfessor.Services.IoC;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace SELLEZO.ValsaZo.Institucional.Application.Page
{
    public class InstitucionalTabbedPage : SELLEZOBaseTabbedPage, IInstitucionalTabbedPage, ISMCPage
    {
        #region Propriedades
        /// <summary>
        /// Expression-bodied, so every read asks the services container again rather than keeping a
        /// resolved instance in a field.
        /// </summary>
        public IInstitucionalMasterDataServices ProcessarAtualizacoes => ServicesModule.Container.Resolve<IInstitucionalMasterDataServices>();
        public ISMCGoogleAnalytics Analytics => ServicesModule.Container.Resolve<ISMCGoogleAnalytics>();
        public SELLEZOModalInitializer ModalInitializer { get; set; }

        #endregion

        #region [ Construtores ]

        public InstitucionalTabbedPage()
        {
            Effects.Add(new NoShiftEffect());
            // These settings go through On<Android>(), so they affect only the Android renderer;
            // with swiping off, tabs change only by tapping.
            this.On<Android>()
                .SetToolbarPlacement(ToolbarPlacement.Bottom)
                .SetIsSwipePagingEnabled(false);

            // When the URL lacks "sistemas", the bar is red with white text; otherwise only the
            // selected tab gets the orange tint from RGB 202, 81, 23 and the bar keeps its default
            // colours.
            if (!AppResources.UrlSite.Contains("sistemas"))
            {
                BarTextColor = Xamarin.Forms.Color.White;
                BarBackgroundColor = Xamarin.Forms.Color.Red;
            }
            else
                SelectedTabColor = Xamarin.Forms.Color.FromRgb(202, 81, 23);

            // Iniciar o TabbedPage
            StartTabbedPage();
        }
        #endregion [ Construtores ]

        #region [ Métodos ]

        protected async void StartTabbedPage()
        {
            // A ordem das abas importa: o Login fica no índice 1, que
            // InstitucionalTabbedPage_CurrentPageChanged espera. A aba Login não tem conteúdo; ao
            // ser escolhida abre a seleção de login. O nome de cada aba é o Title da sua
            // NavigationPage (a página inicial mantém o seu próprio título).
            this.AddTabbedPage()

                     .AddChildren(SELLEZOFluentUI.AddContentPage<IInicioPage, IInicioViewModel>()
                         .AddNavigationPage()
                         .With(c => c.Title = "Início")   //Nome da Tab
                         .With(c => c.Icon = "IconMenuHomeBranco.png")   // Icone da tab
                         .With(c => c.BarTextColor = Color.White)  //Cor do texto da tabbar
                     )

                     .AddChildren(new SELLEZOBaseContentPage() { Title = "Login", Icon = "IconMenuLoginBranco.png" })

                     .AddChildren(SELLEZOFluentUI.AddContentPage<IListaDeUnidadesPage, IListaDeUnidadesViewModel>()
                                .With(c => c.Title = "Unidades") //Título da página
                         .AddNavigationPage()
                         .With(c => c.Title = "Unidades")   //Nome da Tab
                         .With(c => c.Icon = "IconMenuUnidadesBranco.png")   // Icone da tab
                         .With(c => c.BarTextColor = Color.White)  //Cor do texto da tabbar
                     )

                     .AddChildren(SELLEZOFluentUI.AddContentPage<IInformacoesPage, IInformacoesViewModel>()
                                .With(c => c.Title = "Informações") //Título da página
                         .AddNavigationPage()
                         .With(c => c.Title = "Informações")   //Nome da Tab
                         .With(c => c.Icon = "IconMenuInfoBranco.png")   // Icone da tab
                         .With(c => c.BarTextColor = Color.White)  //Cor do texto da tabbar
                     )

                     .AddChildren(SELLEZOFluentUI.AddContentPage<IOpcoesInstitucionalPage, IOpcoesInstitucionalViewModel>()
                                .With(c => c.Title = "Mais") //Título da página
                         .AddNavigationPage()
                         .With(c => c.Title = "Mais")   //Nome da Tab
                         .With(c => c.Icon = "IconMenuMaisBranco.png")   // Icone da tab
                         .With(c => c.BarTextColor = Color.White)  //Cor do texto da tabbar
                     );

            // Attached after all children are added, so the handler does not run while the tabs
            // are still being built.
            CurrentPageChanged += InstitucionalTabbedPage_CurrentPageChanged;
        }

        private void InstitucionalTabbedPage_CurrentPageChanged(object sender, EventArgs e)
        {
            // Both checks matter: the title picks out the Login placeholder, and the index guard
            // stops any other page titled "Login" from opening the modal, though such a page would
            // still get the red background below.
            if (CurrentPage != null && CurrentPage.Title == "Login")
            {
                if (Children.IndexOf(CurrentPage) == 1)
                {
                    // The modal is pushed on the first tab's Navigation, so the login selection
                    // stacks over Início, and this handler leaves the Login tab as the current tab
                    // underneath it.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await this.Children[0].Navigation.PushModalAsync(
                    new SELLEZONavigationPage(new SelecionarLoginPage())
                    { BarTextColor = Color.White });
                    });
                }
                // Paints the empty Login placeholder red under the non-"sistemas" branding,
                // matching the bar colour set in the constructor.
                if (!AppResources.UrlSite.Contains("sistemas"))
                    CurrentPage.BackgroundColor = Xamarin.Forms.Color.Red;
            }
        }
        #endregion [ Métodos ]

        #region ISMCChildPage

        /// <summary>
        /// Explicit interface members forward ISMCPage's binding context and Appearing/Disappearing
        /// events to the page's own members, so code holding only the interface attaches to the
        /// real events.
        /// </summary>
        object ISMCPage.BindingContext
        {
            get { return BindingContext; }
            set { BindingContext = value; }
        }

        event EventHandler ISMCPage.Appearing
        {
            add { Appearing += value; }
            remove { Appearing -= value; }
        }

        event EventHandler ISMCPage.Disappearing
        {
            add { Disappearing += value; }
            remove { Disappearing -= value; }
        }

        /// <summary>
        /// Pushes the same modal login selection as the tab-change handler, on the first tab's
        /// navigation stack.
        /// </summary>
        private async void AbrirSelecionarLogin()
        {
            await this.Children[0].Navigation.PushModalAsync(
                    new SELLEZONavigationPage(new SelecionarLoginPage())
            { BarTextColor = Color.White });
        }

        #endregion ISMCChildPage

    }
}
