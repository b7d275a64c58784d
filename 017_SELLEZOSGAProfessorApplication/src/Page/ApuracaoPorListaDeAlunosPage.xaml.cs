/*
 * Shows the bound view model's student list under the title "Notas", lets the magnifier icon
 * toggle a search bar whose text filters that list by student name, and forwards the save button
 * to the view model's SalvarCommand. The root layout stays hidden from construction until
 * OnAppearing. Every handler casts BindingContext to IApuracaoPorListaDeAlunosViewModel, so that
 * context must be set before the user can interact.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using System.Linq;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Page
{
    public partial class ApuracaoPorListaDeAlunosPage : SELLEZO.Framework.Mobile.UI.Pages.Base.SELLEZOBaseContentPage, IApuracaoPorListaDeAlunosPage
    {
        public ApuracaoPorListaDeAlunosPage(ISMCGoogleAnalytics analytics)
            : base(analytics)
        {
            this.Title = "Notas";
            InitializeComponent();
            icoLupa.Clicked += IcoLupa_Clicked;
            LayoutRoot.IsVisible = false;
            btnSalvar.Clicked += BtnSalvar_Clicked;
        }

        private void BtnSalvar_Clicked(object sender, System.EventArgs e)
        {
            ((IApuracaoPorListaDeAlunosViewModel)BindingContext).SalvarCommand.Execute(null);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LayoutRoot.IsVisible = true;
            DependencyService.Get<ISMCGoogleAnalytics>().TrackApplicationPage("Notas -> Avaliação/Alunos -> Avaliação por turma");
        }

        void IcoLupa_Clicked(object sender, System.EventArgs e)
        {
            SearchBarAluno.IsVisible = !SearchBarAluno.IsVisible;
        }

        void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // BeginRefresh and EndRefresh bracket the swap of ItemsSource, so the list shows its
            // refreshing state while the source changes.
            ListaAlunosView.BeginRefresh();
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                // Blank or whitespace-only text restores the whole list, still sorted by name.
                ListaAlunosView.ItemsSource = ((IApuracaoPorListaDeAlunosViewModel)BindingContext).ListaAvaliacao.OrderBy(p => p.NomeAluno);
            }
            else
            {
                // Both sides are upper-cased, so typing "ana" matches "MARIANA" and "Ana Paula".
                // Matches are sorted by NomeAluno, and the query is assigned unevaluated, so it
                // runs against ListaAvaliacao when the list enumerates it.
                ListaAlunosView.ItemsSource = ((IApuracaoPorListaDeAlunosViewModel)BindingContext).ListaAvaliacao.Where(c => c.NomeAluno.ToUpper().Contains(e.NewTextValue.ToUpper())).OrderBy(p => p.NomeAluno);
            }

            ListaAlunosView.EndRefresh();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
