/*
 * Shows the student's schedule entries, grouped, in ListViewEvents. A toolbar filter icon asks the
 * bound IHorarioListViewModel to open its period filter. The page also listens for an
 * "identificaDiaCorrente" message and then selects and scrolls to the first entry that starts
 * today or later. Back presses are handed off through a message rather than popping the page.
 */
using SELLEZO.Framework.Mobile.Core.Collections;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    /// <summary>
    /// Lista dos Horários
    /// </summary>
    public partial class HorariosListPage
        : SELLEZOBaseContentPage, IHorarioListPage
    {
        #region Construtor

        /// <summary>
        /// Construtor
        /// </summary>
        public HorariosListPage(ISMCGoogleAnalytics analytics)
            : base(analytics)
        {
            InitializeComponent();

            var CancelItem = new ToolbarItem
            {
                Icon = (FileImageSource)ImageSource.FromFile("IconFiltro.png")
            };
            // The handler casts BindingContext to IHorarioListViewModel, so a view model of that
            // type must be bound before the icon is tapped.
            CancelItem.Clicked += CancelItem_Clicked;
            Title = "Horários";
            ToolbarItems.Add(CancelItem);
            // Runs in the constructor, so the subscription exists from the moment the page is
            // built.
            MessageCenter();
        }

        #endregion

        #region Eventos

        /// <summary>
        /// Evento chamado quando um botão back for pressionado
        /// </summary>
        /// <returns>Se a página deve ou não voltar</returns>
        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send<string>("carregarTelaInicioAluno", "carregarTelaInicioAluno");
            // Returning true consumes the back press, so this page stays on the stack; whatever
            // listens for "carregarTelaInicioAluno" decides the navigation.
            return true;
        }

        #endregion

        #region utils

        private async void CancelItem_Clicked(object sender, EventArgs e)
        {
            await (BindingContext as IHorarioListViewModel).ShowFiltroPeriodos();
        }

        public void MessageCenter()
        {
            try
            {
                // Removing the earlier subscription first keeps one handler per subscriber.
                // Because the subscriber is an interned string literal, every page instance shares
                // the same key, and the newest page's handler replaces the older one.
                MessagingCenter.Unsubscribe<string>("identificaDiaCorrente", "identificaDiaCorrente");
                MessagingCenter.Subscribe<string>("identificaDiaCorrente", "identificaDiaCorrente", (sender) =>
                {
                    // Selecting and scrolling change the list view, so that work is posted to the
                    // UI thread whatever thread sent the message.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (ListViewEvents != null && ListViewEvents.ItemsSource != null)
                        {
                            ObservableCollection<SELLEZOObservableGroupCollection<string, HorarioViewModel>> c = ListViewEvents.ItemsSource as ObservableCollection<SELLEZOObservableGroupCollection<string, HorarioViewModel>>;
                            if ((BindingContext as IHorarioListViewModel).Horarios != null && (BindingContext as IHorarioListViewModel).Horarios.Any() &&
                                (BindingContext as IHorarioListViewModel).ViewmodelCollection.Any())
                            {
                                // Keeps entries whose start date is today or later, in collection
                                // order, and uses the first one. For example, with today the 10th
                                // and entries on the 8th and 12th, the 12th is chosen.
                                var listItem = (BindingContext as IHorarioListViewModel).ViewmodelCollection.Where(p =>
                                   p.DataInicio.Date >= DateTime.Now.Date).ToList();
                                if (listItem.Any())
                                {
                                    // The grouped ItemsSource is searched for the group whose Key
                                    // matches the chosen entry. Inside that group, the first item
                                    // starting at or after the entry's start is found. If that
                                    // group is index 2 and the item is index 1, c[2][1] is
                                    // selected and scrolled to the top.
                                    var item = c.Where(p => p.Key == listItem[0].Key).ToList();
                                    int indice1 = c.IndexOf(c.Where(p => p.Key == listItem[0].Key).FirstOrDefault());
                                    int indice2 = item[0].IndexOf(item[0].Where(p => p.DataInicio >= listItem[0].DataInicio).FirstOrDefault());

                                    ListViewEvents.SelectedItem = c[indice1][indice2];
                                    ListViewEvents.ScrollTo(c[indice1][indice2], ScrollToPosition.Start, true);
                                }
                            }
                        }
                    });
                });
            }
            catch { }
        }

        protected override void OnAppearing()
        {
            this.EnableAnalyticsTrackingCurrentPage(Title + "-" + Settings.ApplicationLog);
            base.OnAppearing();
        }
        #endregion
    }
}
