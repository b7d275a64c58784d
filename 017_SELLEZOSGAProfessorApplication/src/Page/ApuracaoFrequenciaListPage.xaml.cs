/*
 * Shows a carousel of students for taking attendance, with the view model holding the data and the
 * save logic. When the page appears it records an analytics page view and subscribes a handler
 * that reports the carousel's selected position to the view model. The start icon opens a modal
 * rating page whose view model is filled from this page's view model. When the page disappears it
 * saves pending changes through the view model and removes the carousel handler.
 */
using CarouselView.FormsPlugin.Abstractions;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.SGAProfessor.Application.CustomControls;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.ViewModel.Frequencia;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Page
{
    public partial class ApuracaoFrequenciaListPage : SELLEZOBaseContentPage, IApuracaoFrequenciaListPage

    {
        public ApuracaoFrequenciaListPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            Title = "Frequência";
            InitializeComponent();
            DefinirTamanhoImagem();
            NavigationPage.SetHasBackButton(this, true);
        }

        private void DefinirTamanhoImagem()
        {
            var width = Xamarin.Forms.Application.Current.MainPage.Width;
        }

        /// <summary>
        /// Holds the delegate that was subscribed, so that removing it later uses the same
        /// instance; a fresh lambda passed to -= would match nothing and stay attached.
        /// </summary>
        EventHandler<PositionSelectedEventArgs> handler;

        private void SubscribeEvents()
        {
            try
            {
                // A new delegate is built each time the page appears; the earlier one has already
                // been removed when the page disappeared.
                handler = new EventHandler<PositionSelectedEventArgs>((s, e) => {
                    var vm = BindingContext as IApuracaoFrequenciaListViewModel;
                    if (vm == null)
                        return;

                    // The carousel position is zero-based and the view model takes a one-based
                    // number, so selecting the first student (position 0) passes 1.
                    var position = e.NewValue;
                    vm.DefinePaginacaoAlunoAtual(position + 1);
                });
                if (carouselViewAlunos != null)
                    carouselViewAlunos.PositionSelected += handler;
            }
            catch { }
        }

        private void UnsbuscribeEvents()
        {
            if (carouselViewAlunos != null)
                carouselViewAlunos.PositionSelected -= handler;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            base.EnableAnalyticsTrackingCurrentPage("Apuração Frequência - Professor");
            SubscribeEvents();
        }

        private void IcoStart_Clicked(object sender, EventArgs e)
        {
            // The view model is read once here and captured, so the initializer below takes its
            // values from the same instance.
            var apuracao = BindingContext as ApuracaoFrequenciaListViewModel;

            Device.BeginInvokeOnMainThread(async () =>
            {
                // The initializer runs on the new rating view model before the modal is shown,
                // passing on the attendance being processed and the class/subject name.
                await ((BindingContext as ApuracaoFrequenciaListViewModel).Navigation as Framework.Mobile.UI.Navigation.Interfaces.ISMCNavigationService).PushModalAsync<IRatingListPage, IRatingListViewModel>(vm =>
                 {
                     vm.AulaFrequencia = apuracao.AulaFrequenciaApuracao;
                     vm.TurmaNomeDisciplina = apuracao.TurmaNomeDisciplina;
                 });
            });
        }

        protected override void OnDisappearing()
        {
            // Saving is only attempted when the view model has at least one item; a null or empty
            // list skips straight to unsubscribing.
            if ((BindingContext as IApuracaoFrequenciaListViewModel).Items != null && (BindingContext as IApuracaoFrequenciaListViewModel).Items.Any())
            {
                //Verifica se algum item foi alterado e salva a alteração
                bool exibeMensagem = (BindingContext as IApuracaoFrequenciaListViewModel).Items.Any(p => p.ItemAlterado);
                (BindingContext as IApuracaoFrequenciaListViewModel).SalvaAlteracaoAoSairDaTela();
                if (exibeMensagem)
                    Task.Delay(3000);
            }

            // Balances the subscription made in OnAppearing, so the carousel keeps no handler
            // while the page is hidden.
            UnsbuscribeEvents();
            base.OnDisappearing();
        }
    }
}
