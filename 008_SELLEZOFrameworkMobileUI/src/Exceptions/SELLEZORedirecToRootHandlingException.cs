/*
 * An exception type tied to a page and view model pair. Calling NavigationToRoot replaces the
 * application's root page with TRedirectPage bound to TRedirectViewModel through the navigation
 * service. Each constructor stores the given container and then calls RegisterInfo, whose body is
 * empty here. The type parameters must be classes that implement ISMCPage and ISMCViewModel.
 */
using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.Framework.Mobile.Model.SELLEZOBaseExceptions;
using SELLEZO.Framework.Mobile.UI.Navigation;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.Framework.Mobile.UI.Exceptions
{
    public class SELLEZORedirecToRootHandlingException<TRedirectPage, TRedirectViewModel> : SELLEZOBaseException
        where TRedirectPage : class, ISMCPage
        where TRedirectViewModel : class, ISMCViewModel
    {
        ISMCIocContainer _container;

        public SELLEZORedirecToRootHandlingException(ISMCIocContainer container)
        {
            _container = container;
            this.RegisterInfo();
        }       

        public SELLEZORedirecToRootHandlingException(ISMCIocContainer container, string message)
            : base(message)
        {
            _container = container;
            this.RegisterInfo();
        }

        public SELLEZORedirecToRootHandlingException(ISMCIocContainer container, string message, SELLEZOBaseException exception)
            : base(message, exception)
        {
            _container = container;
            this.RegisterInfo();
        }  

        public void RegisterInfo()
        {
        }

        public void NavigationToRoot()
        {
            SELLEZONavigationService.SetRootPage<TRedirectPage, TRedirectViewModel>(false);
        }
        
    }
}
