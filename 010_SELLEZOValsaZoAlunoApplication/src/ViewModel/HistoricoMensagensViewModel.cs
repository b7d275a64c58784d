/*
 * Backs a group's message-history screen that keeps two lists, sent and received, fetched from the
 * communication service, and uses two visibility flags to pick which one is copied into the
 * inherited Items list. Loading starts from OnAppearing, from the trigger hooked in the
 * constructor, or from LoadSource on the push path. These go through BuscarMensagens or
 * BuscarMensagensFromPush, which call the Carregar* fetchers and then CarregaListaMensagens to
 * refresh Items. User, Password, TipoAplicacao and QuantidadeMensagemGrupoViewModel must be set
 * before any load, because every fetch, delete and navigation builds its token or parameters from
 * them. Tapping a message opens the read page. Edit mode lets the user select messages and delete
 * them, after which the visible list is fetched again.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Factory;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.PushNotification;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;
using SELLEZO.SGAProfessor.Services.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SELLEZO.Framework.Mobile.UI.Commands;
using SELLEZO.Framework.Mobile.UI.Interfaces;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Enumerators;
using SELLEZO.ValsaZo.Aluno.Application.IoC;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.Framework.Mobile.Core;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    /// <summary>
    /// Items always holds a copy of whichever typed list is visible, so code that replaces
    /// MensagensEnviadas or MensagensRecebidas must also call CarregaListaMensagens for the list
    /// view to change.
    /// </summary>
    public class HistoricoMensagensViewModel : SELLEZOBaseListViewModel<MensagemItemBase>, IHistoricoMensagensViewModel, INavigationFromPush, IPushCompletedTask
    {
        #region [ Propriedades ]

        #region [ Serviços ]

        private IComunicacaoService _comunicacaoService;
        private IProfessorAcademicoService _turmaService = AlunoApplicationModule.Container.Create<IProfessorAcademicoService>();

        #endregion

        #region [ Campos ]

        private ObservableCollection<MensagemEnviadaViewModel> _mensagensEnviadas;
        /// <summary>
        /// Row height used only by HeightListMensagensEnviadas, which multiplies it by the number
        /// of sent messages.
        /// </summary>
        private int _heightRowsList = 65;
        private ObservableCollection<MensagemRecebidaViewModel> _mensagensRecebidas;
        private MensagemEnviadaViewModel _mensagemEnviadaSelecionada;
        private MensagemRecebidaViewModel _mensagemRecebidaSelecionada;
        private MensagemItemBase _selectedItem;
        private ICommand _novaMensagemCommand;
        private ICommand _editarCommand;
        private ICommand _selecionarTodosCommand;
        private ICommand _excluirCommand;
        private ICommand _cancelarCommand;
        private ICommand _mostrarMensagensEnviadasCommand;
        private ICommand _mostrarMensagensRecebidasCommand;
        private ICommand _mostrarPainelOpcoesCommand;
        private bool _mensagensEnviadasVisibilidade;
        private bool _mensagensRecebidasVisibilidade;
        private bool _contextoEdicao;
        private QuantidadeMensagemGrupoViewModel _quantidadeMensagemGrupoViewModel;
        private string _titulo;
        private string _nomeGrupo;
        private ISMCConnectivity _connection;
        private ISMCNavigationService _navigation;
        private TipoAplicacao _tipoAplicacao;
        /// <summary>
        /// Counts selections since the last OnAppearing, which resets it to 0; only the first
        /// selection opens the read page, so further taps before the page reappears push nothing.
        /// </summary>
        private int _tapCounter;
        /// <summary>
        /// Built in OnAppearing by CreateLabeledAction and shown by MostrarPainelOpcoesCommand, so
        /// it is null until the page has appeared once.
        /// </summary>
        private SELLEZODialogLabeledAction[] _opcoesEdicao;
        private bool _isPullToRefreshBusy;
        /// <summary>
        /// Set by the constructor and by the trigger. It gates the fetch in OnAppearing and
        /// MostrarMensagensEnviadasCommand, and the Items refresh in BuscarMensagens. It is cleared
        /// by the continuation after BuscarMensagens or up front by BuscarMensagensFromPush.
        /// </summary>
        private bool _isFirstLoad;
        #endregion

        #region [ Computadas ]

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
        /// True when a visible list is null or empty, and false when neither flag is set. For
        /// example, with the sent list visible and holding 0 items it returns true, whatever the
        /// received list holds.
        /// </summary>
        public bool NaoHaMensagens
        {
            get
            {
                if (MensagensEnviadasVisibilidade)
                {
                    if (MensagensEnviadas == null || !MensagensEnviadas.Any())
                        return true;
                }

                if (MensagensRecebidasVisibilidade)
                {
                    if (MensagensRecebidas == null || !MensagensRecebidas.Any())
                        return true;
                }
                return false;
            }

        }
        public string User { get; set; }

        public string Password { get; set; }

        public string CodigoPessoa { get; set; }

        public TipoAplicacao TipoAplicacao
        {
            get { return _tipoAplicacao; }
            set { _tipoAplicacao = value; }
        }

        public int CodigoParticipante { get; set; }

        /// <summary>
        /// Returns the sent count times the row height as text, e.g. 3 messages give "195";
        /// MensagensEnviadas must be non-null when this is read.
        /// </summary>
        public string HeightListMensagensEnviadas
        {
            get
            {
                return (this.MensagensEnviadas.Count * _heightRowsList).ToString();
            }
        }

        /// <summary>
        /// The setter raises only its own change, not NaoHaMensagens or Items, so callers raise
        /// those themselves.
        /// </summary>
        public ObservableCollection<MensagemEnviadaViewModel> MensagensEnviadas
        {
            get
            {
                return _mensagensEnviadas;
            }
            set
            {
                _mensagensEnviadas = value;
                RaisedPropertyChanged(() => MensagensEnviadas);
            }
        }

        public ObservableCollection<MensagemRecebidaViewModel> MensagensRecebidas
        {
            get
            {
                return _mensagensRecebidas;
            }
            set
            {
                _mensagensRecebidas = value;
                RaisedPropertyChanged(() => MensagensRecebidas);
            }
        }

        /// <summary>
        /// Override of the base list selection that also opens the read page for the tapped
        /// message.
        /// </summary>
        public override MensagemItemBase SelectedItem
        {
            get
            {
                return _selectedItem;
            }

            set
            {
                _selectedItem = value;
                // Null and items whose CodigoMensagem is 0 are stored and raised but open nothing.
                if (_selectedItem != null && SelectedItem.CodigoMensagem != 0)
                {
                    _tapCounter++;
                    if (_tapCounter == 1)
                    {
                        // On the sent list there is no recipient entry, so default(int), 0, is
                        // passed as the recipient code.
                        if (MensagensEnviadasVisibilidade)
                        {
                            // The task is not awaited, so the setter goes on and raises
                            // SelectedItem without waiting for the navigation.
                            LerMensagem(_selectedItem.CodigoMensagem, default(int)).ConfigureAwait(false);
                        }
                        else
                        {
                            // On the received list, only items that are MensagemRecebidaViewModel
                            // instances are opened; other types fall through silently.
                            var item = _selectedItem as MensagemRecebidaViewModel;
                            if (item != null)
                            {
                                // DateTime.MinValue marks an unread message, so the read time is
                                // stamped locally; an earlier read date is kept as is.
                                item.DataLeitura = item.DataLeitura == DateTime.MinValue ? DateTime.Now : item.DataLeitura;
                                LerMensagem(item.CodigoMensagem, item.CodigoMensagemDestinatario).ConfigureAwait(false);
                            }
                        }
                    }

                }
                // Raised in every case, including null and ignored taps.
                RaisedPropertyChanged(() => SelectedItem);
            }
        }

        public bool MensagensEnviadasVisibilidade
        {
            get
            {
                return _mensagensEnviadasVisibilidade;
            }

            set
            {
                _mensagensEnviadasVisibilidade = value;
                RaisedPropertyChanged(() => MensagensEnviadasVisibilidade);
            }
        }

        public bool MensagensRecebidasVisibilidade
        {
            get
            {
                return _mensagensRecebidasVisibilidade;
            }

            set
            {
                _mensagensRecebidasVisibilidade = value;
                RaisedPropertyChanged(() => MensagensRecebidasVisibilidade);
            }
        }

        public QuantidadeMensagemGrupoViewModel QuantidadeMensagemGrupoViewModel
        {
            get
            {
                return _quantidadeMensagemGrupoViewModel;
            }

            set
            {
                _quantidadeMensagemGrupoViewModel = value;
                RaisedPropertyChanged(() => QuantidadeMensagemGrupoViewModel);
            }
        }

        public string Titulo
        {
            get { return _titulo; }
            set
            {
                _titulo = value;
                RaisedPropertyChanged(() => Titulo);
            }
        }

        public bool IsCompletedTask { get; set; }

        public bool IsCanceled { get; set; }

        public string NomeGrupo
        {
            get { return _nomeGrupo; }
            set
            {
                _nomeGrupo = value;
                RaisedPropertyChanged(() => NomeGrupo);
            }
        }

        public bool ContextoEdicao
        {
            get
            {
                return _contextoEdicao;
            }

            set
            {
                _contextoEdicao = value;
                RaisedPropertyChanged(() => ContextoEdicao);
            }
        }

        #endregion

        #endregion

        #region [ Construtores ]

        /// <summary>
        /// IsBusy starts true, so the RelayCommands whose canExecute is !IsBusy stay disabled until
        /// the first fetch's finally clears it.
        /// </summary>
        public HistoricoMensagensViewModel(ISMCNavigationService navigation,IComunicacaoService comunicacaoService,ISMCConnectivity connection) : base(navigation)
        {
            IsBusy = true;
            _navigation = navigation;
            _comunicacaoService = comunicacaoService;
            _connection = connection;
            _isFirstLoad = true;
            // Hooks the shared reload trigger here so it is in place before the page first
            // appears.
            RegistrarEventos();
        }

        #endregion

        #region [ Métodos ]

        #region [ Privados ]

        /// <summary>
        /// Replaces Items with a new collection copied from the visible list. If both flags are
        /// true the sent list wins because it is assigned second. If the visible list is null, or
        /// no flag is set, Items is left unchanged. It completes synchronously.
        /// </summary>
        public async Task CarregaListaMensagens()
        {
            if (MensagensRecebidasVisibilidade && MensagensRecebidas != null)
            {
                Items = new ObservableCollection<MensagemItemBase>(MensagensRecebidas);
            }

            if (MensagensEnviadasVisibilidade && MensagensEnviadas != null)
                Items = new ObservableCollection<MensagemItemBase>(MensagensEnviadas);

            RaisedPropertyChanged(() => NaoHaMensagens);

            await Task.FromResult(0);
        }

        /// <summary>
        /// Fetches the group's sent messages into MensagensEnviadas. IsPullToRefreshBusy is set
        /// before the null check, so the finally clears it and IsBusy even on the early return.
        /// Exceptions reach the caller, where BuscarMensagens or ExcluirCommand shows a message.
        /// </summary>
        public async Task CarregarMensagensEnviadas()
        {
            try
            {
                IsPullToRefreshBusy = true;
                // With no group selected it returns before Titulo is set and before any service
                // call.
                if (QuantidadeMensagemGrupoViewModel == null)
                    return;

                Titulo = "Enviadas";

                // A token is renewed from User and Password for each call; participant and group
                // codes come from the group view model.
                IEnumerable<Services.DTO.MensagemEnviada> messageDto = await _comunicacaoService.BuscarMensagensEnviadasGrupo(TokenHelper.Renew(User, Password, "1"),
                    new BuscarMensagensParametroDTO(
                        QuantidadeMensagemGrupoViewModel.CodigoParticipante,
                        QuantidadeMensagemGrupoViewModel.CodigoGrupo,
                        TipoAplicacao
                        ));

                // A null or empty result becomes an empty collection rather than null, so
                // NaoHaMensagens reads true and CarregaListaMensagens still copies a list.
                if (messageDto != null && messageDto.Any())
                {
                    // Sorted newest first by DataEnvio, and that order is kept through the factory
                    // into the collection.
                    var messageDtoSort = messageDto.OrderByDescending(c => c.DataEnvio); ;
                    MensagensEnviadas = new ObservableCollection<MensagemEnviadaViewModel>(MensagemEnviadaViewModelFactory.ToViewModelCollection(messageDtoSort));
                }
                else
                {
                    MensagensEnviadas = new ObservableCollection<MensagemEnviadaViewModel>();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                IsPullToRefreshBusy = false;
                IsBusy = false;
            }
        }

        /// <summary>
        /// Same as the sent fetch, but its finally clears only IsPullToRefreshBusy, and IsBusy is
        /// left for the caller to clear.
        /// </summary>
        public async Task CarregarMensagensRecebidas()
        {

            Titulo = "Recebidas";

            // Unlike the sent fetch, Titulo is set even when no group is selected, and
            // IsPullToRefreshBusy is set only after this check, so the early return leaves it
            // untouched.
            if (QuantidadeMensagemGrupoViewModel == null)
                return;
            IsPullToRefreshBusy = true;
            try
            {
                IEnumerable<Services.DTO.MensagemRecebida> messageDto = await _comunicacaoService.BuscarMensagensRecebidasGrupo(
                TokenHelper.Renew(User, Password, "1"),
                          new BuscarMensagensParametroDTO(
                              QuantidadeMensagemGrupoViewModel.CodigoParticipante,
                              QuantidadeMensagemGrupoViewModel.CodigoGrupo,
                              TipoAplicacao
                              ));

                if (messageDto != null && messageDto.Any())
                {
                    var messageDtoSort = messageDto.OrderByDescending(c => c.DataEnvio);
                    MensagensRecebidas = new ObservableCollection<MensagemRecebidaViewModel>(MensagemRecebidaViewModelFactory.ToViewModelCollection(messageDtoSort));
                }
                else
                {
                    MensagensRecebidas = new ObservableCollection<MensagemRecebidaViewModel>();
                }

                // Raised here because MensagensRecebidas' setter does not raise NaoHaMensagens.
                RaisedPropertyChanged(() => NaoHaMensagens);
            }
            finally
            {
                IsPullToRefreshBusy = false;
            }
        }

        /// <summary>
        /// Push-path fetch of received messages. It has no group null check and no busy flags, so
        /// the caller handles both. On success, with or without results, it marks the push task
        /// completed and not canceled; exceptions go to BuscarMensagensFromPush, which flips those
        /// flags.
        /// </summary>
        public async Task CarregarMensagensRecebidasFromPush()
        {
            Titulo = "Recebidas";

            IEnumerable<Services.DTO.MensagemRecebida> messageDto = await _comunicacaoService.BuscarMensagensRecebidasGrupo(
            TokenHelper.Renew(User, Password, "1"),
                      new BuscarMensagensParametroDTO(
                          QuantidadeMensagemGrupoViewModel.CodigoParticipante,
                          QuantidadeMensagemGrupoViewModel.CodigoGrupo,
                          TipoAplicacao
                          ));

            if (messageDto != null && messageDto.Any())
            {
                var messageDtoSort = messageDto.OrderByDescending(c => c.DataEnvio);
                MensagensRecebidas = new ObservableCollection<MensagemRecebidaViewModel>(MensagemRecebidaViewModelFactory.ToViewModelCollection(messageDtoSort));
                IsCompletedTask = true;
                IsCanceled = false;
            }
            else
            {
                MensagensRecebidas = new ObservableCollection<MensagemRecebidaViewModel>();
                IsCompletedTask = true;
                IsCanceled = false;
            }

            RaisedPropertyChanged(() => NaoHaMensagens);
        }

        /// <summary>
        /// Toggles selection on the visible list: if every message is selected all are cleared,
        /// otherwise all are selected. For example, 2 of 3 selected gives all 3 selected, and 3 of
        /// 3 gives none. The sent list is checked first, and the received list only when the sent
        /// list is hidden, null or empty.
        /// </summary>
        private void SelecionarTodasMensagens()
        {
            if (MensagensEnviadasVisibilidade && MensagensEnviadas != null && _mensagensEnviadas.Count > 0)
            {
                if (MensagensEnviadas.Count(c => c.MensagemSelecionada) == MensagensEnviadas.Count())
                {
                    foreach (var item in MensagensEnviadas)
                    {
                        item.MensagemSelecionada = false;
                    }
                }
                else
                {
                    foreach (var item in MensagensEnviadas)
                    {
                        item.MensagemSelecionada = true;
                    }
                }
            }
            else if (MensagensRecebidasVisibilidade && MensagensRecebidas != null && _mensagensRecebidas.Count > 0)
            {
                if (MensagensRecebidas.Count(c => c.MensagemSelecionada) == MensagensRecebidas.Count())
                {
                    foreach (var item in MensagensRecebidas)
                    {
                        item.MensagemSelecionada = false;
                    }
                }
                else
                {
                    foreach (var item in MensagensRecebidas)
                    {
                        item.MensagemSelecionada = true;
                    }
                }
            }
        }

        /// <summary>
        /// Clears selection on each visible, non-empty list, on both lists if both flags are set.
        /// </summary>
        private void DesfazerSelecaoMensagens()
        {
            if (MensagensEnviadasVisibilidade && MensagensEnviadas != null && MensagensEnviadas.Any())
            {
                foreach (var item in MensagensEnviadas)
                {
                    item.MensagemSelecionada = false;
                }
            }
            if (MensagensRecebidasVisibilidade && MensagensRecebidas != null && MensagensRecebidas.Any())
            {
                foreach (var item in MensagensRecebidas)
                {
                    item.MensagemSelecionada = false;
                }
            }
        }

        /// <summary>
        /// Received messages are the default view for the first load and for the push path.
        /// </summary>
        private void DefinePageDefaultVisibility()
        {
            MensagensEnviadasVisibilidade = false;

            MensagensRecebidasVisibilidade = true;
        }

        /// <summary>
        /// Routes to the delete for the visible list, the sent list first; it returns false without
        /// calling the service when neither list is visible.
        /// </summary>
        private async Task<bool> ExcluirMensagensSelecionadas()
        {
            if (MensagensEnviadasVisibilidade)
            {
                return await this.ExcluirMensagensEnviadas();
            }
            else if (MensagensRecebidasVisibilidade)
            {
                return await this.ExcluirMensagensRecebidas();
            }
            return false;
        }

        /// <summary>
        /// Deletes the selected sent messages, identified by message code with 0 as the recipient
        /// code. It returns true when nothing is selected (no call is made) or when the service
        /// succeeds, and false only when the service returns false.
        /// </summary>
        private async Task<bool> ExcluirMensagensEnviadas()
        {
            bool resultado = false;

            // The query is deferred, so Any and ToList each walk the selection again.
            var mensagensParaExcluir = _mensagensEnviadas.Where(mensagemEnviada => mensagemEnviada.MensagemSelecionada)
                                                                 .Select(mensagemEnviada => new ExclusaoMensagemParametroDTO(mensagemEnviada.CodigoMensagem, 0, this.TipoAplicacao));

            if (mensagensParaExcluir.Any())
            {
                resultado = await _comunicacaoService.ExcluirMensagemEnviada(TokenHelper.Renew(User, Password, "1"), mensagensParaExcluir.ToList());

                if (!resultado)
                {
                    return resultado;
                }
            }
            return true;
        }

        private async Task<bool> ExcluirMensagensRecebidas()
        {
            bool resultado = false;

            // Received messages are identified by recipient-entry code, with 0 as the message
            // code, the reverse of the sent delete.
            var mensagensParaExcluir = _mensagensRecebidas.Where(mensagemRecebida => mensagemRecebida.MensagemSelecionada)
                                                                 .Select(mensagemRecebida => new ExclusaoMensagemParametroDTO(0, mensagemRecebida.CodigoMensagemDestinatario, this.TipoAplicacao));

            if (mensagensParaExcluir.Any())
            {
                resultado = await _comunicacaoService.ExcluirMensagemRecebida(TokenHelper.Renew(User, Password, "1"), mensagensParaExcluir.ToList());

                if (!resultado)
                {
                    return resultado;
                }
            }
            return true;
        }

        /// <summary>
        /// Pushes the read page, passing group, participant, message identifiers and credentials
        /// through the initializer callback; both codes come from SelectedItem.
        /// </summary>
        private async Task LerMensagem(int codigoMensagem, int codigoMensagemDestinatario)
        {

            await Navigation.PushAsync<ILerMensagemPage, ILerMensagemViewModel>(c =>
            {
                c.NomeGrupo = this.NomeGrupo;
                c.CodigoParticipante = this.CodigoParticipante;
                c.CodigoGrupo = this.QuantidadeMensagemGrupoViewModel.CodigoGrupo;
                c.CodigoMensagemDestinatario = codigoMensagemDestinatario;
                c.CodigoMensagem = codigoMensagem;
                c.TipoAplicacao = TipoAplicacao;
                c.Password = this.Password;
                c.User = this.User;
            });

        }

        /// <summary>
        /// Same payload as LerMensagem, but uses PushAsyncFromExternalContext because the
        /// navigation starts from a push notification, not from a tap on this page.
        /// </summary>
        private async Task LerMensagemNotificacao(int codigoMensagem, int codigoMensagemDestinatario)
        {
            await Navigation.PushAsyncFromExternalContext<ILerMensagemPage, ILerMensagemViewModel>(c =>
            {
                c.NomeGrupo = this.NomeGrupo;
                c.CodigoParticipante = this.CodigoParticipante;
                c.CodigoGrupo = this.QuantidadeMensagemGrupoViewModel.CodigoGrupo;
                c.CodigoMensagemDestinatario = codigoMensagemDestinatario;
                c.CodigoMensagem = codigoMensagem;
                c.TipoAplicacao = TipoAplicacao;
                c.Password = this.Password;
                c.User = this.User;
            });

        }

        /// <summary>
        /// Loads one list, received when the flag is true and sent otherwise.
        /// </summary>
        private async Task BuscarMensagens(bool ehMensagensRecebidas)
        {

            try
            {
                // When offline it warns and pops this page without fetching; the finally still
                // runs.
                if (!_connection.IsConnected)
                {
                    await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                    await Navigation.PopAsync(false);
                    return;
                }
                if (ehMensagensRecebidas)
                {
                    await this.CarregarMensagensRecebidas();
                }
                else
                {
                    await this.CarregarMensagensEnviadas();
                }

            }
            catch (Exception e)
            {
                // A failed fetch marks the push task canceled, tells the user and leaves the page.
                IsCompletedTask = false;
                IsCanceled = true;
                await Message.Show("Aviso", "Não foi possivel buscar mensagens do grupo. Tente novamente.", "OK");
                await Navigation.PopAsync(false);
            }
            finally
            {
                // Clears IsBusy on every path, including the received fetch, which does not clear
                // it itself.
                IsBusy = false;

                // Items is refreshed here only on the first load or before Items exists. Later
                // callers, such as MostrarMensagensEnviadasCommand and ExcluirCommand, call
                // CarregaListaMensagens themselves.
                if (_isFirstLoad || Items == null)
                    await CarregaListaMensagens();
            }

        }

        /// <summary>
        /// Push-path load. _isFirstLoad is cleared before the fetch so a later OnAppearing does not
        /// fetch again. Unlike BuscarMensagens, a failure only sets the task flags, with no message
        /// and no pop.
        /// </summary>
        private async Task BuscarMensagensFromPush()
        {
            try
            {
                if (_connection.IsConnected)
                {
                    IsBusy = true;
                    _isFirstLoad = false;
                    await CarregarMensagensRecebidasFromPush();
                    await CarregaListaMensagens();
                }
                else
                {
                    await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                    await Navigation.PopAsync(false);
                    return;
                }

            }
            catch (Exception e)
            {
                IsCompletedTask = false;
                IsCanceled = true;
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// True only when both lists are non-null and non-empty. For example, 5 received messages
        /// with the sent list still null gives false, so OnAppearing and LoadSource treat that as
        /// not yet loaded.
        /// </summary>
        private bool HaMensagens()
        {
            return MensagensRecebidas != null &&
                   MensagensRecebidas.Count() > 0 &&
                   MensagensEnviadas != null &&
                   MensagensEnviadas.Count() > 0;
        }

        /// <summary>
        /// The actions have empty callbacks because ExcluirCommand reads the chosen label returned
        /// by ShowConfirmation and compares it with "Sim".
        /// </summary>
        private SELLEZODialogLabeledAction[] CriarOpcoesExclusao()
        {
            var labeledActions = new SELLEZODialogLabeledAction[] {
                SELLEZODialogLabeledAction.New("Sim", () => { }),
                SELLEZODialogLabeledAction.New("Nao",() => {})
            };

            return labeledActions;
        }

        #endregion

        #region [ Command ]

        /// <summary>
        /// Switches to the sent view and fetches the sent list only if it was never loaded or a
        /// first load is pending, then copies it into Items. It is disabled while IsBusy.
        /// </summary>
        public ICommand MostrarMensagensEnviadasCommand
        {
            get
            {
                return _mostrarMensagensEnviadasCommand ??
                    (_mostrarMensagensEnviadasCommand = new SELLEZORelayCommand(async () =>
                    {
                        MensagensEnviadasVisibilidade = true;
                        MensagensRecebidasVisibilidade = false;
                        if (MensagensEnviadas == null || _isFirstLoad)
                            await BuscarMensagens(false);

                        await CarregaListaMensagens();
                        Titulo = "Enviadas";
                        RaisedPropertyChanged(() => NaoHaMensagens);
                    }, () => !IsBusy));
            }
        }

        /// <summary>
        /// Switches to the received view without fetching, so it shows whatever the first load, the
        /// trigger or a delete last stored.
        /// </summary>
        public ICommand MostrarMensagensRecebidasCommand
        {
            get
            {
                return _mostrarMensagensRecebidasCommand ??
                    (_mostrarMensagensRecebidasCommand = new SELLEZORelayCommand(async () =>
                    {
                        MensagensRecebidasVisibilidade = true;
                        MensagensEnviadasVisibilidade = false;

                        await CarregaListaMensagens();
                        Titulo = "Recebidas";

                        RaisedPropertyChanged(() => NaoHaMensagens);
                    }, () => !IsBusy));
            }
        }

        /// <summary>
        /// Opens the compose page for a new message in the current group. The push is not awaited,
        /// so the command returns before navigation ends.
        /// </summary>
        public ICommand NovaMensagemCommand
        {
            get
            {
                return _novaMensagemCommand ??
                    (_novaMensagemCommand = new SELLEZORelayCommand(() =>
                    {
                        //Passa codigo do grupo e nome para a pagina seguinte
                        _navigation.PushAsync<IEnviarMensagemPage, IEnviarMensagemViewModel>(c =>
                        {
                            c.NomeGrupo = NomeGrupo;
                            c.CodigoGrupo = QuantidadeMensagemGrupoViewModel.CodigoGrupo;
                            c.CodigoParticipante = CodigoParticipante;
                            c.TipoNovaMensagem = TipoNovaMensagem.NovaMensagem;
                            c.TipoAplicacao = TipoAplicacao;
                            c.User = User;
                            c.Password = Password;
                        });

                    }, () => !IsBusy));
            }
        }

        /// <summary>
        /// Plain Xamarin.Forms Command without an IsBusy guard, so edit mode can be entered while a
        /// load runs.
        /// </summary>
        public ICommand EditarCommand
        {
            get
            {
                return _editarCommand ??
                    (_editarCommand = new Command(() =>
                    {
                        ContextoEdicao = true;
                    }));
            }
        }

        /// <summary>
        /// Shows the edit options built by CreateLabeledAction; picking one runs
        /// SelecionarTodosCommand or ExcluirCommand.
        /// </summary>
        public ICommand MostrarPainelOpcoesCommand
        {
            get
            {
                return _mostrarPainelOpcoesCommand ??
                    (_mostrarPainelOpcoesCommand = new Command(async () =>
                    {
                        await Message.ShowConfirmation("Selecione uma das opções", "Cancelar", null, _opcoesEdicao);
                    }));
            }
        }

        /// <summary>
        /// Leaves edit mode and clears every selection on the visible list.
        /// </summary>
        public ICommand CancelarCommand
        {
            get
            {
                return _cancelarCommand ??
                    (_cancelarCommand = new Command(() =>
                    {
                        ContextoEdicao = false;
                        DesfazerSelecaoMensagens();
                    }));
            }
        }

        public ICommand SelecionarTodosCommand
        {
            get
            {
                return _selecionarTodosCommand ??
                    (_selecionarTodosCommand = new Command(() =>
                    {
                        SelecionarTodasMensagens();
                    }));
            }
        }

        /// <summary>
        /// Order: leave edit mode, require a selection, require a connection, confirm, delete,
        /// report, fetch the visible list again and copy it into Items. Early returns still pass
        /// through the finally, which clears IsBusy, while selections stay set.
        /// </summary>
        public ICommand ExcluirCommand
        {
            get
            {
                return _excluirCommand ??
                    (_excluirCommand = new Command(async () =>
                    {
                        try
                        {
                            IsBusy = true;
                            ContextoEdicao = false;

                            if (!HaMensagensSelecionadas())
                            {
                                await Message.Show(this["SELLEZOAviso"], "Selecione pelo menos uma mensagem para excluir.", this["SMCOK"]);
                                return;
                            }

                            if (!_connection.IsConnected)
                            {
                                await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                                return;
                            }

                            var resultado = await Message.ShowConfirmation("Deseja excluir a mensagem?", "Cancelar", "", CriarOpcoesExclusao());
                            if (resultado == "Sim")
                            {
                                // The service outcome becomes the text shown; a false result from
                                // the delete still continues to the refetch below.
                                var mensagem = await this.ExcluirMensagensSelecionadas() ? "Exclusão efetuada com sucesso." : "Não foi possível excluir.";
                                await Message.Show(this["SELLEZOAviso"], mensagem, this["SMCOK"]);

                                // Fetches the list that was visible again so deleted messages
                                // disappear; these fetchers replace only the typed list.
                                if (MensagensEnviadasVisibilidade)
                                    await this.CarregarMensagensEnviadas();
                                else
                                    await this.CarregarMensagensRecebidas();

                                // Needed because the fetch above replaces only the typed list, not
                                // Items.
                                await CarregaListaMensagens();

                            }

                        }
                        catch (Exception e)
                        {
                            // Any failure in the sequence, including a fetch that rethrows, is
                            // shown with its exception message.
                            await Message.Show("Aviso", e.Message, "OK");
                        }
                        finally
                        {
                            ContextoEdicao = false;
                            IsBusy = false;
                        }

                    }));
            }
        }

        /// <summary>
        /// Checks the sent list when it is visible and the received list otherwise; the checked
        /// list must be non-null.
        /// </summary>
        private bool HaMensagensSelecionadas()
        {
            if (MensagensEnviadasVisibilidade)
            {
                return this.MensagensEnviadas.Any(c => c.MensagemSelecionada);
            }
            else
            {
                return this.MensagensRecebidas.Any(c => c.MensagemSelecionada);
            }
        }

        #endregion
        #region [ Métodos Públicos ]
        /// <summary>
        /// On the first appearance with the lists not both loaded, it sets the default received
        /// view and starts the fetch without awaiting it. The edit options are rebuilt and the tap
        /// counter reset each time, so the next selection opens a message again.
        /// </summary>
        public override void OnAppearing() 
        {
            base.OnAppearing();
            if (_isFirstLoad && !HaMensagens())
            {
                this.DefinePageDefaultVisibility();
                // ContinueWith runs whether the fetch succeeds or faults, so _isFirstLoad is
                // cleared either way once it ends.
                BuscarMensagens(this.MensagensRecebidasVisibilidade).ContinueWith(c => _isFirstLoad = false);
            }

            CreateLabeledAction();
            _tapCounter = 0;
        }
        private void CreateLabeledAction()
        {
            _opcoesEdicao = new SELLEZODialogLabeledAction[2];
            _opcoesEdicao[0] = SELLEZODialogLabeledAction.New("Selecionar tudo", () => { this.SelecionarTodosCommand.Execute(null); });
            _opcoesEdicao[1] = SELLEZODialogLabeledAction.New("Excluir selecionados", () => { this.ExcluirCommand.Execute(null); });
        }
        #endregion
        #region <Evento>
        /// <summary>
        /// Assigns the ActionManagerHelper.Trigger delegate, replacing whatever was stored there.
        /// Setting _isFirstLoad makes BuscarMensagens refresh Items, and the flag is cleared when
        /// the fetch ends.
        /// </summary>
        private void RegistrarEventos()
        {
            ActionManagerHelper.Trigger = async () =>
            { 
                _isFirstLoad = true;
                // Reloads received messages when that view is visible and sent messages otherwise.
                await this.BuscarMensagens(MensagensRecebidasVisibilidade).ContinueWith(c => _isFirstLoad = false);
            };
        }

        /// <summary>
        /// The untyped overload does nothing and completes at once.
        /// </summary>
        public async Task NavigateFromPushTo(object parameter)
        {
            await Task.FromResult(0);
        }

        /// <summary>
        /// Reads the message and recipient-entry codes from the notification, parses them as
        /// integers and opens the read page from the external context; parse failures reach the
        /// caller because the catch rethrows.
        /// </summary>
        public async Task NavigateFromPushTo(NotificationDictionary nDictionary)
        {
            try
            {
                var codMensagem = nDictionary["codMensagem"];
                var codMensagemDestinatario = nDictionary["codMensagemDestinatario"];
                await LerMensagemNotificacao(int.Parse(codMensagem.ToString()), int.Parse(codMensagemDestinatario.ToString()));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Push-path entry that loads only when the lists are not both populated, defaulting to the
        /// received view before fetching.
        /// </summary>
        public async Task LoadSource()
        {
            if (!HaMensagens())
            {
                this.DefinePageDefaultVisibility();
                await BuscarMensagensFromPush();
            }
        }
        #endregion
        #endregion
    }
}
