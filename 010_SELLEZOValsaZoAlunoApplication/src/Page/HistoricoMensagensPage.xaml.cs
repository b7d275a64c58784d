/*
 * Code-behind for the message history page, which switches between received and sent messages
 * through a segmented control. The constructor loads the XAML, hands the list to the base class's
 * subscription helper, styles the control per platform and then attaches the change handler. Each
 * segment change calls a command on the bound view model, so the BindingContext must implement
 * IHistoricoMensagensViewModel.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class HistoricoMensagensPage : SELLEZO.Framework.Mobile.UI.Pages.Base.SELLEZOBaseContentPage, Interface.Page.IHistoricoMensagensPage
    {
        public HistoricoMensagensPage(Framework.Mobile.Core.Interfaces.ISMCGoogleAnalytics analytics) : base(analytics)
        {
            InitializeComponent();
            // Passes the XAML list to the base-class helper, typed to the message item input
            // model.
            SubscribeEventTo<ViewModel.InputModel.MensagemItemBase>(ListClass);

            // Only iOS and Android get custom colours; any other platform keeps the control's
            // defaults.
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    SegmentedControl.SelectedTextColor = Color.FromRgb(202, 81, 23);
                    SegmentedControl.TintColor = Color.FromRgb(202, 81, 23);
                    // This later assignment wins, so on iOS the selected text ends up white.
                    SegmentedControl.SelectedTextColor = Color.White;
                    break;
                case Device.Android:
                    SegmentedControl.SelectedTextColor = Color.White;
                    SegmentedControl.TintColor = Color.FromRgb(202, 81, 23);
                    SegmentedControl.DisabledColor = Color.White;
                    break;
                default:
                    break;
            }

            // The handler is attached after styling, so setting the colours fires no command.
            SegmentedControl.ValueChanged += SegmentedControl_ValueChanged;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            EnableAnalyticsTrackingCurrentPage($"Historico Mensagens-{Constants.Settings.ApplicationLog}");
        }

        private void SegmentedControl_ValueChanged(object sender, SegmentedControl.FormsPlugin.Abstractions.ValueChangedEventArgs e)
        {
            // Segment 0 runs the received-messages command, and any other index runs the
            // sent-messages command. Both command calls pass null.
            if((sender as SegmentedControl.FormsPlugin.Abstractions.SegmentedControl).SelectedSegment == 0)
                (BindingContext as Interface.ViewModel.IHistoricoMensagensViewModel).MostrarMensagensRecebidasCommand.Execute(null);
            else
                (BindingContext as Interface.ViewModel.IHistoricoMensagensViewModel).MostrarMensagensEnviadasCommand.Execute(null);
        }

        /// <summary>
        /// Runs every time the binding context is replaced, calling SubscribeEvents after the base
        /// handling.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            SubscribeEvents();
        }

        private void SubscribeEvents()
        {
            var viewModel = this.BindingContext as Interface.ViewModel.IHistoricoMensagensViewModel;
        }
    }
}
