/*
 * Builds the student login page. The title is empty on Windows and "Login" elsewhere. A toolbar
 * back item closes the modal, and the page resolves ILoginAlunoViewModel from the container when
 * the XAML did not bind one. The page passes itself to the view model as Message, forwards
 * OnAppearing to the view model before recording analytics, and turns hardware back into a
 * "SetInstitucionalAplicacao" message.
 */
using System;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.IoC;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Login;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page.Login
{
    /// <summary>
    /// Página fo login do Aluno.
    /// </summary>
    public partial class LoginAlunoPage : SELLEZOBaseContentPage, ILoginAlunoPage
    {
        /// <summary>
        /// Construtor da página fo login do Aluno.
        /// </summary>
        public LoginAlunoPage()
        {
            if (Device.OS != TargetPlatform.Windows)
            {
                Title = "Login";
            }
            else
            {
                Title = string.Empty;
            }

            InitializeComponent();

            BackButtonItem = new ToolbarItem();
            BackButtonItem.Clicked += BackButtonItem_Clicked;
            NavigationPage.SetHasNavigationBar(this, true);
            NavigationPage.SetBackButtonTitle(this, "Voltar");
            NavigationPage.SetHasBackButton(this, true);

            // InitializeComponent may already have set a BindingContext from XAML; the container
            // is only used when it did not.
            if (BindingContext == null)
            {
                BindingContext = AlunoApplicationModule.Container.Resolve<ILoginAlunoViewModel>();
            }
            // Message is assigned only when the resolved context is the concrete
            // LoginAlunoViewModel; any other implementation is left without it.
            if (BindingContext as LoginAlunoViewModel != null && this != null)
            {
                (BindingContext as LoginAlunoViewModel).Message = this;
            }
        }

        public ToolbarItem BackButtonItem { get; set; }

        private void BackButtonItem_Clicked(object sender, EventArgs e)
        {
            // Assumes the page was shown modally; the pop is started but not awaited.
            Navigation.PopModalAsync();
        }

        /// <summary>
        /// Executado quando a página dever ser exibida
        /// </summary>
        protected override void OnAppearing()
        {
            // The base call runs first, and then the view model's OnAppearing. That view model
            // call needs BindingContext to be a LoginAlunoViewModel.
            base.OnAppearing();

            (BindingContext as LoginAlunoViewModel).OnAppearing();

            this.EnableAnalyticsTrackingCurrentPage("Login" + "-" + Settings.ApplicationLog);
        }
        #region Eventos
        protected override bool OnBackButtonPressed()
        {
            try
            {
                MessagingCenter.Send<object>(this, "SetInstitucionalAplicacao");
            }
            catch (Exception)
            {

            }
            // Returning true keeps the login page in place whether or not the send succeeded.
            return true;

        }
        #endregion
    }
}
