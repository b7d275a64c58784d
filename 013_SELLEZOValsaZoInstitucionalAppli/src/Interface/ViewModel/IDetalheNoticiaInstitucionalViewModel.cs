/*
 * View model contract exposing a settable UrlWebViewSource, the URL source type a Xamarin.Forms
 * WebView loads.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel
{
    public interface IDetalheNoticiaInstitucionalViewModel : ISMCViewModel
    {
        UrlWebViewSource Url { get; set; }
    }
}
