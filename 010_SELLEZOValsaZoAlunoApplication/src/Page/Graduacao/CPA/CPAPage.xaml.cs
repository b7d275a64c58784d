/*
 * Shows a modal page whose image button carries a downloaded banner and opens the evaluation link
 * in the device browser when tapped. The constructor stores the link, wires both buttons and
 * starts the banner load, choosing the endpoint by application type. The download runs on a worker
 * thread, its result is set on the main thread, and failures fall back to a local image.
 */
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Converter;
using SELLEZO.ValsaZo.Aluno.Application.Interface;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using SELLEZO.SGAProfessor.Core.Enumerators;
using System.Net.Http;
using System.IO;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.Graduacao.CPA
{
  public partial class CPAPage : ContentPage
  {
    string _urlCPA;

    public CPAPage(string urlCPA, TipoAplicacao tipoAplicacao, OrigemEnum origem = OrigemEnum.Aluno)
    {
      InitializeComponent();

      this._urlCPA = urlCPA;

      this.On<iOS>().SetUseSafeArea(true);

      btnFechar.Clicked += BtnFechar_Clicked;

      if (tipoAplicacao == TipoAplicacao.Professor)
      {
        // The banner is fetched once, on a background thread, while the page is built; the
        // constructor does not wait for the request to end or fail.
        CarregarBanner("https://web.university.example/Mobile.WebApi/v4/urlAplicativo/RecuperarProfessorImagemCPA");
      }
      else
      {
        // The origin goes into the query string as its numeric enum value.
        CarregarBanner("https://web.university.example/Mobile.WebApi/v4/urlAplicativo/RecuperarAlunoImagemCPA?origem=" + (int)origem);
      }

      this.btnAbrirPPA.Clicked += BtnAbrirPPA_Clicked;
    }

    private async void BtnAbrirPPA_Clicked(object sender, EventArgs e)
    {
      try
      {
        Device.OpenUri(new Uri(this._urlCPA));
        // The modal closes only after the link has been handed off; if either step throws, the
        // alert below is shown instead.
        await this.Navigation.PopModalAsync();
      }
      catch (Exception ex)
      {
        await DisplayAlert("Aviso", "Ocorreu uma falha ao carregar a avaliação CPA. Utilize o portal do SGA Aluno para realizar a avaliação.", "Ok");
      }
    }

    private async void CarregarBanner(string url)
    {
      ImageSource banner = await Task.Run(() => DownloadBanner(url));
      // The button is a UI control, so its source is set on the main thread.
      Device.BeginInvokeOnMainThread(() => this.btnAbrirPPA.Source = banner);
    }

    private ImageSource DownloadBanner(string url)
    {
      HttpClient httpClient = new HttpClient();
      try
      {
        using (HttpResponseMessage response = httpClient.GetAsync(url).GetAwaiter().GetResult())
        {
          response.EnsureSuccessStatusCode();
          byte[] imageBytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
          // Each call of the factory returns a new stream over the same bytes, so the image can be
          // read again.
          return ImageSource.FromStream(() => { return new MemoryStream(imageBytes); });
        }
      }
      catch (Exception)
      {
        // Any failure gives the bundled error image, including a non-success status that
        // EnsureSuccessStatusCode throws.
        return ImageSource.FromFile("banner_erro");
      }
    }

    private void BtnFechar_Clicked(object sender, EventArgs e)
    {
      try
      {
        // The button is disabled first so that a repeat tap cannot pop the modal again.
        btnFechar.IsEnabled = false;
        this.Navigation.PopModalAsync();
      }
      catch { }
    }
  }
}
