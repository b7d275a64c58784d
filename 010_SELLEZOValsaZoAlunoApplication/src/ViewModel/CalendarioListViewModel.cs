/*
 * Loads the student's calendar events for the current semester, groups them by month for a grouped
 * list, and can copy them into the device calendar. BuscarCalendario fills CalendarioList and the
 * grouped CalendarioItems. It runs on the first appearance of the page or from the refresh
 * command, and IsBusy keeps two loads from overlapping. Synchronizing asks for confirmation,
 * checks or requests calendar permission, and then AtualializarCalendario writes device events
 * from whatever the last load stored in CalendarioList. Any failure during the sync becomes one
 * error message, and an invalid-user error during loading logs the user out.
 */
using Plugin.Calendars.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Collections;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Calendario;
using SELLEZO.ValsaZo.Aluno.Application.Enumerators;
using SELLEZO.ValsaZo.Aluno.Application.Extensions;
using SELLEZO.ValsaZo.Aluno.Application.Factory;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class CalendarioListViewModel : SELLEZOBaseServiceViewModel, ICalendarioListViewModel
    {
        #region [ Propriedades ]
        private ICalendarioService _calendarioService { get; set; }
        private bool _isPullToRefreshBusy { get; set; }
        /// <summary>
        /// Backing field for CalendarioItems; it stays null until a load succeeds, and OnAppearing
        /// tests exactly that to decide whether to load.
        /// </summary>
        private ObservableCollection<SELLEZOObservableGroupCollection<string, CalendarioItemViewModel>> _calendarioItems;
        private ICommand _forceToRefreshCommand;
        private ICommand _sincronizarTodosOsEventosCommand;
        private bool _NaoHaItems { get; set; }
        private ISMCConnectivity _connectivity;
        public IList<CalendarioItemViewModel> ViewmodelCollection { get; set; }
        /// <summary>
        /// Raw items from the last load; AtualializarCalendario reads this list, not the grouped
        /// view models, when it writes device events.
        /// </summary>
        public IList<ItemCalendario> CalendarioList { get; set; }
        public ObservableCollection<SELLEZOObservableGroupCollection<string, CalendarioItemViewModel>> CalendarioItems { get { return _calendarioItems; } set { _calendarioItems = value; RaisedPropertyChanged(() => CalendarioItems); } }

        /// <summary>
        /// Set true at the start of BuscarCalendario and cleared in its finally block, so it
        /// returns to false on every exit path, including errors and the null-result return.
        /// </summary>
        public bool IsPullToRefreshBusy
        {
            get
            {
                return _isPullToRefreshBusy;
            }
            set
            {
                _isPullToRefreshBusy = value;
                RaisedPropertyChanged(() => IsPullToRefreshBusy);
            }
        }

        /// <summary>
        /// True only after a load that produced zero groups; it is reset to false at the start of
        /// each load and stays false if the service returns null.
        /// </summary>
        public bool NaoHaItems
        {
            get
            {
                return _NaoHaItems;
            }
            set
            {
                _NaoHaItems = value;
                RaisedPropertyChanged(() => NaoHaItems);
            }
        }
        #endregion

        #region [ Construtores ]

        public CalendarioListViewModel(ISMCNavigationService navigation, ICalendarioService calendarioService, ISMCConnectivity connectivity) : base(navigation)
        {
            _calendarioService = calendarioService;
            _connectivity = connectivity;
        }

        #endregion

        #region [ Propriedades de Commando ]

        public ICommand ForceToRefreshCommand
        {
            // Created once and cached; every execution goes through BuscarCalendario, so a refresh
            // that arrives while a load is running is dropped by its IsBusy check.
            get { return _forceToRefreshCommand ?? (_forceToRefreshCommand = new Command(async () => await BuscarCalendario())); }
        }

        public ICommand SincronizarTodosOsEventosCommand
        {
            get
            {
                // Cached like ForceToRefreshCommand; each run starts the confirm-then-sync flow.
                return _sincronizarTodosOsEventosCommand ?? (_sincronizarTodosOsEventosCommand = new Command(async () => await CarregarOpcaoParaSincronizar()));
            }
        }

        #endregion

        #region [ Métodos ]

        public async Task CarregarOpcaoParaSincronizar()
        {
            // Continues only when the dialog returns true; any other answer ends the method
            // without touching the calendar.
            if (await Message.Show("Calendário", "Deseja sincronizar?", "Sim", "Não"))
            {
                await SincronizarCalendarios();
            }
        }

        /// <summary>
        /// Sincroniza os calendários da forma correta com e sem permissão
        /// </summary>
        public async Task SincronizarCalendarios()
        {
            // Fetched before the try so both the success path and the catch block can hide it.
            var loadinMessage = DependencyService.Get<ILoadingMessage>();

            try
            {
                // When permission is not yet granted it is requested; only an explicit Denied in
                // the first returned entry stops the sync, so an empty result or any other status
                // still goes on to the update.
                if (await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Calendar) != PermissionStatus.Granted)
                {
                    var results = await CrossPermissions.Current.RequestPermissionsAsync(Permission.Calendar);

                    if (results.Any())
                    {
                        //Caso a permissão seja negada ela retorna zero no status
                        if (results.FirstOrDefault().Value == PermissionStatus.Denied)
                        {
                            await Message.Show("Atenção", "Para sincronizar o calendário é necessário que o ZENDEREN Mobile acesse sua agenda.", "OK");
                            return;
                        }
                    }

                    await AtualializarCalendario(loadinMessage);
                }
                else
                {
                    await AtualializarCalendario(loadinMessage);
                }
                // Reached only after the update finished without an exception; the catch path
                // skips this reset.
                CalendarioServico.sgaCalendar = null;
                loadinMessage.Hide();
                await Message.Show("Atenção", "Calendário sincronizado!", "OK");
            }
            catch (Exception e)
            {
                await Message.Show("Atenção", "Calendário não sincronizado!", "OK");
                loadinMessage.Hide();
            }
        }

        /// <summary>
        /// Atualiza os dados do calendário, para que fique igual após ser sincronizado
        /// </summary>
        private async Task AtualializarCalendario(ILoadingMessage loadinMessage)
        {
            // The loading text is set here, so it appears only after the permission step has
            // passed.
            loadinMessage.AtualizarMensagem("Sincronizando calendário");

            // Awaits CalendarioServico.DeleteCalendar before any event is added; the loop then
            // adds one event for every item of CalendarioList.
            await CalendarioServico.DeleteCalendar();

            foreach (var itemCalendario in CalendarioList)
            {
                // The id concatenates discipline name, the default string form of the date and the
                // title with no separator, so two items with the same three values produce the
                // same id.
                var id = itemCalendario.NomeDisciplina + itemCalendario.Data.ToString() + itemCalendario.Titulo;
                var calendarEvent = new CalendarEvent();
                // Both branches mark the event all-day and set Start and End to the same instant,
                // seven hours after Data; an item dated at midnight becomes 07:00 on the same day.
                // Only the non-iOS branch fills Description with the discipline name.
                if (Device.RuntimePlatform != Device.iOS)
                {
                    calendarEvent.AllDay = true;
                    calendarEvent.Description = itemCalendario.NomeDisciplina;
                    calendarEvent.Start = itemCalendario.Data.AddHours(7);
                    calendarEvent.End = itemCalendario.Data.AddHours(7);
                }
                else
                {
                    calendarEvent.AllDay = true;
                    calendarEvent.Start = itemCalendario.Data.AddHours(7);
                    calendarEvent.End = itemCalendario.Data.AddHours(7);
                }
                calendarEvent.Name = itemCalendario.Titulo;

                var adcionouEvento = await CalendarioServico.AddReminderAsync(id, calendarEvent);

                // A false result ends the loop with an exception, so later items are not added and
                // control passes to the catch in SincronizarCalendarios.
                if (!adcionouEvento)
                    throw new Exception();
            }
        }

        #region [ Carregamento ]
        public override void OnAppearing()
        {
            base.OnAppearing();

            // Runs on the main thread and loads only while CalendarioItems is still null, so
            // returning to the page keeps the existing list; a failed or null load leaves it null,
            // and the next appearance tries again.
            Device.BeginInvokeOnMainThread(async () => { if (CalendarioItems == null) await BuscarCalendario(); });
        }

        /// <summary>
        /// Método responsável por buscar os eventos do calendário do aluno
        /// </summary>
        private async Task BuscarCalendario()
        {
            // Guards against overlapping loads; because this return comes before the try, a call
            // that arrives while busy leaves both busy flags untouched.
            if (IsBusy)
            {
                return;
            }

            try
            {
                IsBusy = true;
                IsPullToRefreshBusy = true;
                NaoHaItems = false;

                // Asks for the semester derived from the current month of the current year,
                // passing a freshly renewed token built from the stored user name and password.
                CalendarioList = await _calendarioService.RecuperaCalendarioSemestreAtual(TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, "1"), DateTimeExtensions.RecuperaSemestreAtual(DateTime.Now.Month), DateTime.Now.Year);

                // A null result ends the load early: finally still clears the busy flags,
                // CalendarioItems keeps its previous value and NaoHaItems stays false.
                if (CalendarioList is null)
                {
                    return;
                }

                // Monta o viewmodel com os dados recuperados
                ViewmodelCollection = CalendarioItemViewModelFactory.ToViewModelCollection(CalendarioList);

                // Agrupa os viewmodels por mês
                var grouped = from c in ViewmodelCollection.OrderBy(c => c.Data.Month).ThenBy(c => c.Dia).GroupBy(c => c.Mes.ToString())
                              select new SELLEZOObservableGroupCollection<string, CalendarioItemViewModel>(c);

                // Items are sorted by the month of Data, then by Dia, and then grouped by the text
                // of Mes. GroupBy keeps the order in which each key first appears, so groups
                // follow that sorted order and the items inside each group keep it too. Assigning
                // a new collection raises the CalendarioItems change notification once.
                CalendarioItems = new ObservableCollection<SELLEZOObservableGroupCollection<string, CalendarioItemViewModel>>(grouped);

                // Derived from the groups, so an empty service result switches the page to its
                // empty state.
                NaoHaItems = !CalendarioItems.Any();

                // Broadcast once the list is in place; the sender and the message name are the
                // same string, so subscribers must listen with sender type string.
                MessagingCenter.Send("identificaProximoEvento", "identificaProximoEvento");
            }
            catch (UsuarioInvalidoException ie)
            {
                await Message.Show("Aviso", ie.Message, "OK");

                // Stored credentials and the keep-connected flag are cleared before the main page
                // is replaced by a new login page inside a NavigationPage, which discards the
                // current navigation stack.
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;

                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new Page.Login.LoginAlunoPage())
                {
                    BarTextColor = Color.White
                };

            }
            catch (AlunoServiceErrorException ie)
            {
                // Service errors and any other exception only show their message; loaded data and
                // stored credentials stay as they were.
                await Message.Show("Aviso", ie.Message, "OK");
            }
            catch (Exception e)
            {
                await Message.Show("Aviso", e.Message, "OK");
            }
            finally
            {
                IsBusy = false;
                IsPullToRefreshBusy = false;
            }
        }

        #endregion

        #endregion
    }
}
