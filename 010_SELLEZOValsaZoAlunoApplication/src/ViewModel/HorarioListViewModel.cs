/*
 * Loads a student's weekly timetable from the timetable service and shows it as groups keyed by
 * the items' DataExtenso value. On first appearance the view model builds five week options, each
 * bound to its own reference date and label, and then loads the current week with an empty label.
 * ShowFiltroPeriodos offers those options in a confirmation dialog, and picking one reloads
 * through the same loader. IsBusy keeps two loads from overlapping. IsPullToRefreshBusy and
 * SelectedWeek are reset in the loader's finally block, whatever the outcome.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using System.Threading.Tasks;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Application.Factory;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.Framework.Mobile.UI.Interfaces;
using SELLEZO.Framework.Mobile.Core.Collections;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.Framework.Mobile.Core;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class HorarioListViewModel : SELLEZOBaseServiceViewModel, IHorarioListViewModel
    {
        #region [Atributos]
        private ICommand _selecionarSemanaCommand;
        private SELLEZODialogLabeledAction[] _periodos;

        private IHorarioService _horarioService;
        /// <summary>
        /// Replaced as a whole on each load rather than edited in place, so the setter's change
        /// notification is what refreshes the bound list.
        /// </summary>
        private ObservableCollection<SELLEZOObservableGroupCollection<string, HorarioViewModel>> _horarios;
        private string _selectedWeek;
        private bool _NaoHaItems;
        private bool _isPullToRefreshBusy;
        private ICommand _forceToRefreshCommand;

        private ISMCConnectivity _connection;
        #endregion

        #region [Propriedades]
        public IList<HorarioViewModel> ViewmodelCollection { get; set; }

        public ObservableCollection<SELLEZOObservableGroupCollection<string, HorarioViewModel>> Horarios
        {
            get
            {
                return _horarios;
            }
            set
            {
                _horarios = value;
                RaisedPropertyChanged(() => Horarios);
            }
        }

        public string SelectedWeek
        {
            get
            {
                return _selectedWeek;
            }
            set
            {
                _selectedWeek = value;

                RaisedPropertyChanged(() => SelectedWeek);
            }
        }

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

        #endregion

        #region [Construtores]
        public HorarioListViewModel(ISMCNavigationService navigation, IHorarioService horarioService, ISMCConnectivity connection) : base(navigation)
        {
            _horarioService = horarioService;


            _connection = connection;
        }

        #endregion

        #region [Override]
        public override void OnAppearing()
        {
            base.OnAppearing();

            // Horarios is assigned only when a load reaches the service result, so a failed or
            // offline first load leaves it null and the next appearance tries again.
            if (Horarios == null)
            {
                // Queued on the UI thread, so the options and the property changes raised during
                // the load are produced there.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    PreencherListaDePeriodos();

                    // The empty label on this first load makes SelectedWeek blank until the user
                    // picks a week.
                    await BuscarHorario(DateTime.Now, string.Empty);
                });
            }
        }

        #endregion

        #region [Comandos]

        public ICommand ForceToRefreshCommand
        {
            get
            {
                // This command only clears the refresh flag and starts no reload.
                return this._forceToRefreshCommand ?? (this._forceToRefreshCommand = new Command(() => { IsPullToRefreshBusy = false; }));
            }
        }

        public ICommand SelecionarSemanaCommand
        {
            get
            {
                return this._selecionarSemanaCommand ?? (this._selecionarSemanaCommand = new Command(() => { }));
            }
        }

        public async Task ShowFiltroPeriodos()
        {
            // The dialog's options run their own reload actions, so this method does not wait for
            // or receive a chosen week.
            await this.Message.ShowConfirmation("Selecione o periodo:", "Cancelar", null, _periodos);
        }

        #endregion

        #region [Métodos]

        /// <summary>
        /// Builds the five week options, offsets 0 to 4 from today, and stores them for
        /// ShowFiltroPeriodos.
        /// </summary>
        private void PreencherListaDePeriodos()
        {
            try
            {
                _periodos = new SELLEZODialogLabeledAction[5];

                for (int i = 0; i < 5; i++)
                {
                    var tupla = PeriodoSemanalHelper.RecuperarInicioFimSemana(DateTime.Now, i);
                    // These locals are declared inside the loop body, so each lambda captures its
                    // own date and label rather than the last iteration's values.
                    var dataReferencia = tupla.Item1;
                    var textoOpcao = tupla.Item2;

                    _periodos[i] = SELLEZODialogLabeledAction.New(textoOpcao, async () => { await BuscarHorario(dataReferencia, textoOpcao); });
                }
            }
            catch (Exception) { }
        }

        private async Task BuscarHorario(DateTime dataReferencia, string textoOpcao)
        {
            // Outside the try, so a week chosen during a load leaves that load's flags and label alone.
            if (IsBusy)
            {
                return;
            }

            try
            {
                // This return still runs the finally block, so being offline sets SelectedWeek to
                // the requested label even though nothing was loaded.
                if (!_connection.IsConnected)
                {
                    await this.Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                    return;
                }

                IsBusy = true;
                IsPullToRefreshBusy = true;

                // A fresh token is built from the stored student credentials for every request.
                var token = TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, "1");

                var listaHorario = await _horarioService.RecuperaHorarios(token, ApplicationAlunoProperties.UserNameAluno, dataReferencia);

                if (listaHorario != null && listaHorario.Any())
                {
                    ViewmodelCollection = HorarioFactory.ToViewModelCollection(listaHorario);

                    // The items are sorted by DataInicio before grouping, and GroupBy keeps
                    // first-seen order, so the groups come out in time order. For example, items
                    // for Mon 08:00, Tue 08:00 and Mon 10:00 give a Mon group with two items, then
                    // a Tue group.
                    var agrupadoPorSemana = ViewmodelCollection.OrderBy(c => c.DataInicio).GroupBy(c => c.DataExtenso)
                                                               .Select(p => new SELLEZOObservableGroupCollection<string, HorarioViewModel>(p))
                                                               .ToList();

                    Horarios = new ObservableCollection<SELLEZOObservableGroupCollection<string, HorarioViewModel>>(agrupadoPorSemana);
                    NaoHaItems = false;
                }
                else
                {
                    // An empty week clears the previous week's timetable.
                    ViewmodelCollection = new List<HorarioViewModel>();
                    Horarios = new ObservableCollection<SELLEZOObservableGroupCollection<string, HorarioViewModel>>();
                    NaoHaItems = true;
                }

                // Sent after either branch, so subscribers see the list that has just been
                // assigned.
                MessagingCenter.Send<string>("identificaDiaCorrente", "identificaDiaCorrente");

            }
            catch (UsuarioInvalidoException ex)
            {
                await this.Message.Show("Aviso", ex.Message, "OK");
                // An invalid user clears the stored credentials and the keep-connected flag, then
                // replaces the whole navigation stack with the login page.
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;
                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new Application.Page.Login.LoginAlunoPage()) { BarTextColor = Color.White };
            }
            catch (AlunoServiceErrorException ex)
            {
                await this.Message.Show("Aviso", ex.Message, "OK");
            }
            catch (Exception ex)
            {
                await this.Message.Show("Aviso", ex.Message, "OK");
            }
            finally
            {
                // The label is updated even when the load failed, so it shows the week that was
                // asked for, not the one on screen.
                SelectedWeek = textoOpcao;

                IsBusy = false;
                IsPullToRefreshBusy = false;

            }
        }
        #endregion
    }
}
