/*
 * Lets the professor pick a schedule for attendance: tapping a row in ListaHorarios stores that
 * item as HorarioSelecionado on the view model.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Services.IoC;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.SGAProfessor.Application.Page
{
    public partial class HorarioSelecaoListPage : SELLEZOBaseContentPage, IHorarioSelecaoListPage, ISMCPage
    {
        public HorarioSelecaoListPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            Title = "Frequência";
            InitializeComponent();
            SubscribeEvents();
            BackgroundColor = Color.White;
        }

        public void SubscribeEvents()
        {
            // If BindingContext is not an IHorarioSelecaoListViewModel, the tap is ignored. A
            // tapped item that is not an IHorarioViewModel sets HorarioSelecionado to null.
            ListaHorarios.ItemTapped += (s, e) =>
            {
                var viewModel = BindingContext as IHorarioSelecaoListViewModel;
                if (viewModel != null)
                    viewModel.HorarioSelecionado = (e?.Item as IHorarioViewModel);
            };
        }
    }
}
