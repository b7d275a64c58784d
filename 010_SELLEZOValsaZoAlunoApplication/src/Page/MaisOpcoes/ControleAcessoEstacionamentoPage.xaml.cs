/*
 * Shows a web view with a loading indicator that is visible and spinning while a page loads and
 * hidden once navigation finishes. The handlers are attached in the constructor and detached when
 * the page disappears.
 */
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Converter;
using SELLEZO.ValsaZo.Aluno.Application.Interface;
using System.Net.Http;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.MaisOpcoes
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class ControleAcessoEstacionamentoPage : SELLEZOBaseContentPage, IControleAcessoEstacionamentoPage
  {
    public ControleAcessoEstacionamentoPage()
    {
      InitializeComponent();
      // Navigating and Navigated bracket each load, so together they switch the indicator on and
      // off.
      _controleAcessoWebView.Navigating += _controleAcessoWebView_Navigating;
      _controleAcessoWebView.Navigated += _controleAcessoWebView_Navigated;
    }

    private void _controleAcessoWebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
      loadingIndicator.IsVisible = true;
      loadingIndicator.IsRunning = true;
    }

    private void _controleAcessoWebView_Navigated(object sender, WebNavigatedEventArgs e)
    {
      loadingIndicator.IsVisible = false;
      loadingIndicator.IsRunning = false;
    }

    protected override void OnDisappearing()
    {
      // Removing the handlers attached in the constructor stops the web view from updating this
      // page's indicator after the page disappears.
      _controleAcessoWebView.Navigating -= _controleAcessoWebView_Navigating;
      _controleAcessoWebView.Navigated -= _controleAcessoWebView_Navigated;
    }
  }
}
