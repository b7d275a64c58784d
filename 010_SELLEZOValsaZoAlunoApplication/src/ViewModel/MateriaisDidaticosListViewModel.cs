/*
 * Shows one level of a class's teaching-material tree and moves down into folders. Each level is a
 * separate page and view model, so each instance remembers its own class code, material code and
 * breadcrumb. A material code of 0 means the class's root level. OnAppearing loads the level once,
 * for graduation courses only, after a storage-permission check. Selecting a folder pushes a new
 * instance for that folder. Every load is guarded by IsBusy, and an invalid-user error clears the
 * stored credentials and replaces the app's main page with the login page.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI;
using SELLEZO.Framework.Mobile.UI.Enumerators;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Aluno.Application.Enumerators;
using SELLEZO.ValsaZo.Aluno.Application.Factory;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.PushNotification;
using SELLEZO.SGAProfessor.Core.PushNotification.Interfaces;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel
{
    public class MateriaisDidaticosListViewModel : SELLEZOBaseListViewModel<MaterialDidaticoViewModel>,
        IMateriaisDidaticosListViewModel,
        INavigationFromPush
    {
        private bool _isMessageNoItemsEnabled;
        private bool _isPullToRefreshBusy;
        private ICommand _refreshCommand;
        private Func<object, Task<IEnumerable>> _navigate;
        private readonly IMaterialDidaticoService _materialDidaticoService;
        private MaterialDidaticoViewModel _materialSelecionado;
        /// <summary>
        /// Set to 1 when an item is selected and reset to 0 each time the page appears.
        /// </summary>
        private int _tapCounter;
        private string _breadcrumbLabel;
        private bool _isVisibleBreadCrumb;
        private readonly ISMCConnectivity _connectivity;
        /// <summary>
        /// Stops a second permission prompt from starting while an earlier prompt is still waiting
        /// on the main thread.
        /// </summary>
        private bool isShowMessage;

        public MateriaisDidaticosListViewModel(ISMCNavigationService navigation, IMaterialDidaticoService materialDidaticoService,
            ISMCConnectivity connectivity) : base(navigation)
        {
            _materialDidaticoService = materialDidaticoService;
            _connectivity = connectivity;
        }

        public TipoDoCurso TipoMaterial { get; set; }
        public long CodigoTurma { get; set; }
        /// <summary>
        /// Zero selects the class's root level; any other value is the folder whose contents this
        /// page lists.
        /// </summary>
        public long CodigoMaterial { get; set; }
      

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

        public MaterialDidaticoViewModel MaterialSelecionado
        {
            get
            {
                return _materialSelecionado;
            }

            // The folder navigation is started without being awaited, because a property setter
            // cannot await.
            set
            {
                _materialSelecionado = value;
                if (_materialSelecionado != null)
                {
                    _tapCounter = 1;
                    CarregarSubNivelMaterial(_materialSelecionado).ConfigureAwait(false);
                    // The field is cleared before the change notification, so the bound selection
                    // reads back as null. Tapping the same item again then sets a non-null value
                    // once more.
                    _materialSelecionado = null;
                }

                RaisedPropertyChanged(() => MaterialSelecionado);
            }
        }

        public Func<object, Task<IEnumerable>> NavigationLevel
        {
            get { return _navigate; }
            set
            {
                _navigate = value;
                RaisedPropertyChanged(() => NavigationLevel);
            }
        }

        public bool IsVisibleBreadCrumb
        {
            get { return _isVisibleBreadCrumb; }
            set
            {
                _isVisibleBreadCrumb = value;
                RaisedPropertyChanged(() => IsVisibleBreadCrumb);
            }
        }

        public bool IsMessageNoItemsEnabled
        {
            get => _isMessageNoItemsEnabled;
            set
            {
                _isMessageNoItemsEnabled = value;
                RaisedPropertyChanged(() => IsMessageNoItemsEnabled);
            }
        }

        public string BreadcrumbLabel
        {
            get { return _breadcrumbLabel; }
            set
            {
                _breadcrumbLabel = value;
                RaisedPropertyChanged(() => BreadcrumbLabel);
            }
        }

        /// <summary>
        /// The command is built on first read and cached. A pull-to-refresh reloads whichever level
        /// this page shows.
        /// </summary>
        public ICommand RefreshCommand =>
            _refreshCommand ?? (_refreshCommand = new Command(async () =>
            {
                if (CodigoMaterial == 0)
                {
                    await CarregarMateriaisDidaticos();
                }
                else
                {
                    await CarregarItensDaTurma();
                }
            }));

        /// <summary>
        /// Only folder items lead anywhere; other item types are ignored here. The new page keeps
        /// the class code and extends the breadcrumb. For example, "Turma" and a folder titled
        /// "Aulas" give "Turma &gt;&gt; Aulas".
        /// </summary>
        private async Task CarregarSubNivelMaterial(MaterialDidaticoViewModel materialSelecionado)
        {
            if (materialSelecionado.NavigateItemType == SELLEZONavigateFileItemType.Folder)
            {
                await Navigation.PushAsync<IMateriaisDidaticosListPage, IMateriaisDidaticosListViewModel>
                    (vm =>
                    {
                        vm.CodigoMaterial = materialSelecionado.CodMaterial;
                        vm.CodigoTurma = CodigoTurma;
                        vm.BreadcrumbLabel = BreadcrumbLabel + " >> " + materialSelecionado.Titulo;
                    });
            }
        }

        /// <summary>
        /// The IsBusy check sits inside the connectivity branch, so an offline page shows the
        /// warning and closes even while a load is running.
        /// </summary>
        private async Task CarregarMateriaisDidaticos()
        {
            if (_connectivity.IsConnected)
            {
                if (IsBusy)
                {
                    return;
                }

                try
                {
                    IsBusy = true;
                    IsPullToRefreshBusy = true;

                    // A fresh token is built from the stored credentials on every call. Material
                    // code 0 asks the service for the root level.
                    var materiasDidaticos =
                        await _materialDidaticoService.BuscarListaMateriais(
                            TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno,
                                ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem)
                            , CodigoTurma, 0);

                    // The whole collection is replaced, not merged, so the list shows only this
                    // response.
                    Items = new ObservableCollection<MaterialDidaticoViewModel>(
                        MaterialDidaticoViewModelFactory.ToViewModelCollection(materiasDidaticos));
                    // An empty result turns on the no-items message, and a non-empty one turns it
                    // off.
                    IsMessageNoItemsEnabled = Items.Count == 0;
                }
                catch (UsuarioInvalidoException ex)
                {
                    await Message.Show("Aviso", ex.Message, "OK");
                    ApplicationAlunoProperties.PasswordAluno = string.Empty;
                    ApplicationAlunoProperties.UserNameAluno = string.Empty;
                    Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new LoginAlunoPage() )
                        {BarTextColor = Color.White};
                    return;
                }
                catch (Exception ex)
                {
                    await Message.Show("Aviso", ex.Message, "OK");
                    return;
                }
                finally
                {
                    IsPullToRefreshBusy = false;
                    IsBusy = false;
                }
            }
            else
            {
                await Message.Show(this["SELLEZOAviso"], this["SELLEZORedeIndisponivel"], this["SMCOK"]);

                // With no network the page is closed without animation after the message.
                await Navigation.PopAsync(false);
            }
        }

        /// <summary>
        /// The prompt and the request run on the main thread through BeginInvokeOnMainThread, and
        /// that call is not awaited. This method therefore returns straight away, and loading goes
        /// on while the prompt is still open.
        /// </summary>
        private async Task PermissionStorage()
        {
            try
            {
                if ((await CrossPermissions.Current.CheckPermissionStatusAsync(Permission.Storage)) !=
                    PermissionStatus.Granted)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (!isShowMessage)
                        {
                            isShowMessage = true;

                            await Message.Show("Atenção",
                                "Para continuar você deve permitir que o ZENDEREN Mobile acesse sua pasta de arquivos.",
                                "OK");

                            var results =
                                await CrossPermissions.Current.RequestPermissionsAsync(Permission.Storage);

                            if (results.Any())
                            {
                                // Only the first entry of the result is checked. If it is Denied,
                                // the page is closed.
                                if (results.FirstOrDefault().Value ==
                                    PermissionStatus.Denied)
                                {
                                    await Navigation.PopAsync(false);
                                }
                            }

                            isShowMessage = false;
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                await Message.Show("Aviso", ex.Message, "OK");
                await Navigation.PopAsync(false);
            }
        }

        /// <summary>
        /// This override is async void because it overrides a void method. Course types other than
        /// graduation and stricto sensu load nothing.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            _tapCounter = 0;

            if (TipoMaterial == TipoDoCurso.Graduacao)
            {
                await Graduacao();
            }
            else if (TipoMaterial == TipoDoCurso.StrictoSensu)
            {
                await StritctoSensu();
            }
        }

        private async Task StritctoSensu()
        {
            // For stricto sensu courses nothing is fetched; only the no-items message is shown.
            IsMessageNoItemsEnabled = true;
        }

        private async Task Graduacao()
        {
            // Loading only when the list is empty keeps the existing items when the page
            // reappears, for example after returning from a subfolder. Refresh still reloads.
            if (Items.Count == 0)
            {
                await PermissionStorage();
                if (CodigoMaterial == 0)
                {
                    // The breadcrumb is hidden on the root level and shown on folder pages.
                    IsVisibleBreadCrumb = false;
                    await CarregarMateriaisDidaticos();
                }
                else
                {
                    IsVisibleBreadCrumb = true;

                    await CarregarItensDaTurma();
                }
            }
        }

        /// <summary>
        /// This load has no connectivity check of its own, unlike the root load. It uses the same
        /// busy guard, token renewal and error handling.
        /// </summary>
        private async Task CarregarItensDaTurma()
        {
            if (IsBusy)
            {
                return;
            }

            try
            {
                IsBusy = true;
                IsPullToRefreshBusy = true;
               
                // The page's material code is passed as the folder whose contents are fetched.
                var materiasDidaticos =
                    await _materialDidaticoService.BuscarListaMateriais(
                        TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno,
                            ApplicationAlunoProperties.PasswordAluno, "1"), CodigoTurma, CodigoMaterial);

                Items = new ObservableCollection<MaterialDidaticoViewModel>(
                    MaterialDidaticoViewModelFactory.ToViewModelCollection(materiasDidaticos));
                IsMessageNoItemsEnabled = Items.Count == 0;
            }
            catch (UsuarioInvalidoException ex)
            {
                await Message.Show("Aviso", ex.Message, "OK");
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;
                Xamarin.Forms.Application.Current.MainPage = new NavigationPage(new LoginAlunoPage())
                    { BarTextColor = Color.White };
                return;
            }
            catch (Exception ex)
            {
                await Message.Show("Aviso", ex.Message, "OK");
                return;
            }
            finally
            {
                IsBusy = false;
                IsPullToRefreshBusy = false;
            }
        }

        #region Notification
        /// <summary>
        /// The "codTurma" entry is converted with Convert.ToInt64, so a string such as "42" gives
        /// 42. A non-numeric string throws before any load starts. The root level is always loaded,
        /// whatever CodigoMaterial holds.
        /// </summary>
        public async Task NavigateFromPushTo(NotificationDictionary nDictionary)
        {
            CodigoTurma = Convert.ToInt64(nDictionary["codTurma"]);

            await CarregarMateriaisDidaticos();
        }

        /// <summary>
        /// The parameter is the class code; the class's root level is loaded.
        /// </summary>
        public async Task NavigateFromPushTo(object parameter)
        {
            // Convert.ToInt64 accepts numbers and numeric strings, and a null parameter becomes 0.
            CodigoTurma = Convert.ToInt64(parameter);

            await CarregarMateriaisDidaticos();
        }

        /// <summary>
        /// Loads the level this page shows, as the refresh command does.
        /// </summary>
        public async Task LoadSource()
        {
            // The choice here matches the refresh command: code 0 loads the root, and any other
            // code loads that folder.
            if (CodigoMaterial == 0)
            {
                await CarregarMateriaisDidaticos();
            }
            else
            {
                await CarregarItensDaTurma();
            }
        }
        #endregion
    }
}
