/*
 * Lists a group's participants in a modal so the user can pick message recipients, then hands the
 * choice back through CallBack. Each OnAppearing clears BackupItems and queues a fetch on the main
 * thread. If the device is connected, participants are loaded with credentials chosen by
 * TipoAplicacao, stored in both Items and BackupItems, and preselected from
 * CodigoParticipanteDestinatarios. Typing into SearchCriteria replaces Items with a filtered view
 * over BackupItems, while selection flags live on the shared ParticipanteViewModel objects, so a
 * selection survives filtering. Confirmation reads BackupItems, so it includes selected
 * participants hidden by the current filter.
 */
using SELLEZO.ValsaZo.Aluno.Application.Factory;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.Framework.Security.Portable;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class SelecionarParticipanteViewModel : SELLEZOBaseListViewModel<ParticipanteViewModel>, ISelecionarParticipanteViewModel
    {
        #region Variaveis

        private ISMCConnectivity _connection;

        private IComunicacaoService _comunicacaoService;
        private ICommand _cancelarCommand;
        private ICommand _selecionarTudoCommand;
        private ICommand _confirmarSelecaoCommand;
        private ICommand _pesquisarCommand;

        #endregion

        #region "Propriedades"

        private ISMCNavigationService _navigation;
        public TipoAplicacao TipoAplicacao { get; set; }
        /// <summary>
        /// Codes of recipients already chosen; read after each load to preselect rows, and
        /// overwritten with the confirmed selection.
        /// </summary>
        public List<int> CodigoParticipanteDestinatarios { get; set; }

        //backup dos items para fazer parte do comportamento da busca
        public ObservableCollection<ParticipanteViewModel> BackupItems { get; private set; }

        public override ParticipanteViewModel SelectedItem
        {
            get { return base.SelectedItem; }
            set
            {
                base.SelectedItem = value;
                // Choosing a row flips its EhSelecionado flag, so a tap selects or deselects that
                // participant.
                if (base.SelectedItem != null)
                    SelectedItem.EhSelecionado = !base.SelectedItem.EhSelecionado;
            }
        }

        private int _codigoGrupo;
        /// <summary>
        /// Raises no change notification; it must hold the group code before OnAppearing runs the
        /// fetch.
        /// </summary>
        public int CodigoGrupo
        {
            get
            {
                return _codigoGrupo;
            }

            set
            {
                _codigoGrupo = value;
            }
        }

        private string _nomeGrupo;
        public string NomeGrupo
        {
            get
            {
                return _nomeGrupo;
            }

            set
            {
                _nomeGrupo = value;
                RaisedPropertyChanged(() => NomeGrupo);
            }
        }

        private bool _isEnableToSearch;
        public bool IsEnableToSearch
        {
            get
            {
                return _isEnableToSearch;
            }

            set
            {
                _isEnableToSearch = value;
                RaisedPropertyChanged(() => IsEnableToSearch);
            }
        }

        private string _searchCriteria;
        public string SearchCriteria
        {
            get
            {
                return _searchCriteria;
            }

            set
            {
                _searchCriteria = value;
                RaisedPropertyChanged(() => SearchCriteria);
                // Filtering runs on every change of the text and does nothing until a load has
                // filled BackupItems.
                SearchBehavior(_searchCriteria);
            }
        }

        /// <summary>
        /// Invoked by ConfirmarSelecaoCommand with the formatted names and the selected participant
        /// codes; it must be assigned before the user confirms.
        /// </summary>
        public Action<string, List<int>> CallBack { get; set; }
        #endregion

        #region "Construtor"

        public SelecionarParticipanteViewModel(ISMCNavigationService navigation, IComunicacaoService comunicacaoService, ISMCConnectivity connection) : base(navigation)
        {
            _connection = connection;
            _comunicacaoService = comunicacaoService;
            _navigation = navigation;
        }

        #endregion

        #region "Override"
        public override async void OnAppearing()
        {
            base.OnAppearing();
            // Clearing the backup makes search do nothing, and makes confirmation show its
            // warning, until the reload fills the list again.
            BackupItems = null;

            await ExecutarServico();
        }
        #endregion

        #region "Método"
        private async Task ExecutarServico()
        {
            // Queued to the UI thread and not awaited, so ExecutarServico completes before the
            // participants arrive.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (_connection.IsConnected)
                    await BuscarInformacoesDaPagina();
                else
                {
                    await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);
                }
            });

            await Task.FromResult(true);
        }

        private async Task BuscarInformacoesDaPagina()
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                IEnumerable<Participante> participantesGrupo = null;
                // Student credentials are used as stored, while professor credentials are first
                // decrypted with SMCPCLCryto.DecryptForURL; any other TipoAplicacao leaves
                // participantesGrupo null and loads nothing.
                if (TipoAplicacao == TipoAplicacao.Aluno)
                    participantesGrupo = await _comunicacaoService.BuscarParticipantesGrupoSemFoto(TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, "1"), new BuscarParticipantesGrupoParametroDTO(CodigoGrupo, TipoAplicacao));
                else if (TipoAplicacao == TipoAplicacao.Professor)
                    participantesGrupo = await _comunicacaoService.BuscarParticipantesGrupoSemFoto(TokenHelper.Renew(SMCPCLCryto.DecryptForURL(ApplicationPropertiesProfessor.UserName), SMCPCLCryto.DecryptForURL(ApplicationPropertiesProfessor.Password), "1"), new BuscarParticipantesGrupoParametroDTO(CodigoGrupo, TipoAplicacao));

                if (participantesGrupo != null && participantesGrupo.Any())
                {
                    var participantesGrupoCollection = new ObservableCollection<ParticipanteViewModel>(ParticipanteViewModelFactory.ToViewModelCollection(participantesGrupo));
                    Items = participantesGrupoCollection;
                    // Items and BackupItems start as the same collection instance; a later search
                    // gives Items a new collection, but both still hold the same participant
                    // objects.
                    BackupItems = participantesGrupoCollection;
                    await SelecionarDestinatarios();
                }
            }
            catch (Exception)
            {
                await Message.Show("Aviso", "Algum erro ocorreu na busca de participantes. Tente novamente.", "OK");
                // On failure the modal is closed after the warning, since there is no list to
                // choose from.
                await Navigation.PopModalAsync(false);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void SearchBehavior(string criteria)
        {
            if (BackupItems == null)
                return;

            // Case-insensitive substring match on NomeParticipante via ToLower; an empty criterion
            // matches everyone and restores the full list. For example, "AN" keeps any name
            // containing "an" in any case.
            var resultado = BackupItems.Where(participanteViewModel => participanteViewModel.NomeParticipante.ToLower().Contains(criteria.ToLower()));
            Items = new ObservableCollection<ParticipanteViewModel>(resultado);
        }

        private async Task SelecionarDestinatarios()
        {
            // Caso destinatários já tenham sido selecionados, para caso no edição dos destinatarios com a tela aberta ouve-se um "reload"
            if (Items != null && Items.Any() && CodigoParticipanteDestinatarios != null && CodigoParticipanteDestinatarios.Any())
            {
                foreach (var item in Items)
                {
                    // Items whose code is not in the list keep their current flag, so nothing is
                    // deselected here.
                    if (CodigoParticipanteDestinatarios.Contains(item.CodigoParticipante))
                        item.EhSelecionado = true;
                }

                await Task.FromResult(0);
            }
        }

        private string FormataDestinatarios()
        {
            // Builds the display text from every selected participant in the full list, in list
            // order, using StringFormatHelper.
            return StringFormatHelper.FormatarListaDestinatarios(BackupItems.Where(c => c.EhSelecionado).Select(c => c.NomeParticipante).ToList());
        }

        #endregion

        #region "Commands"
        public ICommand CancelarCommand
        {
            get
            {
                return _cancelarCommand ?? (_cancelarCommand = new Command(async () =>
                         {
                             await _navigation.PopModalAsync(false);
                         }));
            }
        }

        public ICommand PesquisarCommand
        {
            get
            {
                return _pesquisarCommand ?? (_pesquisarCommand = new Command(() =>
                         {
                             // Only toggles the flag the page uses to show or hide the search
                             // field; it does not change the filter.
                             IsEnableToSearch = !IsEnableToSearch;
                         }));
            }
        }

        public ICommand SelecionarTudo
        {
            get
            {
                return _selecionarTudoCommand ?? (_selecionarTudoCommand = new Command(() =>
                       {
                           // Acts on the visible Items only: when every visible row is selected,
                           // all are cleared, otherwise all are selected. Participants hidden by a
                           // search keep their flags, and an empty list makes both counts 0, so
                           // the clear branch runs with nothing to change.
                           if (Items.Count(r => r.EhSelecionado) == Items.Count())
                           {
                               foreach (var item in Items)
                               {
                                   item.EhSelecionado = false;
                               }
                           }
                           else
                           {
                               foreach (var item in Items)
                               {
                                   item.EhSelecionado = true;
                               }
                           }
                       }));
            }
        }

        public ICommand ConfirmarSelecaoCommand
        {
            get
            {
                return _confirmarSelecaoCommand ?? (_confirmarSelecaoCommand = new Command(() =>
                         {
                             // At least one participant selected in the full list is required;
                             // otherwise a warning is shown and the modal stays open.
                             if (BackupItems != null && BackupItems.Any(r => r.EhSelecionado))
                             {
                                 string destinatarios = FormataDestinatarios();
                                 // Replaces the incoming codes with the new selection, so the
                                 // codes passed to CallBack match the names in destinatarios.
                                 CodigoParticipanteDestinatarios = BackupItems.Where(c => c.EhSelecionado).Select(c => c.CodigoParticipante).ToList();

                                 CallBack(destinatarios, CodigoParticipanteDestinatarios);

                                 // The modal closes only after CallBack has run, and the pop is
                                 // not awaited.
                                 _navigation.PopModalAsync(false);
                             }
                             else
                                 Message.Show("Aviso", "Selecione pelo menos um destinatário.", "OK");
                         }));
            }
        }
        #endregion


    }
}
