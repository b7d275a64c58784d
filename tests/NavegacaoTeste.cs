/*
 * Checks that the navigation service builds a page and its view model, binds them, and pushes or
 * pops them on the navigation the running app shows. That is the root NavigationPage, the selected
 * tab of a TabbedPage, or the modal stack. Each test installs a new Application with its own
 * MainPage inside AmbienteTeste.NaFilaPrincipal, then asserts on the page objects once the work
 * has run.
 */
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using Xamarin.Forms;
using Xunit;

namespace SELLEZO.ValsaZo.Tests
{
    [Collection(ColecaoApp.Nome)]
    public class NavegacaoTeste
    {
        /// <summary>
        /// Resolved again on every access, so each test uses whatever the shared container holds at
        /// that moment.
        /// </summary>
        private static ISMCNavigationService Navegacao => SELLEZOIocContainer.Current.Resolve<ISMCNavigationService>();

        [Fact]
        public void PushAsync_LigaPaginaEViewModelEEmpilhaNaNavegacaoCorrente_PopAsyncTira()
        {
            var raiz = new NavigationPage(new ContentPage());

            AmbienteTeste.NaFilaPrincipal(() =>
            {
                // The service finds its target through the current Application, so the MainPage
                // must be set before the push; the push then lands on raiz.
                _ = new Xamarin.Forms.Application { MainPage = raiz };
                return Navegacao.PushAsync<PaginaTeste, ViewModelTeste>(vm => vm.Inicializado = true);
            });

            var pagina = Assert.IsType<PaginaTeste>(raiz.CurrentPage);
            var viewModel = Assert.IsType<ViewModelTeste>(pagina.BindingContext);
            // The view model's Message must hold the page it was bound to, and the callback must
            // have run on that same view model.
            Assert.Same(pagina, viewModel.Message);
            Assert.True(viewModel.Inicializado);

            AmbienteTeste.NaFilaPrincipal(() => Navegacao.PopAsync());

            // After the pop only the root ContentPage is left, so the depth goes back to 1.
            Assert.Equal(1, raiz.StackDepth);
        }

        [Fact]
        public void PushAsync_EmpilhaNaAbaSelecionadaDoTabbedPage()
        {
            var primeira = new NavigationPage(new ContentPage());
            var segunda = new NavigationPage(new ContentPage());
            var abas = new TabbedPage { Children = { primeira, segunda } };
            // The second tab is selected so the test can show that the push goes to the selected
            // tab and not to the first child.
            abas.CurrentPage = segunda;

            AmbienteTeste.NaFilaPrincipal(() =>
            {
                _ = new Xamarin.Forms.Application { MainPage = abas };
                return Navegacao.PushAsync<PaginaTeste, ViewModelTeste>();
            });

            Assert.IsType<PaginaTeste>(segunda.CurrentPage);
            // The first tab is untouched and still holds only its root page.
            Assert.Equal(1, primeira.StackDepth);
        }

        [Fact]
        public void PushModalAsync_PoeNaPilhaModal_PopModalAsyncTira()
        {
            var raiz = new NavigationPage(new ContentPage());

            AmbienteTeste.NaFilaPrincipal(() =>
            {
                _ = new Xamarin.Forms.Application { MainPage = raiz };
                return Navegacao.PushModalAsync<PaginaTeste, ViewModelTeste>();
            });

            // Exactly one modal is pushed, and it is a PaginaTeste bound to a ViewModelTeste.
            Assert.IsType<ViewModelTeste>(Assert.IsType<PaginaTeste>(Assert.Single(raiz.Navigation.ModalStack)).BindingContext);

            AmbienteTeste.NaFilaPrincipal(() => Navegacao.PopModalAsync());

            Assert.Empty(raiz.Navigation.ModalStack);
        }
    }
}
