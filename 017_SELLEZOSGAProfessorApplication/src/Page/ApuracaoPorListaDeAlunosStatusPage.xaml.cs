/*
 * Shows a list of students' grades for an assessment and lets the teacher filter it by name and
 * save. The layout stays hidden until the page appears, and the page view is then recorded through
 * the analytics dependency service. The magnifier icon toggles the search bar, and typing rebuilds
 * the list's source from the view model's assessment list. The Save button runs the view model's
 * SalvarCommand.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System;
using System.Linq;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Page
{
    public partial class ApuracaoPorListaDeAlunosStatusPage : SELLEZOBaseContentPage, IApuracaoPorListaDeAlunosStatusPage
    {
        public ApuracaoPorListaDeAlunosStatusPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            Title = "Notas";
            InitializeComponent();
            icoLupa.Clicked += IcoLupa_Clicked;
            // Hidden at construction and made visible in OnAppearing.
            LayoutRoot.IsVisible = false;
            btnSalvar.Clicked += BtnSalvar_Clicked;
        }

        private void BtnSalvar_Clicked(object sender, EventArgs e)
        {
            (BindingContext as IApuracaoPorListaDeAlunosViewModel).SalvarCommand.Execute(null);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LayoutRoot.IsVisible = true;
            // Tracks the page through the service resolved from DependencyService instead of the
            // analytics instance given to the constructor.
            DependencyService.Get<ISMCGoogleAnalytics>().TrackApplicationPage("Notas -> Avaliação/Alunos -> Avaliação por turma- SGA Professor");
        }

        private void IcoLupa_Clicked(object sender, EventArgs e)
        {
            SearchBarAluno.IsVisible = !SearchBarAluno.IsVisible;
        }

        private void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // BeginRefresh and EndRefresh bracket the replacement of the items source.
            ListaAlunosView.BeginRefresh();
            // Blank or whitespace-only text restores the full list sorted by name. Any other text
            // keeps only the names that contain it regardless of case, so "ana" matches "Mariana".
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
                ListaAlunosView.ItemsSource = (BindingContext as IApuracaoPorListaDeAlunosViewModel).ListaAvaliacao.OrderBy(p => p.NomeAluno);
            else
                ListaAlunosView.ItemsSource = (BindingContext as IApuracaoPorListaDeAlunosViewModel).ListaAvaliacao.Where(c => c.NomeAluno.ToUpper().Contains(e.NewTextValue.ToUpper())).OrderBy(p => p.NomeAluno);

            ListaAlunosView.EndRefresh();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
