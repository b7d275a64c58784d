/*
 * Builds and runs the options menu of the professor app. Each time the page appears, a fixed list
 * of entries is built, and entries whose remote configuration is missing or hidden are removed.
 * Kept entries take their label from that configuration. Choosing an entry through SelectedItem
 * starts ExecutaOpcao, which either pushes a page or opens an external address. A shared
 * _ehSelecionado flag blocks a second choice while one is still running. Logout needs a
 * connection; it clears the stored professor identity and then broadcasts a message so the
 * institutional screen can be shown.
 */
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Application.Factory;
using SELLEZO.SGAProfessor.Application.Helpers;
using SELLEZO.SGAProfessor.Services.DTO;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Services.IoC;
using SELLEZO.SGAProfessor.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using SELLEZO.ValsaZo.Aluno.Services.Interface.Graduacao;
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.TypeEnum;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Opcoes
{
    /// <summary>
    /// List view model whose Items are the menu entries; each entry's numeric Id is the key that
    /// both ValidarNovaFeature and ExecutaOpcao switch on.
    /// </summary>
    public class OpcoesViewModel : SELLEZOBaseListViewModel<ItemOpcaoViewModel>, IOpcoesViewModel
    {
        /// <summary>
        /// Backing value for SelectedItem; after a choice is dispatched it is reset to null so the
        /// list shows no lasting selection.
        /// </summary>
        private ItemOpcaoViewModel _opcaoSelecionada;
        private ISMCConnectivity _connection;
        /// <summary>
        /// True while ExecutaOpcao is handling a choice; while it is set, SelectedItem stores new
        /// values but does not dispatch them.
        /// </summary>
        private bool _ehSelecionado;
        private IUrlAplicativoService _urlAplicativoService;

        // Serviços
        public IProfessorService ProfessorService
        {
            get
            {
                // Each access asks the container to create an instance, so callers should not
                // assume two reads return the same object.
                return SELLEZOIocContainer.Current.Create<IProfessorService>();
            }
        }

        public ISMCGoogleAnalytics Analytics => ServicesModule.Container.Resolve<ISMCGoogleAnalytics>();

        // Repositorios
        public IProfessorRepository ProfessorRepository
        {
            get
            {
                return SELLEZOIocContainer.Current.Create<IProfessorRepository>();
            }
        }

        /// <summary>
        /// Selecting a row is the trigger for running its action; there is no separate command for
        /// it.
        /// </summary>
        public override ItemOpcaoViewModel SelectedItem
        {
            get => _opcaoSelecionada;
            set
            {
                _opcaoSelecionada = value;
                if (_opcaoSelecionada != null && !_ehSelecionado)
                {
                    var opcao = _opcaoSelecionada;
                    // The task is started and not awaited, so the setter returns at once and the
                    // selection is cleared before the navigation or dialog finishes; errors are
                    // handled inside ExecutaOpcao.
                    ExecutaOpcao(opcao).ConfigureAwait(false);
                    _opcaoSelecionada = null;
                }

                // Raised in both branches, so the bound list sees either the cleared null or the
                // value stored while another option was running.
                RaisedPropertyChanged(() => SelectedItem);
            }
        }

        private ICommand _institucionalCommand;
        public ICommand InstitucionalCommand
        {
            get
            {
                // Created on first read and then reused, so every binding shares one command
                // instance.
                return _institucionalCommand = _institucionalCommand ?? new Command(() =>
                {
                    // Sends with this view model as the sender and the resource key as the message
                    // name; subscribers must listen for that key.
                    MessagingCenter.Instance.Send<object>(this, ApplicationMessages.SELLEZOInstitucionalAplicacaoCentroMensagem);
                });
            }
        }

        public OpcoesViewModel(Framework.Mobile.UI.Navigation.Interfaces.ISMCNavigationService navigation, ISMCConnectivity connection, IUrlAplicativoService urlAplicativoService)
            : base(navigation)
        {
            // Kept for Logout and ExibirQuestionarioCPA, which both check IsConnected before doing
            // network work.
            _connection = connection;
            _urlAplicativoService = urlAplicativoService;
        }

        #region [ Sobrecarga de métodos ]

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so changed remote configuration shows up the next time the
            // page is displayed.
            CreateOptions();
        }

        #endregion

        #region [ Métodos Privados ]

        private void CreateOptions()
        {
            // List order is display order; the Ids are not sequential and must match the cases in
            // ExecutaOpcao. Ids 1, 2, 4, 5, 6, 9 and 10 are never filtered, and their labels stay
            // as written here.
            List<ItemOpcaoViewModel> items = new List<ItemOpcaoViewModel>
            {
                ItemOpcaoFactory.Create(1, this["SELLEZOConfiguracao"], ImageSource.FromFile("ico_config.png")),
                ItemOpcaoFactory.Create(2, this["SELLEZOFolhaProfessor"], ImageSource.FromFile("ico_folha_professor.png")),
                ItemOpcaoFactory.Create(5, this["SELLEZOManualProfessor"], ImageSource.FromFile("IconMaisExt.png")),
                ItemOpcaoFactory.Create(6, this["SELLEZODiarioDeAcompanhamento"], ImageSource.FromFile("IconMaisBook.png")),
                ItemOpcaoFactory.Create(7, "Espelho de Ponto", ImageSource.FromFile("icon_ponto.png")),
                ItemOpcaoFactory.Create(21, string.Format("Calendário Acadêmico {0}", DateTime.Today.Year), ImageSource.FromFile("ico_app_calendario.png")),
                ItemOpcaoFactory.Create(10, "Carteirinha Virtual", ImageSource.FromFile("IconCarteiraEstudante.png")),
                ItemOpcaoFactory.Create(12, "Credenciais de Acesso", ImageSource.FromFile("icon_acesso.png")),
                ItemOpcaoFactory.Create(13, "Suporte Técnico", ImageSource.FromFile("icon_helpcenter.png")),
                ItemOpcaoFactory.Create(8, "Fale Conosco", ImageSource.FromFile("icon_fones.png")),
                ItemOpcaoFactory.Create(14, "Aplicativo COVID-19", ImageSource.FromFile("ico_app_covid.png")),
                ItemOpcaoFactory.Create(15, "Questionários", ImageSource.FromFile("ico_app_form.png")),
                ItemOpcaoFactory.Create(9, "Ouvidoria", ImageSource.FromFile("icon_ouvidoria.png")),
                ItemOpcaoFactory.Create(11, "Rede Wi-FI", ImageSource.FromFile("icon_wifi.png")),
                ItemOpcaoFactory.Create(4, "Sair e Desconectar", ImageSource.FromFile("ico_sair.png"))
            };
            // The filtered list is wrapped into an observable collection, and the whole Items
            // collection is replaced rather than updated in place.
            Items = ObservableCollectionFactory.Create(ValidarNovaFeature(items));
        }

        /// <summary>
        /// For each optional entry, a configuration item that exists and has IsVisible set keeps
        /// the entry and swaps its label for the configured TextoLabel. A missing or hidden item
        /// removes the entry. For example, when MenuCalendarioAcademico is visible, the label built
        /// with the current year for Id 21 is replaced entirely by the configured text.
        /// </summary>
        private List<ItemOpcaoViewModel> ValidarNovaFeature(List<ItemOpcaoViewModel> items)
        {
            if (ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuEspelhoPonto) != null && ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuEspelhoPonto).IsVisible)
                items.FirstOrDefault(p => p.Id == 7).Descricao = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuEspelhoPonto).TextoLabel;
            else
                items.Remove(items.FirstOrDefault(p => p.Id == 7));

            if (ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuCredenciaisAcesso) != null && ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuCredenciaisAcesso).IsVisible)
                items.FirstOrDefault(p => p.Id == 12).Descricao = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuCredenciaisAcesso).TextoLabel;
            else
                items.Remove(items.FirstOrDefault(p => p.Id == 12));

            if (ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuSuporteTecnico) != null && ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuSuporteTecnico).IsVisible)
                items.FirstOrDefault(p => p.Id == 13).Descricao = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuSuporteTecnico).TextoLabel;
            else
                items.Remove(items.FirstOrDefault(p => p.Id == 13));

            if (ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuSAC) != null && ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuSAC).IsVisible)
                items.FirstOrDefault(p => p.Id == 8).Descricao = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuSAC).TextoLabel;
            else
                items.Remove(items.FirstOrDefault(p => p.Id == 8));

            // This entry needs a local feature toggle as well as the configuration: if
            // ExibirMenuCovid is false, entry 14 is removed even when its configuration is
            // visible. Entry 15 follows the same rule with ExibirQuestionarios.
            if (ToggleFeatureHelper.ExibirMenuCovid && ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuCovid19) != null && ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuCovid19).IsVisible)
                items.FirstOrDefault(p => p.Id == 14).Descricao = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuCovid19).TextoLabel;
            else
                items.Remove(items.FirstOrDefault(p => p.Id == 14));

            if (ToggleFeatureHelper.ExibirQuestionarios && ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuQuestionario) != null && ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuQuestionario).IsVisible)
                items.FirstOrDefault(p => p.Id == 15).Descricao = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuQuestionario).TextoLabel;
            else
                items.Remove(items.FirstOrDefault(p => p.Id == 15));

            if (ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuWifi) != null && ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuWifi).IsVisible)
                items.FirstOrDefault(p => p.Id == 11).Descricao = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuWifi).TextoLabel;
            else
                items.Remove(items.FirstOrDefault(p => p.Id == 11));

            if (ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuCalendarioAcademico) != null && ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuCalendarioAcademico).IsVisible)
                items.FirstOrDefault(p => p.Id == 21).Descricao = ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuCalendarioAcademico).TextoLabel;
            else
                items.Remove(items.FirstOrDefault(p => p.Id == 21));

            // The same list instance is changed in place and returned.
            return items;
        }

        /// <summary>
        /// Each case maps an entry Id to an action. Unknown Ids fall through the switch and do
        /// nothing except set and clear the busy flag.
        /// </summary>
        private async Task ExecutaOpcao(ItemOpcaoViewModel itemSelecionado)
        {
            try
            {
                // The flag is set before the switch; SelectedItem checks it, so later taps are
                // ignored until it is cleared.
                await Task.Run(() => _ehSelecionado = true);
                switch (itemSelecionado.Id)
                {
                    case 1:
                        await Navigation.PushAsync<Interface.Page.IConfiguracaoPage, IConfiguracaoViewModel>();
                        break;
                    case 2:
                        await Navigation.PushAsync<Interface.Page.IFolhaDoProfessorPage, IFolhaDoProfessorViewModel>();
                        break;
                    case 4:
                        await SairAplicacao();
                        break;
                    case 5:
                        // Opens a fixed help document address in the device browser rather than
                        // navigating inside the app.
                        Device.OpenUri(new Uri("http://webdav.sistemas.example:8080/webdav/sistemas/sga/HELP/help_registro_frequencia.pdf"));
                        break;
                    case 6:
                        await Navigation.PushAsync<Interface.Page.ITurmaDiarioDeAcompanhamentoPage, ITurmaDiarioDeAcompanhamentoViewModel>();
                        break;
                    case 7:
                        await Navigation.PushAsync<Interface.Page.IEspelhoDePontoListPage, IEspelhoDePontoListViewModel>();
                        break;
                    case 8:
                        // External entries read their address from the same configuration item
                        // that controlled visibility, looked up again at tap time.
                        Device.OpenUri(new Uri(ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuSAC).Url));
                        break;
                    case 9:
                        Device.OpenUri(new Uri(ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuOuvidoria).Url));
                        break;
                    case 10:
                        await this.Navigation.PushAsync<Interface.Page.ICarteirinhaProfessorPage, ICarteirinhaProfessorViewModel>();
                        break;
                    case 11:
                        Device.OpenUri(new Uri(ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuWifi).Url));
                        break;
                    case 12:
                        await this.Navigation.PushAsync<SELLEZO.ValsaZo.Aluno.Application.Interface.Page.ICredencialDeAcessoPage, SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel.ICredencialDeAcessoViewModel>();
                        break;
                    case 13:
                        await this.Navigation.PushAsync<SELLEZO.ValsaZo.Aluno.Application.Interface.Page.ISuporteTecnicoPage, SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel.ISuporteTecnicoViewModel>();
                        break;
                    case 14:
                        await ExibirAppCovid();
                        break;
                    case 15:
                        await ExibirQuestionarioCPA();
                        break;
                    case 21:
                        Device.OpenUri(new Uri(ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.MenuCalendarioAcademico).Url));
                        break;
                }

                // Cleared only after the awaited action completes, so a push or a confirmation
                // dialog keeps further choices blocked until it returns.
                await Task.Run(() => _ehSelecionado = false);
            }
            catch (Exception)
            {
                // The flag is cleared first so that a failed action does not leave the menu
                // locked, and then a generic error dialog is shown.
                await Task.Run(() => _ehSelecionado = false);
                await Message.Show(this["SELLEZOAviso"], this["SELLEZOOpcaoesErro"], this["SMCOK"]);
            }
        }

        #endregion

        #region [ Tarefas ]

        public async Task SairAplicacao()
        {

            // Message.Show with two buttons returns true for the first one, "Sim"; only that
            // answer continues to Logout.
            var result = await Message.Show(this["SELLEZOAviso"], "Deseja sair e desconectar?", "Sim", "Não");

            if (result)
            {
                 await Logout();               
            }
           
        }

        /// <summary>
        /// Logout only happens when the device is online; offline, nothing is cleared and the user
        /// is told why.
        /// </summary>
        public async Task Logout()
        {
            if (_connection.IsConnected)
            {
                // Notifications are updated with false before the stored credentials are wiped.
                await NotificationHelper.AtualizaNotificacoes(false);

                ExecutarLogoutUsuario();

                // Broadcast after the local data is cleared, so whatever handles
                // "SetInstitucionalAplicacao" sees a logged-out state.
                MessagingCenter.Send<Object>(this, "SetInstitucionalAplicacao");
            }
            else
            {
                await Message.Show(this["SELLEZOAviso"], "A troca de usuário é permitida somente com dispositivo conectado a internet.", this["SMCOK"]);
            }
        }

        private async Task ExibirAppCovid()
        {
            // Builds the questionnaire request from the stored person code converted to an
            // integer, a zero second argument, mobile origin and the logged-in application type.
            // It then passes the stored token to the helper that finds pending questionnaires and
            // shows them.
            await QuestionarioHelper.BuscarPendentesEExibir(new SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Questionarios.UsuarioQuestionarioDTO(System.Convert.ToInt32(SELLEZO.SGAProfessor.Core.Helpers.ApplicationPropertiesProfessor.CodigoPessoa), 0, OrigemEnum.Mobile, SELLEZO.SGAProfessor.Core.Helpers.TipoAplicacaoHelper.AplicacaoLogada), ApplicationPropertiesProfessor.Token);
        }

        private async Task ExibirQuestionarioCPA()
        {

              try
              {
                  // Offline, the method returns silently with no message, unlike Logout.
                  if (_connection.IsConnected)
                  {

                      // CodigoPessoa is parsed with int.Parse; a failure there is caught below and
                      // reported to analytics instead of being shown to the user.
                      var amostra = await VerificarSePessoaEhAmostra(ApplicationPropertiesProfessor.Token, int.Parse(ApplicationPropertiesProfessor.CodigoPessoa));

                      // The CPA page opens only when the person is confirmed as part of the sample
                      // and a non-empty sample address came back; every other outcome does nothing
                      // visible.
                      if (amostra != null && amostra.IsAmostra)
                      {
                          var urlAmostra = amostra.UrlAmostra;

                          if (!string.IsNullOrEmpty(urlAmostra))
                          {
                              // Pushed modally on the application's main page navigation rather
                              // than through the view model's Navigation service. It is opened
                              // with the sample address, the professor application type and mobile
                              // origin.
                              await Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(new SELLEZO.ValsaZo.Aluno.Application.Page.Graduacao.CPA.CPAPage(urlAmostra, SELLEZO.SGAProfessor.Core.Enumerators.TipoAplicacao.Professor, SELLEZO.SGAProfessor.Core.Enumerators.OrigemEnum.Mobile));
                          }

                      }
                  }
              }
              catch (Exception ex)
              {
                  // The exception message is sent to analytics with a fixed prefix; the user sees
                  // no error.
                  Analytics.TrackApplicationException("VerificarAmostra:" + ex.Message);

              }
        }

        /// <summary>
        /// Any exception from the service becomes a null result, so the caller treats a failed
        /// check the same as "not in the sample".
        /// </summary>
        private async Task<AmostraDTO> VerificarSePessoaEhAmostra(string token, int codigoPessoa)
        {
            try
            {
                return await ProfessorService.VerificarSePessoaEhAmostra(token, codigoPessoa);
            }
            catch
            {
                return await Task.FromResult<AmostraDTO>(null);
            }
        }

        /// <summary>
        /// Executas as atividades de logout do usuário (limpar informações, etc.)
        /// </summary>
        private void ExecutarLogoutUsuario()
        {
            
                // Stored identity strings are reset to empty rather than null, and the
                // KeepConnected and DadosMestreFinalizado flags are reset to false.
                ApplicationPropertiesProfessor.UserName = string.Empty;
                ApplicationPropertiesProfessor.Password = string.Empty;
                ApplicationPropertiesProfessor.CodigoPessoa = string.Empty;
                ApplicationPropertiesProfessor.CodigoProfessor = string.Empty;
                ApplicationPropertiesProfessor.NumeroMatricula = string.Empty;
                ApplicationPropertiesProfessor.KeepConnected = false;
                ApplicationPropertiesProfessor.DadosMestreFinalizado = false; 
        }

        #endregion

    }
}
