/*
 * Lists the professor's classes for attendance and adds a toolbar refresh button bound to the view
 * model. The hardware back action is replaced by a message asking the app to load the professor's
 * start screen.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.SGAProfessor.Services.IoC;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SELLEZO.SGAProfessor.Application.Interface.Page;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;

namespace SELLEZO.SGAProfessor.Application.Page
{
    public partial class FrequenciaTurmaListPage : SELLEZOBaseContentPage,IFrequenciaTurmaListPage, ISMCPage
    {

        public FrequenciaTurmaListPage(ISMCGoogleAnalytics analytics) : base(analytics)
        {
            Title = "Frequência";
            InitializeComponent();
            BackgroundColor = Color.White;

            ToolbarItem item = new ToolbarItem
            {
                Icon = (FileImageSource)ImageSource.FromFile("IconRefresh.png")
                
            };
            // The binding is by path, so the command is looked up on whatever BindingContext the
            // page receives later.
            item.SetBinding(MenuItem.CommandProperty, new Binding("AtualizarAulasCommand"));
            ToolbarItems.Add(item);

            SubscribeEventTo<TurmaFrequenciaViewModel>(ListClass);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            base.EnableAnalyticsTrackingCurrentPage("Turmas apuração - Professor");
        }

        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send<string>("carregarTelaInicioProfessor", "carregarTelaInicioProfessor");
            // Returning true cancels the default back navigation, and the screen change is left to
            // whoever subscribes to the message.
            return true;
        }
    }
}
