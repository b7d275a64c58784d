/*
 * Shows one message and lets the user delete, reply to or forward it, or open its recipient list.
 * Setting CodigoMensagem to a nonzero value queues a fetch on the main thread. If the device is
 * connected, BuscarInformacoesDaPagina asks IComunicacaoService for the message using
 * CodigoMensagem, CodigoMensagemDestinatario and TipoAplicacao, then wraps the result in
 * MensagemDataViewModel. The reply and forward commands pass the group, participant, credentials
 * and loaded message on to the send-message page. IsBusy serves as a shared flag, and a fetch that
 * starts while another operation holds it is skipped.
 */
using SELLEZO.ValsaZo.Aluno.Application.Factory;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.PushNotification;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    /// <summary>
    /// Implements INavigationFromPush so a push notification can open a message directly through
    /// NavigateFromPushTo.
    /// </summary>
    public class LerMensagemViewModel : SELLEZOBaseServiceViewModel, ILerMensagemViewModel, INavigationFromPush
    {
        /// <summary>
        /// Checked before each service call or navigation to the send page; when offline, a
        /// network-unavailable message is shown instead.
        /// </summary>
        private readonly ISMCConnectivity _connection;
        private MensagemDataViewModel _mensagemDataViewModel;
        private IComunicacaoService _comunicacaoService;
        private int _codigoMensagem;
        private int _codigoMensagemDestinatario;
        private string _nomeGrupo;
        private Command _excluirMensagemCommand;
        private Command _verListaDestinatariosCommand;
        private Command _responderMensagemCommand;
        private Command _encaminharMensagemCommand;

        #region Propriedades
        public TipoAplicacao TipoAplicacao { get; set; }
        public int CodigoGrupo { get; set; }
        public int CodigoParticipante { get; set; }
        /// <summary>
        /// User and Password are passed to TokenHelper.Renew before each service call, and the
        /// reply and forward commands copy them to the send page.
        /// </summary>
        public string User { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Filled in NavigateFromPushTo from ApplicationAlunoProperties when empty in the student
        /// app, and converted with Convert.ToInt32 for the group lookup.
        /// </summary>
        public string CodigoPessoa { get; set; }

        public MensagemDataViewModel MensagemDataViewModel
        {
            get { return _mensagemDataViewModel; }
            set
            {
                _mensagemDataViewModel = value;
                RaisedPropertyChanged(() => MensagemDataViewModel);
            }
        }

        public int CodigoMensagem
        {
            get { return _codigoMensagem; }
            set
            {
                _codigoMensagem = value;
                // Only a nonzero code starts the fetch; setting zero just stores it and raises the
                // change, leaving MensagemDataViewModel as it was.
                if (_codigoMensagem != 0)
                    ExecutarServico();
                RaisedPropertyChanged(() => CodigoMensagem);
            }
        }

        /// <summary>
        /// Nonzero means the message is opened as a received copy, so ExcluirMensagem deletes the
        /// received entry; zero makes it delete the sent message by CodigoMensagem.
        /// </summary>
        public int CodigoMensagemDestinatario
        {
            get { return _codigoMensagemDestinatario; }
            set
            {
                _codigoMensagemDestinatario = value;
                RaisedPropertyChanged(() => CodigoMensagemDestinatario);
            }
        }

        public string NomeGrupo
        {
            get { return _nomeGrupo; }
            set
            {
                _nomeGrupo = value;
                RaisedPropertyChanged(() => NomeGrupo);
            }
        }
        #endregion

        #region Construtor

        public LerMensagemViewModel(ISMCNavigationService navigation, ISMCConnectivity connection, IComunicacaoService comunicacaoService)
            : base(navigation)
        {
            _connection = connection;
            _comunicacaoService = comunicacaoService;
        }

        #endregion

        #region Commands
        public ICommand ExcluirMensagemCommand
        {
            get
            {
                // Created once and cached; IsBusy stays raised for the whole deletion,
                // confirmation dialog included, and any exception from ExcluirMensagem becomes a
                // generic retry message.
                return _excluirMensagemCommand ?? (_excluirMensagemCommand = new Command(async () =>
                         {
                             try
                             {
                                 IsBusy = true;
                                 await ExcluirMensagem();
                             }
                             catch
                             {
                                 await Message.Show("Aviso", "Ocorreu um erro ao tentar excluir a mensagem. Tente novamente.", "OK");
                             }
                             finally
                             {
                                 IsBusy = false;
                             }
                         }));
            }
        }

        public ICommand VerListaDestinatariosCommand
        {
            get
            {
                return _verListaDestinatariosCommand ?? (_verListaDestinatariosCommand = new Command(async () =>
                         {
                             try
                             {
                                 await Navigation.PushModalAsync<IVerListaDestinatariosPage, IVerListaDestinatariosViewModel>(x =>
                                                              {
                                                                  // Copies the recipient names of the loaded message
                                                                  // into the modal page's view model.
                                                                  x.ListaDestinatarios = _mensagemDataViewModel.NomesDestinatarios;
                                                              });
                             }
                             catch (Exception e)
                             {
                                 await Message.Show("Aviso", e.Message, "OK");
                             }
                         }));
            }
        }

        public ICommand ResponderMensagemCommand
        {
            get
            {
                return _responderMensagemCommand ?? (_responderMensagemCommand = new Command(async () =>
                         {
                             try
                             {
                                 if (_connection.IsConnected)
                                 {
                                     // Resolves the participant code of the original sender so the
                                     // reply is addressed to them; the lookup yields 0 when the
                                     // group comes back empty or the request fails.
                                     int codigoRemetente = await BuscarParticipantesGrupo();

                                     await Navigation.PushAsync<IEnviarMensagemPage, IEnviarMensagemViewModel>(
                                        x =>
                                        {
                                            x.NomeGrupo = NomeGrupo;
                                            x.CodigoGrupo = CodigoGrupo;
                                            x.CodigoParticipante = CodigoParticipante;
                                            x.TipoNovaMensagem = Application.Enumerators.TipoNovaMensagem.Responder;
                                            x.MensagemDataViewModel = MensagemDataViewModel;
                                            x.CodigoParticipanteRemetente = codigoRemetente;
                                            x.TipoAplicacao = TipoAplicacao;
                                            x.User = User;
                                            x.Password = Password;
                                        });
                                 }

                                 else
                                 {
                                     await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                                 }
                             }
                             catch (Exception)
                             {
                                 await Message.Show("Aviso", "Ocorreu um erro na solicitação do serviço. Tente novamente.", "OK");
                             }
                         }));
            }
        }

        public ICommand EncaminharMensagemCommand
        {
            get
            {
                return _encaminharMensagemCommand ?? (_encaminharMensagemCommand = new Command(async () =>
                         {
                             try
                             {
                                 if (_connection.IsConnected)
                                 {
                                     // Differs from reply only in TipoNovaMensagem and in skipping
                                     // the sender lookup, so CodigoParticipanteRemetente is left
                                     // unset.
                                     await Navigation.PushAsync<IEnviarMensagemPage, IEnviarMensagemViewModel>(
                                        x =>
                                        {
                                            x.NomeGrupo = NomeGrupo;
                                            x.CodigoGrupo = CodigoGrupo;
                                            x.CodigoParticipante = CodigoParticipante;
                                            x.TipoNovaMensagem = Application.Enumerators.TipoNovaMensagem.Encaminhar;
                                            x.MensagemDataViewModel = MensagemDataViewModel;
                                            x.TipoAplicacao = TipoAplicacao;
                                            x.User = User;
                                            x.Password = Password;
                                        });
                                 }
                                 else
                                 {
                                     await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                                 }
                             }
                             catch (Exception)
                             {
                                 await Message.Show("Aviso", "Ocorreu um erro na solicitação do serviço. Tente novamente.", "OK");
                             }
                         }));
            }
        }
        #endregion

        #region Métodos
        void ExecutarServico()
        {
            // Queued to the UI thread and not awaited, so the CodigoMensagem setter returns at
            // once and the request runs afterwards, reading whatever property values are current
            // at that moment.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (_connection.IsConnected)
                    await BuscarInformacoesDaPagina();
                else
                {
                    await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                }
            });
        }

        private async Task BuscarInformacoesDaPagina()
        {
            // Returns without loading when another operation already holds IsBusy, so a code set
            // during a deletion or lookup is not loaded.
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                var mensagem = await _comunicacaoService.BuscarMensagem(TokenHelper.Renew(User, Password, "1"), new MensagemParametroDTO(CodigoMensagem, CodigoMensagemDestinatario, TipoAplicacao));

                // A null result leaves the previous MensagemDataViewModel in place.
                if (mensagem != null)
                    MensagemDataViewModel = MensagemDataViewModelFactory.Create(mensagem);
            }
            catch (Exception)
            {
                await Message.Show("Aviso", "Ocorreu um erro ao solicitar a mensagem. Tente novamente.", "OK");
                // There is nothing to show after a failed load, so the page is popped without
                // animation.
                await Navigation.PopAsync(false);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task ExcluirMensagem()
        {
            if (_connection.IsConnected)
            {
                // Nothing is deleted unless the user picks Sim; picking Não returns without
                // leaving the page.
                if (await Message.Show("Atenção", "Deseja excluir a mensagem?", "Sim", "Não"))
                {
                    bool resposta;

                    // Example: opened from a push with codMensagemDestinatario 42,
                    // ExcluirMensagemRecebida gets (0, 42, TipoAplicacao); opened as a sent
                    // message with CodigoMensagemDestinatario 0 and CodigoMensagem 7,
                    // ExcluirMensagemEnviada gets (7, 0, TipoAplicacao).
                    if (CodigoMensagemDestinatario != 0)
                    {
                        resposta = await _comunicacaoService.ExcluirMensagemRecebida(TokenHelper.Renew(User, Password, "1"), new ExclusaoMensagemParametroDTO(0, CodigoMensagemDestinatario, TipoAplicacao));
                    }
                    else
                    {
                        resposta = await _comunicacaoService.ExcluirMensagemEnviada(TokenHelper.Renew(User, Password, "1"), new ExclusaoMensagemParametroDTO(CodigoMensagem, 0, TipoAplicacao));
                    }

                    var message = resposta ? "Mensagem excluída com sucesso." : "Houve um erro ao excluir mensagem.";

                    await Message.Show(this["SELLEZOAviso"], message, this["SMCOK"]);

                    // ActionManagerHelper.Trigger runs only when the service reports success, but
                    // the page is popped in either case once the result dialog closes.
                    if (resposta)
                        ActionManagerHelper.Trigger();

                    await Navigation.PopAsync(false);
                }
            }
            else
            {
                await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
            }
        }

        /// <summary>
        /// Returns the participant code of the group member whose CodigoPessoa equals the message's
        /// CodigoPessoaRemetente, or 0 when no members come back; when the call throws, it returns
        /// 0 after an error dialog. IsBusy covers the request.
        /// </summary>
        private async Task<int> BuscarParticipantesGrupo()
        {
            try
            {
                IsBusy = true;
                var participantesGrupo = await _comunicacaoService.BuscarParticipantesGrupoSemFoto(TokenHelper.Renew(User, Password, "1"), new BuscarParticipantesGrupoParametroDTO(CodigoGrupo, TipoAplicacao));

                if (participantesGrupo != null && participantesGrupo.Count() > 0)
                {
                    return await Task.FromResult(participantesGrupo.Where(x => x.CodigoPessoa == MensagemDataViewModel.CodigoPessoaRemetente).FirstOrDefault().CodigoParticipante);
                }
                return await Task.FromResult(0);
            }
            catch (Exception)
            {
                await Message.Show("Aviso", "Ocorreu um erro ao solicitar participantes do grupo.", "OK");
                return await Task.FromResult(0);
            }
            finally
            {
                IsBusy = false;
            }
        }

        #endregion

        #region [ INavigationFromPush ]
        /// <summary>
        /// The object overload does nothing; data is loaded only through the NotificationDictionary
        /// overload.
        /// </summary>
        public Task NavigateFromPushTo(object parameter)
        {
            return Task.FromResult(0);
        }

        /// <summary>
        /// Reads codMensagemDestinatario, codMensagem, codParticipante and codGrupo from the
        /// notification with Convert.ToInt32. CodigoMensagemDestinatario is assigned before
        /// CodigoMensagem, whose setter queues the fetch that reads it.
        /// </summary>
        public async Task NavigateFromPushTo(NotificationDictionary nDictionary)
        {
            if (_connection.IsConnected)
            {
                CodigoMensagemDestinatario = Convert.ToInt32(nDictionary["codMensagemDestinatario"]);
                CodigoMensagem = Convert.ToInt32(nDictionary["codMensagem"]);
                int codParticipante = Convert.ToInt32(nDictionary["codParticipante"]);
                int codGrupo = Convert.ToInt32(nDictionary["codGrupo"]);
                CodigoParticipante = codParticipante;
                CodigoGrupo = codGrupo;

                // In the student app with no person code yet, the code is resolved first, because
                // the group lookup below converts CodigoPessoa to int.
                if (string.IsNullOrEmpty(CodigoPessoa) && TipoAplicacao == TipoAplicacao.Aluno)
                {
                    await BuscarCodigoPessoaAluno();
                    // Copied even when the lookup failed, in which case CodigoPessoa gets whatever
                    // ApplicationAlunoProperties already held.
                    CodigoPessoa = ApplicationAlunoProperties.CodigoPessoa;
                }

                // Among the person's groups, finds the entry that matches both the participant
                // code and the group code, only to fill NomeGrupo; with no match, NomeGrupo keeps
                // its old value.
                var grupo = (await _comunicacaoService.BuscarDadosGrupoMensagem(TokenHelper.Renew(User, Password, "1"), new GruposMensagemParametroDTO(0, Convert.ToInt32(CodigoPessoa), 3, TipoAplicacao)))
                    .Where(x => x.CodigoParticipante == int.Parse(codParticipante.ToString()) && x.CodigoGrupo == int.Parse(codGrupo.ToString())).FirstOrDefault();

                if (grupo != null)
                    NomeGrupo = grupo.NomeGrupo;
            }
            else
            {
                await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
            }
        }

        /// <summary>
        /// Completes without loading anything; loading for this page is driven by setting
        /// CodigoMensagem.
        /// </summary>
        public Task LoadSource()
        {
            return Task.FromResult(0);
        }
        #endregion

        #region Buscar Codigo de Pessoa do Aluno
        /// <summary>
        /// Uses the student credentials stored in ApplicationAlunoProperties, with the user name
        /// converted to int as the identifier. It stores the result only when nonzero and swallows
        /// any exception, leaving the stored code unchanged.
        /// </summary>
        private async Task BuscarCodigoPessoaAluno()
        {
            try
            {
                int codigoPessoa = await _comunicacaoService.RecuperarCodigoPessoaAluno(TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, "1"), Convert.ToInt32(ApplicationAlunoProperties.UserNameAluno));

                if (codigoPessoa != 0)
                    ApplicationAlunoProperties.CodigoPessoa = codigoPessoa.ToString();
            }
            catch (Exception)
            { }
        }
        #endregion
    }
}
