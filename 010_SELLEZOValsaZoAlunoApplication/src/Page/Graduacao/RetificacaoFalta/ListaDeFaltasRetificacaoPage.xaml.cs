/*
 * Hosts the absences list for the rectification flow. The constructor builds the XAML layout, sets
 * the title and registers the page with analytics under that title.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Converter;
using SELLEZO.ValsaZo.Aluno.Application.Interface;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.Graduacao.RetificacaoFalta
{
  public partial class ListaDeFaltasRetificacaoPage : SELLEZOBaseContentPage, IListaDeFaltasRetificacaoPage
  {
    public ListaDeFaltasRetificacaoPage(ISMCGoogleAnalytics analytics)
    : base(analytics)
    {
      InitializeComponent();
      this.Title = "Faltas";
      EnableAnalyticsTrackingCurrentPage(Title);
    }

    /// <summary>
    /// Does nothing, so the interface member has an empty body.
    /// </summary>
    public void ShowPage()
    {
    }
  }
}
