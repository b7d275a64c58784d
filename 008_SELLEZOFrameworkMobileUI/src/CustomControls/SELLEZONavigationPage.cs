using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.UI.CustomControls
{
    /// <summary>
    /// Página de navegação do framework.
    /// </summary>
    public class SELLEZONavigationPage : NavigationPage
    {
        public SELLEZONavigationPage()
        {
        }

        public SELLEZONavigationPage(Page root)
            : base(root)
        {
        }
    }
}
