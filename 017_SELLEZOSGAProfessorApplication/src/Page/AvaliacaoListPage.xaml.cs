/*
 * Grade screen for a class that switches between an assessment list and a student list with a
 * segmented control. Button taps, edits, deletions and segment changes are forwarded to the
 * IApuracaoListViewModel held in BindingContext. Edit, delete and the "Incluir" toolbar item all
 * depend on the same three flags of TurmaSelecionada. A search bar filters the student list on the
 * page itself. A MessagingCenter message makes the view model reload the list on the UI thread.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Services.IoC;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELLEZO.SGAProfessor.Application.Page
{
    public partial class AvaliacaoListPage : SELLEZOBaseContentPage,IAvaliacaoListPage, ISMCPage
    {


        public AvaliacaoListPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            Title = "Notas";
            InitializeComponent();
            RegisterMessageCenter();
            BackgroundColor = Color.White;

            btnFecharDiario.Clicked += BtnFecharDiario_Clicked;
            btnAtualizarEAD.Clicked += BtnAtualizarEAD_Clicked;

            // Both lists are handed to the base SubscribeEventTo with their item types:
            // assessments as TurmaViewModel and students as AlunoViewModel.
            SubscribeEventTo<TurmaViewModel>(ListAvaliacaoView);
            SubscribeEventTo<AlunoViewModel>(ListaAlunosView);

            // iOS and Android get the same three colors, and on any other platform the control
            // keeps its defaults.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    this.SegmentedControl.TintColor = Color.FromRgb(202, 81, 23);
                    this.SegmentedControl.SelectedTextColor = Color.White;
                    this.SegmentedControl.DisabledColor = Color.White;
                break;

                case Device.Android:
                    this.SegmentedControl.SelectedTextColor = Color.White;
                    this.SegmentedControl.TintColor = Color.FromRgb(202, 81, 23);
                    this.SegmentedControl.DisabledColor = Color.White;
                break;
            }

            this.SegmentedControl.ValueChanged += SegmentedControl_ValueChanged;
        }

        private void SegmentedControl_ValueChanged(object sender, SegmentedControl.FormsPlugin.Abstractions.ValueChangedEventArgs e)
        {
            // Segment 0 shows the assessments, and any other index shows the students.
            if ((sender as SegmentedControl.FormsPlugin.Abstractions.SegmentedControl).SelectedSegment == 0)
            {
                (this.BindingContext as IApuracaoListViewModel).MostraAvaliacaoCommand.Execute(null);
            }
            else
            {
                (this.BindingContext as IApuracaoListViewModel).MostraAlunosCommand.Execute(null);
            }
        }

        private void BtnAtualizarEAD_Clicked(object sender, System.EventArgs e)
        {
            (BindingContext as IApuracaoListViewModel).AtualizarEADCommand.Execute(null);
        }

        private void BtnFecharDiario_Clicked(object sender, System.EventArgs e)
        {
            (BindingContext as IApuracaoListViewModel).FecharDiarioCommand.Execute(null);
        }

        /// <summary>
        /// Adiciona o item "Incluir" na toolbar quando a turma permite lançamento de notas.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            base.EnableAnalyticsTrackingCurrentPage("Notas -> Avaliação/Alunos - SGA Professor");

            // The item is added only when the discipline has grades, is not synced with EAD and
            // allows grade entry. If any one check fails, the toolbar is left as it is.
            if ((this.BindingContext as IApuracaoListViewModel).TurmaSelecionada.DisciplinaSemNota)
                return;

            if ((this.BindingContext as IApuracaoListViewModel).TurmaSelecionada.SincronizaEAD)
                return;
            if (!((this.BindingContext as IApuracaoListViewModel).TurmaSelecionada.PermiteLancamentoNota))
                return;

            // OnAppearing runs every time the page is shown again, so the count check keeps a
            // second "Incluir" item from being added.
            if (ToolbarItems.Count == 0)
            {
                ToolbarItems.Add(new ToolbarItem
                {
                    Text = "Incluir",
                    Command = (this.BindingContext as IApuracaoListViewModel).CadastroDeAvaliacaoCommand
                });
            }

        }

        private void SearchBar_OnTextChanged(object sender, TextChangedEventArgs e)
        {
            ListaAlunosView.BeginRefresh();
            // Empty or whitespace text restores the full student list instead of filtering it.
            if (string.IsNullOrWhiteSpace(e.NewTextValue))
            {
                this.ListaAlunosView.ItemsSource = (this.BindingContext as IApuracaoListViewModel).ListaAlunos;
            }
            else
            {
                // Both sides are upper-cased, so matching ignores case: typing "ana" matches
                // "Mariana" because "MARIANA" contains "ANA".
                this.ListaAlunosView.ItemsSource = (this.BindingContext as IApuracaoListViewModel).ListaAlunos.Where(c => c.NomeAluno.ToUpper().Contains(e.NewTextValue.ToUpper()));
            }
            ListaAlunosView.EndRefresh();
        }

        private void OnEdit(object sender, System.EventArgs e)
        {

            // Editing is refused with an alert under the same three conditions that keep the
            // "Incluir" item out of the toolbar in OnAppearing.
            if ((this.BindingContext as IApuracaoListViewModel).TurmaSelecionada.DisciplinaSemNota)
            {
                MensagemDeImpedimento();
                return;
            }

            if ((this.BindingContext as IApuracaoListViewModel).TurmaSelecionada.SincronizaEAD)
            {
                MensagemDeImpedimento();
                return;
            }

            if (!((this.BindingContext as IApuracaoListViewModel).TurmaSelecionada.PermiteLancamentoNota))
            {
                MensagemDeImpedimento();
                return;
            }

            var mi = ((MenuItem)sender);
            var avaliacao = mi.CommandParameter;
            (this.BindingContext as IApuracaoListViewModel).AlterarAvaliacao((avaliacao as AvaliacaoViewModel));
        }

        private void OnDelete(object sender, System.EventArgs e)
        {
            // Deletion uses the same three checks as OnEdit and goes ahead only when all of them
            // pass.
            if ((this.BindingContext as IApuracaoListViewModel).TurmaSelecionada.DisciplinaSemNota)
            {
                MensagemDeImpedimento();
                return;
            }

            if ((this.BindingContext as IApuracaoListViewModel).TurmaSelecionada.SincronizaEAD)
            {
                MensagemDeImpedimento();
                return;
            }

            if (!((this.BindingContext as IApuracaoListViewModel).TurmaSelecionada.PermiteLancamentoNota))
            {
                MensagemDeImpedimento();
                return;
            }

            // The row's AvaliacaoViewModel comes from the menu item's CommandParameter. Its
            // SeqAvaliacao is converted with Convert.ToInt32 before ExcluirAvaliacao receives it.
            var mi = ((MenuItem)sender);
            var avaliacao = mi.CommandParameter;
            (this.BindingContext as IApuracaoListViewModel).ExcluirAvaliacao(System.Convert.ToInt32((avaliacao as AvaliacaoViewModel).SeqAvaliacao));
        }

        /// <summary>
        /// Because the method is async void, callers return at once while the alert is still
        /// showing. OnEdit and OnDelete depend only on their own early return, not on the user's
        /// answer.
        /// </summary>
        public async void MensagemDeImpedimento()
        {
            await DisplayAlert("Aviso", "Não é permitido alterar ou excluir este tipo de avaliação", "OK");
        }

        private void RegisterMessageCenter()
        {
            // The subscriber is the string literal itself, which is the same object for every page
            // instance. Unsubscribing first removes any handler left by an earlier instance, so
            // each message triggers only one reload.
            MessagingCenter.Unsubscribe<string>("AtualizarListaDeApuracao", "AtualizarListaDeApuracao");
            MessagingCenter.Subscribe<string>("AtualizarListaDeApuracao", "AtualizarListaDeApuracao", (sender) =>
            {
                try
                {
                    // The message may be sent from any thread, so the reload of the bound lists is
                    // moved onto the UI thread.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await (this.BindingContext as IApuracaoListViewModel).AtualizarListaDeApuracao();

                    });             
               

            }
                catch { }
            });
        }

    }
}
