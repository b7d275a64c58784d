/*
 * WebView subclass adding nothing; its constructor only calls base.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.Componentes
{
    public class WebViewInstitucionalCustom :WebView
    {
        public WebViewInstitucionalCustom() : base()
        {
        }
    }
}
