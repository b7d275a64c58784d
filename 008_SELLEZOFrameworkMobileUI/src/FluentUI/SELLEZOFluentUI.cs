using System;
using SELLEZO.Framework.Mobile.Model;
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.Framework.Mobile.Resources;
using SELLEZO.Framework.Mobile.UI.CustomControls;
using SELLEZO.Framework.Mobile.UI.Navigation;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.Framework.Mobile.UI.Validation;
using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.UI.FluentUI
{
    public static class SELLEZOFluentUI
    {
        /// <summary>
        /// Adiciona um Page Containter de tabs.
        /// </summary>
        /// <param name="page">ChildPage.</param>
        /// <returns></returns>
        public static SELLEZOBaseTabbedPage AddTabbedPage(this SELLEZOBaseTabbedPage page)
        {
            // Returns the given page unchanged and creates an empty tabbed page only when it is
            // null.
            return page ?? new SELLEZOBaseTabbedPage();
        }

        /// <summary>
        /// Faz a configuração da tabbedPage.
        /// </summary>
        /// <param name="page">ChildPage</param>
        /// <param name="property">Propriedade</param>
        /// <returns></returns>
        public static SELLEZOBaseTabbedPage With(this SELLEZOBaseTabbedPage page, Func<SELLEZOBaseTabbedPage, object> property)
        {
            // The function runs only for its effect on the page, and its return value is
            // discarded. A null function leaves the page as is.
            if (property != null)
                property(page);

            return page;
        }

        /// <summary>
        /// Propriade para adiconar uma pagina a um container ChildPage.
        /// </summary>
        /// <param name="page">ChildPage.</param>
        /// <param name="childPage">Content Page</param>
        /// <returns></returns>
        public static SELLEZOBaseTabbedPage AddChildren(this SELLEZOBaseTabbedPage page, Page childPage)
        {
            // A null child is skipped without error.
            if (childPage != null)
                page.Children.Add(childPage);

            return page;
        }

        /// <summary>
        /// Adiciona um Page Containter de navegação.
        /// </summary>
        /// <param name="contentPage">ContentPage</param>
        /// <param name="navPage">NavPage</param>
        /// <returns></returns>
        public static SELLEZONavigationPage AddNavigationPage(this SELLEZOBaseContentPage contentPage, SELLEZONavigationPage navPage = null)
        {
            // When navPage is given, contentPage is ignored and is not pushed into it.
            return navPage ?? new SELLEZONavigationPage(contentPage);
        }

        /// <summary>
        /// Faz a configuração da NavigatorPage.
        /// </summary>
        /// <param name="page">ChildPage</param>
        /// <param name="property">Propriedade</param>
        /// <returns></returns>
        public static SELLEZONavigationPage With(this SELLEZONavigationPage page, Func<SELLEZONavigationPage, object> property)
        {
            if (property != null)
                property(page);

            return page;
        }

        /// <summary>
        /// Adiciona uma Page de conteúdo.
        /// </summary>
        /// <typeparam name="TPage">Page Type</typeparam>
        /// <typeparam name="TViewModel">BindingContext</typeparam>
        /// <returns></returns>
        public static SELLEZOBaseContentPage AddContentPage<TPage, TViewModel>()
            where TPage : class, ISMCPage
            where TViewModel : class, ISMCViewModel
        {
            // Page creation and binding to TViewModel are left to the navigation service.
            return SELLEZONavigationService.CreateContentPage<TPage, TViewModel>();
        }

        /// <summary>
        /// Faz a configuração da Page.
        /// </summary>
        /// <param name="page">Page</param>
        /// <param name="property">Propriedade</param>
        /// <returns></returns>
        public static SELLEZOBaseContentPage With(this SELLEZOBaseContentPage page, Func<SELLEZOBaseContentPage, object> property)
        {
            // Same contract as the other With overloads: the result is discarded and the same page
            // is returned.
            if (property != null)
                property(page);

            return page;
        }
    }
}
