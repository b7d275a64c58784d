/*
 * Backs a compose-message screen. The draft lives in EnvioMensagemViewModel, and recipients are
 * chosen on a modal selection page that calls back into PreencherDestinatarios. EnviarCommand
 * sends the draft through IComunicacaoService after checking connectivity and that at least one
 * recipient exists. OnAppearing resets the picker's tap guard and, for a reply or forward,
 * pre-fills the draft from MensagemDataViewModel once. TipoNovaMensagem, MensagemDataViewModel,
 * User and Password must be set before the page appears or a send runs.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Enumerators;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.Enumerators;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    /// <summary>
    /// ViewModel EnviarMensagemViewModel pagina EnviarMensagem
    /// </summary>
    public class EnviarMensagemViewModel : SELLEZOBaseServiceViewModel, IEnviarMensagemViewModel
    {
        #region Services
        private ISMCConnectivity _connection;
        private ISMCNavigationService _navigation;
        private IComunicacaoService _comunicacaoService;
        #endregion

        /// <summary>
        /// Passed to the recipient picker and copied into every outgoing message.
        /// </summary>
        public TipoAplicacao TipoAplicacao { get; set; }

        /// <summary>
        /// Checked in OnAppearing; any value other than NovaMensagem triggers the one-time pre-fill
        /// from MensagemDataViewModel.
        /// </summary>
        public TipoNovaMensagem TipoNovaMensagem { get; set; }

        /// <summary>
        /// Sent as the sender of the new message, unlike CodigoParticipanteRemetente, which is the
        /// sender of the message being answered.
        /// </summary>
        public int CodigoParticipante { get; set; }

        /// <summary>
        /// On Responder this code becomes the only recipient of the draft.
        /// </summary>
        public int CodigoParticipanteRemetente { get; set; }

        public int CodigoGrupo { get; set; }

        /// <summary>
        /// Used on each send to renew the token through TokenHelper.Renew.
        /// </summary>
        public string User { get; set; }
        public string Password { get; set; }
        #region Propriedades
        /// <summary>
        /// The draft being composed. The constructor creates it, and TemDestinatario,
        /// EnviarMensagem and PreencherCampos dereference it without null checks.
        /// </summary>
        private EnvioMensagemViewModel _envioMensagemViewModel;
        public EnvioMensagemViewModel EnvioMensagemViewModel
        {
            get { return _envioMensagemViewModel; }
            set
            {
                _envioMensagemViewModel = value;
                RaisedPropertyChanged(() => EnvioMensagemViewModel);
            }
        }

        /// <summary>
        /// The original message for a reply or forward. It must be non-null, with non-null
        /// NomesDestinatarios, whenever PreencherCampos runs, because String.Join and the property
        /// reads have no guards.
        /// </summary>
        private MensagemDataViewModel _mensagemDataViewModel;
        public MensagemDataViewModel MensagemDataViewModel
        {
            get { return _mensagemDataViewModel; }
            set
            {
                _mensagemDataViewModel = value;
                RaisedPropertyChanged(() => MensagemDataViewModel);
            }
        }

        private string _NomeGrupo;
        public string NomeGrupo
        {
            get { return _NomeGrupo; }
            set
            {
                _NomeGrupo = value;
                RaisedPropertyChanged(() => NomeGrupo);
            }
        }

        /// <summary>
        /// Display text for the chosen recipients, set by the picker callback or by the reply
        /// pre-fill.
        /// </summary>
        private string _ListaDestinatariosFormatada;
        public string ListaDestinatariosFormatada
        {
            get { return _ListaDestinatariosFormatada; }
            set
            {
                _ListaDestinatariosFormatada = value;
                RaisedPropertyChanged(() => ListaDestinatariosFormatada);
            }
        }


        #endregion

        public EnviarMensagemViewModel(ISMCConnectivity connection, ISMCNavigationService navigation
                                        , IComunicacaoService comunicacaoService) : base(navigation)
        {
            _navigation = navigation;
            _comunicacaoService = comunicacaoService;
            _connection = connection;
            // Starts with an empty draft so commands and bindings have an object to read before
            // anything is filled in.
            EnvioMensagemViewModel = new EnvioMensagemViewModel();
        }

        private ICommand _enviarCommand;
        public ICommand EnviarCommand
        {
            get
            {
                // The command is built on first access and cached, so every binding shares one
                // instance.
                if (_enviarCommand == null)
                    _enviarCommand = new Command(async () =>
                    {
                        // Connectivity is checked first, so an offline tap shows the network
                        // warning even when no recipient is chosen.
                        if (_connection.IsConnected)
                        {
                            if (TemDestinatario())
                            {
                                await EnviarMensagem();
                            }
                            else
                            {
                                await Message.Show(this["SELLEZOAviso"], "Selecione pelo menos um destinatário para envio.", this["SMCOK"]);
                            }
                        }
                        else
                        {
                            await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                        }
                    });
                return _enviarCommand;
            }
        }

        private ICommand _selecionarDestinatariosCommand;
        public ICommand SelecionarDestinatariosCommand
        {
            get
            {
                if (_selecionarDestinatariosCommand == null)
                {
                    _selecionarDestinatariosCommand = new Command(async () =>
                    {
                        // Only the first tap opens the picker, which stops rapid taps from pushing
                        // several modals. The counter rises only when online, so an offline tap
                        // can be retried, and OnAppearing sets it back to 0.
                        if (_contaClique == 0)
                        {
                            if (_connection.IsConnected)
                            {
                                _contaClique++;
                                // The picker receives the current recipient codes and returns its
                                // selection through PreencherDestinatarios as CallBack.
                                await _navigation.PushModalAsync<ISelecionarParticipantePage, ISelecionarParticipanteViewModel>(c =>
                                {
                                    c.CodigoParticipanteDestinatarios = EnvioMensagemViewModel.CodigoParticipanteDestinatarios;
                                    c.CodigoGrupo = CodigoGrupo;
                                    c.CallBack = PreencherDestinatarios;
                                    c.NomeGrupo = NomeGrupo;
                                    c.TipoAplicacao = TipoAplicacao;
                                });
                            }
                            else
                            {
                                await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                            }
                        }
                    });
                }
                return _selecionarDestinatariosCommand;
            }
        }

        /// <summary>
        /// A null list and an empty list both count as having no recipient.
        /// </summary>
        private bool TemDestinatario()
        {
            return EnvioMensagemViewModel.CodigoParticipanteDestinatarios != null && EnvioMensagemViewModel.CodigoParticipanteDestinatarios.Count > 0;
        }

        private bool ValidaCamposObrigatorios()
        {
            return !String.IsNullOrEmpty(EnvioMensagemViewModel.Assunto) && !String.IsNullOrEmpty(EnvioMensagemViewModel.Mensagem);
        }

        /// <summary>
        /// Makes the pre-fill run once per instance, so OnAppearing firing again after the modal
        /// picker closes does not overwrite the user's edits.
        /// </summary>
        private bool _ehCarregado = false;
        private async Task EnviarMensagem()
        {
            // Ignores a send while one is running. The finally block clears the flag on every exit
            // path, including the early return for length.
            if (IsBusy) return;

            try
            {
                IsBusy = true;

                string message = string.Empty;

                // Null subject or body becomes a placeholder text, while an empty string is sent
                // as is. EnvioEmail chooses between ComEmail and SemEmail.
                var envio = new EnvioMensagem
                {
                    Assunto = EnvioMensagemViewModel.Assunto ?? "(Sem assunto)",
                    CodigoParticipanteDestinatarios = EnvioMensagemViewModel.CodigoParticipanteDestinatarios,
                    Mensagem = EnvioMensagemViewModel.Mensagem ?? "(Mensagem Vazia)",
                    TipoEnvio = EnvioMensagemViewModel.EnvioEmail ? TipoEnvioMensagem.ComEmail : TipoEnvioMensagem.SemEmail,
                    CodigoParticipanteRemetente = CodigoParticipante,
                    TipoAplicacao = TipoAplicacao
                };

                // The limit applies after placeholder substitution. For example, a 4191-character
                // body shows the warning and returns before any service call, and 4190 characters
                // pass.
                if (envio.Mensagem.Length > 4190)
                {
                    message = "Limite de caracteres máximo atingido para mensagem (Máximo 4190 carac.).";

                    await Message.Show("Aviso", message, "OK");

                    return;
                }

                // A token is renewed on every send, so any failure here falls into the generic
                // catch.
                var mensagemEnviada = await _comunicacaoService.EnviarMensagem(TokenHelper.Renew(User, Password, "1"), envio);

                // A result above 0 pops the page and calls ActionManagerHelper.Trigger. A result
                // of 0 with EnvioEmail set pops without the trigger. A result of 0 without email,
                // or any negative result, shows an error and keeps the page open.
                if (mensagemEnviada > 0)
                {
                    message = "Mensagem enviada com sucesso.";

                    await Navigation.PopAsync(false);

                    ActionManagerHelper.Trigger();
                }
                else if (mensagemEnviada == 0 && EnvioMensagemViewModel.EnvioEmail)
                {
                    message = "Email enviado com sucesso.";

                    await Navigation.PopAsync(false);
                }
                else
                {
                    message = "Ocorreu um erro ao enviar mensagem.";
                }

                // The outcome message is shown after the pop, so on success it appears over the
                // previous page.
                await Message.Show("Aviso", message, "OK");
            }
            catch (Exception erro)
            {
                // Any exception, from token renewal, the service or navigation, is replaced by one
                // generic retry message.
                await Message.Show("Aviso", "Ocorreu um erro ao enviar mensagem. Tente novamente.", "OK");
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Invoked by the picker. It replaces the recipient list outright rather than merging it
        /// with earlier choices.
        /// </summary>
        public void PreencherDestinatarios(string listaDestinatariosFormatada, List<int> codigoParticipantes)
        {
            ListaDestinatariosFormatada = listaDestinatariosFormatada;
            EnvioMensagemViewModel.CodigoParticipanteDestinatarios = codigoParticipantes;
        }

        private void PreencherCampos(TipoNovaMensagem tipoNovaMensagem)
        {
            if (!_ehCarregado)
            {
                // Forward only prefixes the subject and leaves recipients to the user. Reply also
                // fixes the recipient to the original sender.
                if (tipoNovaMensagem == TipoNovaMensagem.Encaminhar)
                {
                    EnvioMensagemViewModel.Assunto = string.Format(StringFormatHelper.EncaminharMensagem, MensagemDataViewModel.Assunto);
                }
                if (tipoNovaMensagem == TipoNovaMensagem.Responder)
                {
                    EnvioMensagemViewModel.Assunto = string.Format(StringFormatHelper.RespostaMensagem, MensagemDataViewModel.Assunto);
                    EnvioMensagemViewModel.CodigoParticipanteDestinatarios = new List<int>() { CodigoParticipanteRemetente };
                    ListaDestinatariosFormatada = MensagemDataViewModel.NomeRemetente;
                }

                // Both reply and forward quote the original message: the header template receives
                // sender name, send date, comma-joined recipient names, subject and body, in that
                // argument order.
                EnvioMensagemViewModel.Mensagem = string.Format(StringFormatHelper.CabecalhoMensagem,
                                                                                     MensagemDataViewModel.NomeRemetente,
                                                                                     MensagemDataViewModel.DataEnvio.ToString(),
                                                                                     String.Join(",", MensagemDataViewModel.NomesDestinatarios),
                                                                                     MensagemDataViewModel.Assunto,
                                                                                     MensagemDataViewModel.Mensagem);
                _ehCarregado = true;
            }
        }

        /// <summary>
        /// Tap counter for SelecionarDestinatariosCommand; 0 means the picker may open.
        /// </summary>
        private int _contaClique = 0;

        public override void OnAppearing()
        {
            base.OnAppearing();

            // Resetting here lets the picker open again once its modal closes and this page
            // reappears.
            _contaClique = 0;

            if (TipoNovaMensagem != TipoNovaMensagem.NovaMensagem)
            {
                PreencherCampos(TipoNovaMensagem);
            }

        }
    }
}
