using System;
using System.Linq;
using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.UI.Pages.Base
{
    /// <summary>
    /// Classe de pagina de Abas (Necessario para usar o ChildPage)
    /// </summary>
    public class SELLEZOBaseTabbedPage : TabbedPage
    {
        public void SetCurrentPage(string pageName)
        {
            // Compares the child's simple class name exactly, case-sensitive and without
            // namespace. The first match wins, and with no match the current tab stays.
            var page = this.Children.FirstOrDefault(c =>
                              c.GetType().Name.Equals(pageName));
            if (page != null) this.CurrentPage = page;
        }
    }
}
