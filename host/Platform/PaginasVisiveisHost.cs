// Stands in for the page renderers of Xamarin.Forms.Platform.Android: which pages are on screen, their Appearing/Disappearing, and their "platform enabled" state.
using System.Collections.Generic;
using System.Linq;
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
