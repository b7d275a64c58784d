/*
 * Shows the student's calendar list. The toolbar gets a sync button bound to the view model's
 * command. A handler for the "identificaProximoEvento" message selects the first event dated today
 * or later and scrolls to it. The back button sends the shell back to its first tab instead of
 * popping, and each appearance is logged to analytics.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SELLEZO.ValsaZo.Aluno.Application.Constants;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using System.Linq;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.Framework.Mobile.Core.Collections;
using System.Collections.ObjectModel;

namespace SELLEZO.ValsaZo.Aluno.Application.Page
{
    public partial class CalendarioListPage : SELLEZOBaseContentPage, ICalendarioListPage
    {
        #region Construtores
        public CalendarioListPage(ISMCGoogleAnalytics analytics)
            : base(analytics)
        {
            InitializeComponent();

            Title = "Calendário";
            AddToolbarItem();
            MessageCenter();
        }

        private void AddToolbarItem()
        {
            var sincronizarItem = new ToolbarItem
            {
                Icon = (FileImageSource)ImageSource.FromFile("sincronizarcalendario.png")
            };
            // The binding resolves against the page's BindingContext, so the view model must
            // expose SincronizarTodosOsEventosCommand, or the button does nothing.
            sincronizarItem.SetBinding(ToolbarItem.CommandProperty, new Binding("SincronizarTodosOsEventosCommand"));
            ToolbarItems.Add(sincronizarItem);
        }
        #endregion

        #region Sobrescritas

        protected override bool OnBackButtonPressed()
        {
            MessagingCenter.Send("carregarTelaInicioAluno", "carregarTelaInicioAluno");
            // Returning true consumes the press, so only the tab switch happens.
            return true;
        }

        public void MessageCenter()
        {
            try
            {
                // The subscriber key is the message name, not this page. Unsubscribing first
                // leaves only one handler, so a newer page instance replaces an older one and
                // repeated calls don't stack handlers.
                MessagingCenter.Unsubscribe<string>(
                    "identificaProximoEvento",
                    "identificaProximoEvento");

                MessagingCenter.Subscribe<string>(
                    "identificaProximoEvento",
                    "identificaProximoEvento",
                    (sender) =>
                    {
                        // The list is touched on the main thread because the message can arrive
                        // from any thread.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (ListViewEvents != null && ListViewEvents.ItemsSource != null)
                            {
                                var itens = ListViewEvents.ItemsSource as ObservableCollection<SELLEZOObservableGroupCollection<string, CalendarioItemViewModel>>;
                                var calendarList = (BindingContext as ICalendarioListViewModel).CalendarioList;

                                if (calendarList != null && calendarList.Any() && (BindingContext as ICalendarioListViewModel).ViewmodelCollection.Any())
                                {
                                    // Keeps the events whose date is today or later. listItem[0]
                                    // is the first of them in collection order.
                                    var listItem = (BindingContext as ICalendarioListViewModel).ViewmodelCollection.Where(p =>
                                                p.Data.Date >= DateTime.Now.Date).ToList();

                                    if (listItem.Any())
                                    {
                                        // i locates the group whose key matches that event's key,
                                        // and j the first entry in that group dated on or after
                                        // it. For example, if the match is the second entry of the
                                        // third group, i=2 and j=1.
                                        var grupos = itens.Where(p => p.Key == listItem[0].Key).ToList();
                                        var i = itens.IndexOf(itens.FirstOrDefault(p => p.Key == listItem[0].Key));
                                        var j = grupos[0].IndexOf(grupos[0].FirstOrDefault(p => p.Data >= listItem[0].Data));

                                        // Selects the event and scrolls it to the top of the list
                                        // with animation.
                                        this.ListViewEvents.SelectedItem = itens[i][j];
                                        this.ListViewEvents.ScrollTo(itens[i][j], ScrollToPosition.Start, true);
                                    }
                                }
                            }
                        });
                    });
            }
            catch (Exception)
            {
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Records the page under a name such as "Calendário-" followed by
            // Settings.ApplicationLog.
            EnableAnalyticsTrackingCurrentPage($"{ Title }-{ Settings.ApplicationLog}");
        }
        #endregion
    }
}
