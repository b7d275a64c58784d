/*
 * Grade page titled "Notas" on a white background, whose save button runs the SalvarCommand of the
 * bound INotaPorListaDeAvalicaoViewModel; its root layout stays hidden until the page appears.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Page
{
    public partial class NotaPorListaDeAvalicaoPage : SELLEZO.Framework.Mobile.UI.Pages.Base.SELLEZOBaseContentPage, INotaPorListaDeAvalicaoPage
    {
        public NotaPorListaDeAvalicaoPage(ISMCGoogleAnalytics analytics)
            : base(analytics)
        {
            this.Title = "Notas";
            InitializeComponent();
            LayoutRoot.IsVisible = false;
            BackgroundColor = Color.White;
            btnSalvar.Clicked += BtnSalvar_Clicked;
        }

        /// <summary>
        /// The cast requires BindingContext to implement INotaPorListaDeAvalicaoViewModel: a null
        /// context makes the property access throw, and any other type makes the cast itself throw.
        /// </summary>
        private void BtnSalvar_Clicked(object sender, System.EventArgs e)
        {
            ((INotaPorListaDeAvalicaoViewModel)BindingContext).SalvarCommand.Execute(null);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LayoutRoot.IsVisible = true;
        }
    }
}
