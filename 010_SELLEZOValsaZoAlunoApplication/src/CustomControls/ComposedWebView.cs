/*
 * A WebView subtype with no added behaviour beyond its base.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class ComposedWebView : WebView
    {
        public ComposedWebView() : base() { }
    }
}
