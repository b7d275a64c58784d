/*
 * Loads the message groups and their unread counts for the current person from the communication
 * service, shows them sorted by group name, and opens the message history page when a group is
 * selected. There are two loading paths. ForceToRefreshCommand runs the pull-to-refresh loader,
 * and LoadSource runs the push loader, which also sets IsCompletedTask and IsCanceled so a caller
 * polling this model can tell when the list is ready. NavigateFromPushTo then finds the group
 * named in the notification among the loaded Items and pushes the history page. It forwards the
 * same credentials and dictionary and polls once a second until that page has finished loading.
 * CodigoPessoa, User, Password and TipoAplicacao are the shared session state, and they are copied
 * into every history page opened from here.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Factory;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.PushNotification.Helpers;
using SELLEZO.SGAProfessor.Core.PushNotification;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class GrupoMensagemListViewModel : SELLEZOBaseListViewModel<QuantidadeMensagemGrupoViewModel>, IGrupoMensagemListViewModel, INavigationFromPush, IPushCompletedTask
    {
        #region [ Tipos ]

        /// <summary>
        /// Passed as the third constructor argument of GruposMensagemParametroDTO in both loading
        /// methods, so every query uses this same group type.
        /// </summary>
        private const int TipoDeGrupoDeTurma = 3;

        #endregion [ Tipos ]

        #region [ Campos ]

        /// <summary>
        /// Created on the first read of ForceToRefreshCommand, so later reads return the same
        /// command instance.
        /// </summary>
        private ICommand _forceToRefreshCommand;

        private IComunicacaoService _comunicacaoService;

        /// <summary>
        /// Reset in the finally block of both loaders, so the refresh indicator stops even when
        /// loading fails or the page is popped.
        /// </summary>
        private bool _isPullToRefreshBusy;

        private bool _naoHaItems;

        private TipoAplicacao _tipoAplicacao;

        /// <summary>
        /// Counts selections since the last OnAppearing. Only the first one navigates, so a second
        /// tap before the history page covers this list does not push it twice.
        /// </summary>
        private int _tapCounter;

        /// <summary>
        /// Checked at the start of each load. When it reports no connection, the load is skipped
        /// and this page is popped.
        /// </summary>
        private ISMCConnectivity _connection;

        private bool _ehOffline;

        private string _mensagemDesativacaoFuncionalidade;
        #endregion [ Campos ]

        #region [ Propriedades ]

        public TipoAplicacao TipoAplicacao
        {
            get
            {
                return _tipoAplicacao;
            }
            set
            {
                _tipoAplicacao = value;
            }
        }

        /// <summary>
        /// Set only by the push loader: true after a non-null result and false after an exception.
        /// The refresh loader changes it only on an exception.
        /// </summary>
        public bool IsCompletedTask { get; set; }

        public bool IsCanceled { get; set; }

        /// <summary>
        /// Converted with Convert.ToInt32 when querying. If it is still empty after the student
        /// lookup, an empty string throws FormatException and the load ends in the error message,
        /// while null converts to 0.
        /// </summary>
        public string CodigoPessoa { get; set; }
        /// <summary>
        /// In student mode these credentials renew the token on every load. They are also handed to
        /// each history page this list opens.
        /// </summary>
        public string User { get; set; }
        public string Password { get; set; }

        public bool IsPullToRefreshBusy
        {
            get
            {
                return _isPullToRefreshBusy;
            }
            set
            {
                this._isPullToRefreshBusy = value;
                this.RaisedPropertyChanged(() => IsPullToRefreshBusy);
            }
        }

        /// <summary>
        /// Verifica se houve seleção de algum item da lista para redirecionar para a página de conversação.
        /// Este Item selecionado é repassado ao ViewModel da página de conversação.
        /// </summary>
        public override QuantidadeMensagemGrupoViewModel SelectedItem
        {
            get
            {
                return base.SelectedItem;
            }
            set
            {
                // The base value is stored first, so the SelectedItem reads below see the newly
                // selected item.
                base.SelectedItem = value;

                if (SelectedItem != null)
                {
                    // An item whose participant code is 0 is selected but opens nothing.
                    if (SelectedItem.CodigoParticipante != 0)
                    {
                        this._tapCounter++;
                        if (this._tapCounter == 1)
                        {
                            // A property setter cannot await, so the navigation task is started
                            // and left running.
                            this.RedirectTo<IHistoricoMensagensPage, IHistoricoMensagensViewModel>(SelectedItem).ConfigureAwait(false);
                        }
                    }
                }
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
                this._naoHaItems = value;
                this.RaisedPropertyChanged(() => NaoHaItems);
            }
        }

        public string MensagemDesativacaoFuncionalidade
        {
            get
            {
                return _mensagemDesativacaoFuncionalidade;
            }
            set
            {
                _mensagemDesativacaoFuncionalidade = value;
                this.RaisedPropertyChanged(() => MensagemDesativacaoFuncionalidade);
            }
        }
        #endregion [ Propriedades ]

        #region [ Construtor ]

        /// <summary>
        /// The notice text is fixed here and exposed unchanged through
        /// MensagemDesativacaoFuncionalidade.
        /// </summary>
        public GrupoMensagemListViewModel(ISMCNavigationService navigation, IComunicacaoService comunicacaoService, ISMCConnectivity connection)
            : base(navigation)
        {
            _comunicacaoService = comunicacaoService;
            _connection = connection;
            MensagemDesativacaoFuncionalidade = "ATENÇÃO: Por definição institucional, esta funcionalidade de comunicação entre alunos e professores no SGA foi desabilitada. A partir de agora todas as comunicações deverão ser realizadas na plataforma CANVAS.";
        }

        #endregion [ Construtor ]

        #region [ Comando ]

        #region [ Comando ForceToRefreshCommand ]
        /// <summary>
        /// Comando para atualizar as referencias.
        /// </summary>
        public ICommand ForceToRefreshCommand
        {
            // Runs the regular loader. Because that loader returns at once while IsBusy is true,
            // pulling again during a load does nothing.
            get { return _forceToRefreshCommand ?? (_forceToRefreshCommand = new Xamarin.Forms.Command(async () => await PreencherGruposMensagens())); }
        }
        #endregion [ Comando ForceToRefreshCommand ]

        #endregion [ Comando ]

        #region [ Métodos privados ]

        /// <summary>
        /// Método que redireciona para página informada como parâmetro, entregando o item selecionado para o ViewModel da página.
        /// </summary>
        /// <typeparam name="TPage">página desejada</typeparam>
        /// <typeparam name="TViewModel">viewmodel da página</typeparam>
        /// <param name="selectedItem"></param>
        /// <returns>Task</returns>
        private async Task RedirectTo<TPage, TViewModel>(QuantidadeMensagemGrupoViewModel selectedItem)
            where TPage : class, Framework.Mobile.UI.Pages.Interfaces.ISMCPage
            where TViewModel : class, Framework.Mobile.UI.ViewModels.Base.Interfaces.ISMCViewModel
        {
            if (selectedItem != null)
            {
                // The configurator runs on the new history view model before it is shown. It gives
                // that model the selected group and the same person code, credentials and
                // application type this list used.
                await this.Navigation.PushAsync<IHistoricoMensagensPage, IHistoricoMensagensViewModel>(c =>
                {
                    c.QuantidadeMensagemGrupoViewModel = selectedItem;
                    c.NomeGrupo = selectedItem.NomeGrupo;
                    c.CodigoParticipante = selectedItem.CodigoParticipante;
                    c.TipoAplicacao = TipoAplicacao;

                    c.User = User;
                    c.Password = Password;
                    c.CodigoPessoa = CodigoPessoa;
                });
            }
        }

        /// <summary>
        /// Método responsável por buscar os grupos e as mensagens nao lidas.
        /// </summary>
        /// <returns></returns>
        private async Task PreencherGruposMensagens()
        {
            // A load already in progress makes this call a no-op instead of starting a second
            // concurrent query.
            if (this.IsBusy)
                return;

            try
            {
                if (_connection.IsConnected)
                {
                    EhOffline = false;
                    this.IsBusy = true;
                    IEnumerable<QuantidadeMensagemGrupo> result = new List<QuantidadeMensagemGrupo>();

                    // Only students look up their person code here. In professor mode CodigoPessoa
                    // must already be set by whoever opened this page.
                    if (String.IsNullOrEmpty(CodigoPessoa) && TipoAplicacao == TipoAplicacao.Aluno)
                    {
                        await BuscarCodigoPessoaAluno();
                    }

                    // A student gets a freshly renewed token from User and Password on each load.
                    // A professor reuses the token stored in ApplicationPropertiesProfessor.
                    var token = TipoAplicacao == TipoAplicacao.Aluno ? TokenHelper.Renew(User, Password, "1") : ApplicationPropertiesProfessor.Token;

                    result = await _comunicacaoService.BuscarDadosGrupoMensagem(token, new SGAProfessor.Core.DTO.GruposMensagemParametroDTO(0, Convert.ToInt32(CodigoPessoa), TipoDeGrupoDeTurma, TipoAplicacao));
                    // A null result changes neither Items nor NaoHaItems, so the previous list
                    // stays on screen.
                    if (result != null)
                    {
                        // An empty result keeps the previous Items and only raises NaoHaItems. For
                        // example, a refresh that returns 0 groups after an earlier load of 3
                        // still shows the 3 rows, with NaoHaItems true.
                        if (result.Count() > 0)
                        {
                            // A new collection sorted by NomeGrupo in ascending order replaces the
                            // old one, rather than the old one being updated in place.
                            this.Items = new System.Collections.ObjectModel.ObservableCollection<QuantidadeMensagemGrupoViewModel>(QuantidadeMensagemGrupoViewModelFactory.ToViewModelCollection(result).OrderBy(c => c.NomeGrupo));
                        }

                        NaoHaItems = result.Count() == 0;
                    }
                }
                else
                {
                    // When offline, the flag is raised and the page is popped. Only students see
                    // the network warning first; professors are returned without a message.
                    EhOffline = true;

                    if (TipoAplicacao == TipoAplicacao.Aluno)
                        await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);

                    await Navigation.PopAsync(false);
                }
            }
            catch (Exception)
            {
                // Any failure in the query or the conversion marks the task as canceled, shows a
                // generic warning and leaves the page.
                IsCompletedTask = false;
                IsCanceled = true;

                await Message.Show("Aviso", "Ocorreu um erro ao recuperar as mensagens. Tente novamente.", "OK");
                await Navigation.PopAsync(false);
            }
            finally
            {
                // Runs on every path, including early exits through PopAsync, so neither busy flag
                // can stay set.
                IsBusy = false;
                IsPullToRefreshBusy = false;
            }
        }

        /// <summary>
        /// Same flow as PreencherGruposMensagens, but without the IsBusy guard, and it records
        /// completion for a push caller. LoadSource reaches it.
        /// </summary>
        private async Task PreencherGruposMensagensFromPush()
        {
            try
            {
                if (_connection.IsConnected)
                {
                    EhOffline = false;
                    this.IsBusy = true;
                    IEnumerable<QuantidadeMensagemGrupo> result = new List<QuantidadeMensagemGrupo>();

                    if (String.IsNullOrEmpty(CodigoPessoa) && TipoAplicacao == TipoAplicacao.Aluno)
                    {
                        await BuscarCodigoPessoaAluno();
                    }

                    var token = TipoAplicacao == TipoAplicacao.Aluno ? TokenHelper.Renew(User, Password, "1") : ApplicationPropertiesProfessor.Token;

                    result = await _comunicacaoService.BuscarDadosGrupoMensagem(token, new SGAProfessor.Core.DTO.GruposMensagemParametroDTO(0, Convert.ToInt32(CodigoPessoa), TipoDeGrupoDeTurma, TipoAplicacao));
                    if (result != null)
                    {
                        if (result.Count() > 0)
                        {
                            this.Items = new System.Collections.ObjectModel.ObservableCollection<QuantidadeMensagemGrupoViewModel>(QuantidadeMensagemGrupoViewModelFactory.ToViewModelCollection(result).OrderBy(c => c.NomeGrupo));
                        }
                        NaoHaItems = result.Count() == 0;

                        // Set only when the service returns a non-null list. A null result or an
                        // offline device leaves both flags unchanged, so a caller polling
                        // IsCompletedTask keeps waiting.
                        IsCompletedTask = true;
                        IsCanceled = false;
                    }
                }
                else
                {
                    EhOffline = true;

                    if (TipoAplicacao == TipoAplicacao.Aluno)
                        await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);

                    await Navigation.PopAsync(false);
                }
            }
            catch (Exception)
            {
                IsCompletedTask = false;
                IsCanceled = true;

                await Message.Show("Aviso", "Ocorreu um erro ao recuperar as mensagens. Tente novamente.", "OK");
                await Navigation.PopAsync(false);
            }
            finally
            {
                IsBusy = false;
                IsPullToRefreshBusy = false;
            }
        }

        /// <summary>
        /// Método inserido para recuperar o Código da Pessoa Aluno quando não estiver presente no fluxo de informações.
        /// </summary>
        /// <returns></returns>
        private async Task BuscarCodigoPessoaAluno()
        {
            try
            {
                // Uses the credentials stored in ApplicationAlunoProperties, not this model's User
                // and Password. The stored user name, converted to an integer, identifies the
                // student. A non-numeric user name throws, and the catch below ignores it.
                int codigoPessoa = await _comunicacaoService.RecuperarCodigoPessoaAluno(TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, "1"), Convert.ToInt32(ApplicationAlunoProperties.UserNameAluno));

                // A returned code of 0 is treated as not found, so CodigoPessoa keeps its previous
                // value.
                if (codigoPessoa != 0)
                {
                    this.CodigoPessoa = codigoPessoa.ToString();
                    // Also stored in ApplicationAlunoProperties, so other screens reading that
                    // property get the code just found.
                    ApplicationAlunoProperties.CodigoPessoa = codigoPessoa.ToString();
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        public bool EhOffline
        {
            get
            {
                return _ehOffline;
            }
            set
            {
                this._ehOffline = value;
                this.RaisedPropertyChanged(() => EhOffline);
            }
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            // Resetting the counter when this page shows again lets the next selection navigate
            // once more.
            _tapCounter = 0;
        }

        #endregion Métodos privados

        #region [ Push ]

        public async Task NavigateFromPushTo(object parameter)
        {
            // The object overload does nothing. Notifications are handled by the
            // NotificationDictionary overload.
            await Task.FromResult(0);
        }

        public async Task NavigateFromPushTo(NotificationDictionary nDictionary)
        {
            try
            {
                // Reads the codParticipante and codGrupo entries. int.Parse throws on non-numeric
                // values, and the catch rethrows to the caller.
                var codParticipante = nDictionary["codParticipante"];
                var codGrupo = nDictionary["codGrupo"];

                // Searches only the Items already loaded, so LoadSource must complete first. If no
                // loaded group matches both codes, nothing happens.
                QuantidadeMensagemGrupoViewModel item = this.Items.FirstOrDefault(c => c.CodigoParticipante == int.Parse(codParticipante.ToString()) && c.CodigoGrupo == int.Parse(codGrupo.ToString()));

                if (item != null)
                {
                    // The route is chosen by ApplicationTypeHelper.Current, not by this model's
                    // TipoAplicacao property.
                    if (ApplicationTypeHelper.Current == ApplicationType.Aluno)
                    {

                        await NavigationAlunoApplication(item, nDictionary);

                    }
                    if (ApplicationTypeHelper.Current == ApplicationType.Professor)
                    {
                        await NavigationProfessorApplication(item, nDictionary);

                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Student route. It pushes the history page from outside the normal navigation flow and
        /// hands the notification on to that page.
        /// </summary>
        private async Task NavigationAlunoApplication(QuantidadeMensagemGrupoViewModel item, NotificationDictionary nDictionary)
        {
            await this.Navigation.PushAsyncFromExternalContext<IHistoricoMensagensPage, IHistoricoMensagensViewModel>(async c =>
            {

                c.QuantidadeMensagemGrupoViewModel = item;
                c.NomeGrupo = item.NomeGrupo;
                c.CodigoParticipante = item.CodigoParticipante;
                c.TipoAplicacao = TipoAplicacao;

                c.User = User;
                c.Password = Password;
                c.CodigoPessoa = CodigoPessoa;

                // The history view model is treated as a push target, so it loads its own data
                // before the notification is forwarded to it.
                var notification = c as INavigationFromPush;

                await notification.LoadSource();

                if (notification != null)
                {
                    var task = notification as IPushCompletedTask;

                    // Every second, checks whether the history model has finished loading. Once it
                    // has, the timer starts a task that forwards the notification dictionary and
                    // returns false to stop itself. Until then it returns true to keep polling.
                    Xamarin.Forms.Device.StartTimer(new TimeSpan(0, 0, 1), () =>
                    {
                        if (task.IsCompletedTask)
                        {
                            Task.Factory.StartNew(async () =>
                            {

                                await notification.NavigateFromPushTo(nDictionary);
                            });

                            return false;
                        }
                        return true;
                    });
                }
            });
        }

        /// <summary>
        /// Professor route. Identical to the student route except that ApplicationHelper.Context is
        /// passed to the push call.
        /// </summary>
        private async Task NavigationProfessorApplication(QuantidadeMensagemGrupoViewModel item, NotificationDictionary nDictionary)
        {
            await this.Navigation.PushAsyncFromExternalContext<IHistoricoMensagensPage, IHistoricoMensagensViewModel>(ApplicationHelper.Context, async c =>
            {

                c.QuantidadeMensagemGrupoViewModel = item;
                c.NomeGrupo = item.NomeGrupo;
                c.CodigoParticipante = item.CodigoParticipante;
                c.TipoAplicacao = TipoAplicacao;

                c.User = User;
                c.Password = Password;
                c.CodigoPessoa = CodigoPessoa;

                var notification = c as INavigationFromPush;

                await notification.LoadSource();

                if (notification != null)
                {
                    var task = notification as IPushCompletedTask;

                    // Same one-second polling as the student route: the notification is forwarded
                    // only after the history model reports IsCompletedTask.
                    Xamarin.Forms.Device.StartTimer(new TimeSpan(0, 0, 1), () =>
                    {
                        if (task.IsCompletedTask)
                        {
                            Task.Factory.StartNew(async () =>
                            {

                                await notification.NavigateFromPushTo(nDictionary);
                            });

                            return false;
                        }
                        return true;
                    });
                }
            });
        }

        /// <summary>
        /// Entry point for the push flow. A caller awaits it before calling NavigateFromPushTo, so
        /// that Items is populated and IsCompletedTask reflects the result.
        /// </summary>
        public async Task LoadSource()
        {
            await PreencherGruposMensagensFromPush();
        }
        #endregion [ Push ]
    }
}
