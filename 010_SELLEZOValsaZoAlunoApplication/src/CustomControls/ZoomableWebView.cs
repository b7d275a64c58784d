/*
 * WebView subclass that adds no behavior; its constructor is empty.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
  public class ZoomableWebView : WebView
  {
    public ZoomableWebView()
    {
       
    }
  }
}
