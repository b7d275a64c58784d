/*
 * Code-behind for the news list page: the constructor loads the XAML layout and sets the fixed
 * title "Notícias".
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;

namespace SELLEZO.ValsaZo.Institucional.Application.Page
{
    public partial class ListaDeNoticiasPage : SELLEZOBaseContentPage, ISMCPage, IListaDeNoticiasPage
    {

        #region Construtor

        public ListaDeNoticiasPage(ISMCGoogleAnalytics analytics)
        {
            InitializeComponent();

            this.Title = "Notícias";
        }
        #endregion
    }
}
