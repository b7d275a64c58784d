// Stands in for the page renderers of Xamarin.Forms.Platform.Android: which pages are on screen, their Appearing/Disappearing, and their "platform enabled" state
// (and the WebView renderer's Navigating/Navigated when a web view on screen is given an address).
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Follows the pages of Xamarin.Forms.Application.Current as the Android renderers do: each page in the tree is
    /// platform enabled (so its DisplayAlert and IsBusy reach the platform), and the pages on screen
    /// (top modal or MainPage, then the current page of each navigation or tabbed page) get Appearing
    /// when they come and Disappearing when they go.
    /// </summary>
    public static class PaginasVisiveisHost
    {
        #region Campos

        private static Xamarin.Forms.Application _aplicacao;
        private static List<Page> _visiveis = new List<Page>();
        private static readonly ConditionalWeakTable<WebView, string> _enderecosCarregados = new ConditionalWeakTable<WebView, string>();

        #endregion

        #region Propriedades

        /// <summary>
        /// Pages on screen, from the outermost (MainPage or top modal) to the innermost.
        /// </summary>
        public static IReadOnlyList<Page> Visiveis
        {
            get
            {
                return _visiveis.ToArray();
            }
        }

        /// <summary>
        /// Innermost page on screen (the one the user sees), or null.
        /// </summary>
        public static Page Topo
        {
            get
            {
                return _visiveis.LastOrDefault();
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Brings the pages' state up to date with Xamarin.Forms.Application.Current (run on the main thread, after
        /// each run of the queue). A page shown by the Appearing of another is handled in the same call.
        /// </summary>
        public static void Atualizar()
        {
            for (var volta = 0; volta < 20; volta++)
            {
                var aplicacao = Xamarin.Forms.Application.Current;

                if (aplicacao != _aplicacao)
                {
                    _aplicacao = aplicacao;
                    _visiveis = new List<Page>();
                }

                if (aplicacao == null)
                {
                    return;
                }

                HabilitarPaginas(aplicacao);

                var novas = CadeiaVisivel(aplicacao);
                CarregarWebViews(_visiveis);

                if (novas.SequenceEqual(_visiveis))
                {
                    return;
                }

                var saem = _visiveis.Where(p => !novas.Contains(p)).Reverse().ToList();
                var entram = novas.Where(p => !_visiveis.Contains(p)).ToList();

                _visiveis = novas;

                foreach (var pagina in saem)
                {
                    pagina.SendDisappearing();
                }

                foreach (var pagina in entram)
                {
                    pagina.SendAppearing();
                }
            }
        }

        /// <summary>
        /// As the WebView renderer loads an address: a visible web view of a page on screen whose
        /// UrlWebViewSource is new gets Navigating and then (unless cancelled) Navigated, a success.
        /// </summary>
        private static void CarregarWebViews(IEnumerable<Page> paginas)
        {
            foreach (var pagina in paginas.OfType<ContentPage>())
            {
                foreach (var web in ((IElementController)pagina).Descendants().OfType<WebView>().ToList())
                {
                    var fonte = web.Source as UrlWebViewSource;
                    string carregado;

                    if (fonte == null || string.IsNullOrEmpty(fonte.Url) || (_enderecosCarregados.TryGetValue(web, out carregado) && carregado == fonte.Url) || !Visivel(web, pagina))
                    {
                        continue;
                    }

                    _enderecosCarregados.AddOrUpdate(web, fonte.Url);

                    var navegando = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, fonte, fonte.Url);
                    web.SendNavigating(navegando);

                    if (!navegando.Cancel)
                    {
                        web.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, fonte, fonte.Url, WebNavigationResult.Success));
                    }
                }
            }
        }

        private static bool Visivel(Element elemento, Page pagina)
        {
            for (var atual = elemento; atual != null && atual != pagina; atual = atual.Parent)
            {
                if (atual is VisualElement && !((VisualElement)atual).IsVisible)
                {
                    return false;
                }
            }

            return true;
        }

        private static List<Page> CadeiaVisivel(Xamarin.Forms.Application aplicacao)
        {
            var cadeia = new List<Page>();
            var pagina = aplicacao.MainPage;

            if (pagina != null && pagina.Navigation.ModalStack.Count > 0)
            {
                pagina = pagina.Navigation.ModalStack.Last();
            }

            while (pagina != null && !cadeia.Contains(pagina))
            {
                cadeia.Add(pagina);
                pagina = (pagina as IPageContainer<Page>)?.CurrentPage;
            }

            return cadeia;
        }

        private static void HabilitarPaginas(Xamarin.Forms.Application aplicacao)
        {
            var raizes = new List<Element> { aplicacao };

            if (aplicacao.MainPage != null)
            {
                raizes.AddRange(aplicacao.MainPage.Navigation.ModalStack);
            }

            foreach (var raiz in raizes)
            {
                foreach (var pagina in new[] { raiz }.Concat(((IElementController)raiz).Descendants()).OfType<Page>())
                {
                    if (!pagina.IsPlatformEnabled)
                    {
                        pagina.IsPlatformEnabled = true;
                    }
                }
            }
        }

        #endregion
    }
}
