/*
 * Login page that makes sure it has a view model and gives a LoginViewModel the page as its dialog
 * service. It sets up navigation with a "Voltar" back button. Both the hardware back button and
 * BackButtonItem send "SetInstitucionalAplicacao" instead of navigating back.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using System;
using SELLEZO.SGAProfessor.Services.IoC;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.ViewModel;
using SELLEZO.Framework.Mobile.UI.Interfaces;


namespace SELLEZO.SGAProfessor.Application.Page
{
    public partial class LoginPage : SELLEZOBaseContentPage,ILoginPage, ISMCPage
    {

        public ToolbarItem BackButtonItem { get; set; }

        public LoginPage()
        {
            InitializeComponent();
            Title = "Login";
            
            // Tracking runs in the constructor, so the screen is reported once per page instance
            // rather than on each appearance.
            EnableAnalyticsTrackingCurrentPage(Title + "- SGA Professor");

            // Quando utilizado Interface é preciso colocar a model manual.
            if (BindingContext == null)
            {
                // The view model is resolved from the container only when the XAML left
                // BindingContext empty.
                BindingContext = SELLEZO.SGAProfessor.Services.IoC.ServicesModule.Container.Resolve<SELLEZO.Framework.Mobile.Core.ViewModels.Login.Interface.ISMCLoginViewModel>();
            }

            var loginViewModel = this.BindingContext as LoginViewModel;
            var dialogServices = this as ISMCDialogService;

           // Message is set only when the view model is the concrete LoginViewModel and the page
           // implements ISMCDialogService; otherwise it stays unset.
           if (loginViewModel != null && dialogServices != null)
                loginViewModel.Message = dialogServices;

            BackButtonItem = new ToolbarItem();
            BackButtonItem.Clicked += BackButtonItem_Clicked;


            NavigationPage.SetHasNavigationBar(this, true);
            NavigationPage.SetBackButtonTitle(this, "Voltar");
            NavigationPage.SetHasBackButton(this, true);
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                MessagingCenter.Send<object>(this, "SetInstitucionalAplicacao");
            }
            catch (Exception)
            {
            }
            // Returning true keeps the platform from popping the page, and the message subscriber
            // decides what happens next.
            return true;

        }

        private void BackButtonItem_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send<object>(this, "SetInstitucionalAplicacao");
        }

    }
}
