/*
 * Loads the signed-in student's disciplines from the discipline service and exposes them as a
 * sorted, bindable list that subclasses build on by deciding what a tap does. OnAppearing starts a
 * fetch only when Items is empty, and pull-to-refresh runs the same fetch through
 * ForceToRefreshCommand. The fetch is guarded by IsBusy and connectivity, renews a token from
 * stored credentials, maps the response to view models and records the outcome in IsCompletedTask
 * and IsCanceled. A static collection shared by all instances keeps the last loaded result, and
 * LimparDisciplinas empties it.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Factory;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Application.Helpers;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.PushNotification;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using ApplicationMessages = SELLEZO.ValsaZo.Aluno.Application.Resources.ApplicationMessages;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class DisciplinaListViewModelBase : SELLEZOBaseListViewModel<DisciplinaViewModel>, IPushCompletedTask
    {
        private ICommand _forceToRefreshCommand;
        private bool _isPullToRefreshBusy;
        private bool _naoHaItems;
        private string _titulo;

        /// <summary>
        /// Static, so every instance of every subclass shares the last loaded list; OnAppearing
        /// reads it to set NaoHaItems when Items is already filled.
        /// </summary>
        private static ObservableCollection<DisciplinaViewModel> _listaDeDisciplinas = new ObservableCollection<DisciplinaViewModel>();

        private readonly ISMCConnectivity _connection;
        protected IDisciplinaService _disciplinaService;

        public DisciplinaListViewModelBase(ISMCNavigationService navigation, IDisciplinaService disciplinaService, ISMCConnectivity connection) : base(navigation)
        {
            _disciplinaService = disciplinaService;
            _connection = connection;
        }

        public virtual string Titulo
        {
            get
            {
                return _titulo;
            }
            set
            {
                _titulo = value;

                RaisedPropertyChanged(() => Titulo);
            }
        }

        public bool NaoHaItems
        {
            get
            {
                return _naoHaItems;
            }
            set
            {
                _naoHaItems = value;

                RaisedPropertyChanged(() => NaoHaItems);
            }
        }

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

        public ICommand ForceToRefreshCommand
        {
            get
            {
                // Created on first read and then reused, so the bound view always receives the
                // same command instance.
                return _forceToRefreshCommand ?? (_forceToRefreshCommand =
                           new Command(async () => await PreencherListaDisciplinas()));
            }
        }

        /// <summary>
        /// Set to true only after a fetch returns at least one item, and not reset anywhere in this
        /// class.
        /// </summary>
        public bool IsCompletedTask { get; set; }
        /// <summary>
        /// Cleared when a fetch actually starts, and set to true by the service-error and general
        /// exception handlers.
        /// </summary>
        public bool IsCanceled { get; set; }

        protected async Task PreencherListaDisciplinas()
        {
            // Skips overlapping calls, such as a pull-to-refresh while the load started by
            // OnAppearing is still running.
            if (IsBusy)
                return;

            try
            {
                // When offline, a localized warning is shown and the method returns before any
                // flag is set; the finally block still runs.
                if (!_connection.IsConnected)
                {
                    await this.Message.Show(this["SELLEZOAviso"],
                                            this["SELLEZORedeIndisponivel"],
                                            this["SMCOK"]);
                    return;
                }
                IsCanceled = false;
                IsBusy = true;
                IsPullToRefreshBusy = true;
                // The credentials saved in the application properties are used to renew the token
                // on every fetch.
                var response = await _disciplinaService.RecuperaDisciplinas(TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem));
                // An empty response turns on the empty-state flag and leaves the current Items
                // untouched.
                NaoHaItems = !response.Any();

                if (response != null && response.Any())
                {
                    // Items is replaced rather than merged, with the entries ordered ascending by
                    // CodTurmaExibicao.
                    Items = new ObservableCollection<DisciplinaViewModel>(DisciplinaViewModelFactory
                                .ToViewModelCollection(response)
                                .OrderBy(c => c.CodTurmaExibicao));

                    // Publishes this result to every instance through the static field.
                    _listaDeDisciplinas = Items;
                    IsCompletedTask = true;
                }
                IsBusy = false;
                IsPullToRefreshBusy = false;
            }
            catch (UsuarioInvalidoException aaa)
            {
                await Message.Show("Aviso", aaa.Message, "OK");
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;
                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new Application.Page.Login.LoginAlunoPage())
                {
                    BarTextColor = Color.White
                }; 
                return;
            }
            catch (AlunoServiceErrorException localErrorExce)
            {
                // A service error marks the load as cancelled and shows the service's own message.
                IsCanceled = true;
                await Message.Show("Aviso", localErrorExce.Message, "OK");
                return;
            }
            catch (Exception ex)
            {
                IsCanceled = true;
                // Any other failure passes its message, together with the message service, to the
                // helper.
                Helpers.ValidarMensagemDoServidor.ValidarMensagemEnvidaPeloServidor(Message, ex.Message);
            }
            finally
            {
                IsBusy = false;
                IsPullToRefreshBusy = false;
            }

        }

        public static void LimparDisciplinas()
        {
            // Clears the shared collection in place for all instances; the null-conditional
            // operator guards against a null field.
            _listaDeDisciplinas?.Clear();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // On the first appearance, or after a load that produced nothing, the fetch is queued
            // on the UI thread; otherwise only the empty-state flag is recomputed from the shared
            // list.
            if (Items == null || !Items.Any())
            {
                Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => await PreencherListaDisciplinas());
            }
            else
            {
                NaoHaItems = !_listaDeDisciplinas.Any();
            }
        }
    }
}
