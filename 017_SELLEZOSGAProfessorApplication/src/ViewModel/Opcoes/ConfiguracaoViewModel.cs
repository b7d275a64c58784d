/*
 * Backs the settings screen. It shows a list of two options, keep connected (Id 1) and
 * notifications (Id 2), each with a check icon for its stored flag, along with the professor's
 * data and photo. It also offers a command that opens the Wi-Fi address from the app configuration
 * and one that pushes the device detail page. The options are built once in the constructor,
 * BeforeBinding copies the stored flags into the bound properties, and OnAppearing loads the
 * professor. The flags live in ApplicationPropertiesProfessor, which the properties and
 * ExecutaOpcao read and write directly.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.SGAProfessor.Application.Factory;
using SELLEZO.SGAProfessor.Application.Helpers;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.Services.Interfaces;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Services.Interface;
using Xamarin.Forms;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.TypeEnum;

namespace SELLEZO.SGAProfessor.Application.ViewModel.Opcoes
{
    public class ConfiguracaoViewModel : SELLEZOBaseListViewModel<ItemOpcaoViewModel>, IConfiguracaoViewModel
    {
        public ConfiguracaoViewModel(ISMCNavigationService navigation, IProfessorAppService appService, IProfessorAcademicoService turmaService, ISMCConnectivity connectivity)
            : base(navigation)
        {
            _appService = appService;

            _turmaService = turmaService;

            _connectivity = connectivity;

            CreateOptions();
        }

        #region [ Field ]

        private readonly IProfessorAcademicoService _turmaService;

        private readonly IProfessorAppService _appService;

        private ProfessorViewModel _professor;

        private ImageSource _imagemProfessor;

        private bool _permanecerConectado;

        private bool _notificacaoProfessor;

        private ISMCConnectivity _connectivity;

        #endregion

        #region [ Getter & Setter ]

        public ProfessorViewModel Professor
        {
            get
            {
                return _professor;
            }
            set
            {
                _professor = value;

                RaisedPropertyChanged(() => Professor);
            }
        }

        /// <summary>
        /// Writes through to the stored KeepConnected flag on every set, including the copy made in
        /// BeforeBinding.
        /// </summary>
        public Boolean PermanecerConectado
        {
            get
            {
                return _permanecerConectado;
            }

            set
            {
                _permanecerConectado = value;

                ApplicationPropertiesProfessor.KeepConnected = _permanecerConectado;

                RaisedPropertyChanged(() => PermanecerConectado);
            }
        }

        /// <summary>
        /// Notifies and, when online, starts the notification update. The returned task is not
        /// awaited, so the setter returns before the update finishes. The stored
        /// ReceberNotificacoesProfessor flag is not written here.
        /// </summary>
        public Boolean NotificacaoProfessor
        {
            get
            {
                return _notificacaoProfessor;
            }

            set
            {
                _notificacaoProfessor = value;

                RaisedPropertyChanged(() => NotificacaoProfessor);

                if (_connectivity.IsConnected)
                {
                    NotificationHelper.AtualizaNotificacoes(_notificacaoProfessor).ConfigureAwait(false);
                }
                    
            }
        }

        public ImageSource ImagemProfessor
        {
            get
            {
                return _imagemProfessor;
            }
            set
            {
                _imagemProfessor = value;

                RaisedPropertyChanged(() => ImagemProfessor);
            }
        }

        /// <summary>
        /// Computed from the stored flag on each read; the option list takes its value once, when
        /// CreateOptions runs.
        /// </summary>
        public ImageSource KeepConnectedImage
        {
            get
            {
                if (!ApplicationPropertiesProfessor.KeepConnected)
                {
                    return ImageSource.FromFile("ico_check_off.png");
                }
                return ImageSource.FromFile("ico_check_on.png");
            }
        }

        public ImageSource AllowToNotificateImage
        {
            get
            {
                if (!SELLEZO.SGAProfessor.Core.Helpers.ApplicationPropertiesProfessor.ReceberNotificacoesProfessor)
                {
                    return ImageSource.FromFile("ico_check_off.png");
                }

                return ImageSource.FromFile("ico_check_on.png");

            }
        }
        #endregion

        #region [ Construtor ]

        /// <summary>
        /// Ids 1 and 2 are the keys ExecutaOpcao switches on, so they must stay in step with it.
        /// </summary>
        private void CreateOptions()
        {
            Items = ObservableCollectionFactory.Create(new List<ItemOpcaoViewModel>() {
                         ItemOpcaoFactory.Create(1, this["SELLEZOPermanecerConectado"], KeepConnectedImage),

                        ItemOpcaoFactory.Create(2, this["SELLEZONotificacao"], AllowToNotificateImage)
                       });
        }
        #endregion

        /// <summary>
        /// Setting NotificacaoProfessor here runs its setter, so each binding starts a notification
        /// update when the device is online.
        /// </summary>
        public override void BeforeBinding()
        {
            base.BeforeBinding();

            PermanecerConectado = ApplicationPropertiesProfessor.KeepConnected;

            NotificacaoProfessor = ApplicationPropertiesProfessor.ReceberNotificacoesProfessor;
        }

        public override async void OnAppearing()
        {
            base.OnAppearing();

            //Recupera as informações do professor
            await CarregaInformacoesProfessor();
        }




        private System.Windows.Input.ICommand _urlWiFiCommand;

        private System.Windows.Input.ICommand _detalhesDispositivoCommand;

        public ValsaZo.Aluno.Application.PropertiesApp.Model.ItemConfiguracao ItemConfiguracaoWiFI
        {
            get
            {
                return ConfiguracaoAppProperties.RecuperarItemConfiguracao(TypeConfiguracao.WiFi);
            }
        }

        public System.Windows.Input.ICommand UrlWiFiCommand
        {
            get
            {
                // Commands are created on first read and cached, so the view binds to the same
                // instance each time.
                return _urlWiFiCommand ?? (_urlWiFiCommand = new Command(() => {
                    OpenUrlWiFi();
                }));
            }
        }

        public System.Windows.Input.ICommand DetalhesDispositivoCommand
        {
            get
            {
                return _detalhesDispositivoCommand ?? (_detalhesDispositivoCommand = new Command(async () => {
                    await DetalhesDoDispositivo();
                }));
            }
        }

        public async Task DetalhesDoDispositivo()
        {
            // Pushes the device detail page with no navigation parameter.
            await Navigation.PushAsync<IDeviceDetailPage, IDeviceDetailViewModel>(null);
        }

        public void OpenUrlWiFi()
        {
            // Reads the Wi-Fi configuration item again on each call rather than going through
            // ItemConfiguracaoWiFI.
            Device.OpenUri(new Uri(ConfiguracaoAppProperties.RecuperarItemConfiguracao(ValsaZo.Aluno.Application.PropertiesApp.TypeEnum.TypeConfiguracao.WiFi).Url));
        }


        private async Task CarregaInformacoesProfessor()
        {
            try
            {
                // The professor is fetched only when none is loaded yet, so later appearances
                // reuse it; a null result skips the photo.
                Professor = Professor ?? await _appService.RecuperaProfessor<ProfessorViewModel>(ApplicationPropertiesProfessor.CodigoProfessor);

                if (Professor != null)
                {
                    if (_connectivity.IsConnected)
                    {
                        // The photo is requested only when online, so offline the previous or
                        // empty image stays.
                        byte[] imagem = await _turmaService.RecuperaImagem(string.Empty, new PessoaParametroDTO() { CodigoPessoa = Professor.CodigoPessoa.ToString() });
                        // The stream factory opens a new MemoryStream over the same byte array
                        // each time the image source is read.
                        ImagemProfessor = ImageSource.FromStream(() => new System.IO.MemoryStream(imagem));
                    }
                }
            }
            catch (Exception err)
            {
                await Message.Show("Erro", err.Message, "OK");
            }
        }

        /// <summary>
        /// Toggles the stored flag for the selected option and swaps its icon to match: Id 1 flips
        /// KeepConnected, Id 2 flips ReceberNotificacoesProfessor, and any other Id returns the
        /// item unchanged. If anything throws, an empty item is returned instead of the selected
        /// one.
        /// </summary>
        private ItemOpcaoViewModel ExecutaOpcao(ItemOpcaoViewModel itemSelecionado)
        {
            try
            {

                switch (itemSelecionado.Id)
                {
                    case 1:
                        ApplicationPropertiesProfessor.KeepConnected = !ApplicationPropertiesProfessor.KeepConnected;
                        itemSelecionado.Icone = ApplicationPropertiesProfessor.KeepConnected ? ImageSource.FromFile("ico_check_on.png") : ImageSource.FromFile("ico_check_off.png");
                        break;
                    case 2:
                        ApplicationPropertiesProfessor.ReceberNotificacoesProfessor = !ApplicationPropertiesProfessor.ReceberNotificacoesProfessor;
                        itemSelecionado.Icone = ApplicationPropertiesProfessor.ReceberNotificacoesProfessor ? ImageSource.FromFile("ico_check_on.png") : ImageSource.FromFile("ico_check_off.png");
                        break;

                }

                return itemSelecionado;
            }
            catch (Exception)
            {
                return new ItemOpcaoViewModel();
            }
        }
    }
}
