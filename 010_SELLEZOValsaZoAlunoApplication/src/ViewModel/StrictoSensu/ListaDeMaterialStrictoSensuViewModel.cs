/*
 * Lists a class's teaching materials as a tree the user can move through. On first appearance it
 * checks storage permission, fetches the whole flat material list for the selected class into a
 * static field and builds the first list from it. Picking an item with Tipo 1 downloads the file
 * and opens it. Any other item pushes a new instance of the same page, carrying the item, the
 * class and the breadcrumb. That new instance filters the item's children from the shared static
 * list without calling the service again.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Factory;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface.StrictoSensu;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using SELLEZO.SGAProfessor.Core.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.StrictoSensu
{
    public class ListaDeMaterialStrictoSensuViewModel : StrictoSensuViewModel<MaterialDidaticoViewModel>, IListaDeMaterialStrictoSensuViewModel
    {
        private ITurmaStrictoSensuService _turmaService;
        /// <summary>
        /// Static, so every page instance shares it: BuscarListaDeMaterial overwrites it, and
        /// NavigateToFolder on pushed pages reads it.
        /// </summary>
        public static IEnumerable<MaterialStrictoSensu> result;
        /// <summary>
        /// Set by Navigate on the pushed page before it appears; null marks a page that must load
        /// from the service.
        /// </summary>
        public MaterialDidaticoViewModel MaterialDidaticoNavigate { get; set; }
        public TurmaStrictoSensuDTO TurmaSelecionada {
            get { return _turmaSelecionada; } 
            set { _turmaSelecionada = value; RaisedPropertyChanged(() => TurmaSelecionada); }
        }
        private MaterialDidaticoViewModel _materialDidaticoSelecionado;
        private string _breadcrumbLabel;
        private bool _isMessageNoItemsEnabled;
        private bool _isShowMessage;
        private TurmaStrictoSensuDTO _turmaSelecionada;

        public string BreadcrumbLabel {
            get { return _breadcrumbLabel; }
            set { _breadcrumbLabel = value; RaisedPropertyChanged(() => BreadcrumbLabel); }
        }
        public bool IsMessageNoItemsEnabled {
            get { return _isMessageNoItemsEnabled; }
            set { _isMessageNoItemsEnabled = value; RaisedPropertyChanged(() => IsMessageNoItemsEnabled); }
        }
        public MaterialDidaticoViewModel MaterialDidaticoSelecionado {
            get { return _materialDidaticoSelecionado; }
            set {
                _materialDidaticoSelecionado = value;
                // Only a non-null selection navigates, so clearing the selection does not
                // navigate.
                if (_materialDidaticoSelecionado != null)
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => {
                        await Navigate(_materialDidaticoSelecionado);
                    });
                RaisedPropertyChanged(() => MaterialDidaticoSelecionado);
            }
        }

        public ListaDeMaterialStrictoSensuViewModel(ISMCNavigationService navigation, ITurmaStrictoSensuService turmaService) : base(navigation)
        {
            _turmaService = turmaService;
            // Registered here so the busy flag can be cleared by message for as long as the
            // instance exists.
            RegisterMenssageCenter();
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so returning to the first page fetches the list again,
            // while folder pages only filter.
            Xamarin.Forms.Device.BeginInvokeOnMainThread (async () => { 
                if (MaterialDidaticoNavigate == null)
                    await BuscarListaDeMaterial();
                else
                    NavigateToFolder(MaterialDidaticoNavigate);
            	}
            );
        }

        private void RegisterMenssageCenter()
        {
            // Removing the subscription before adding it keeps this instance from holding two
            // handlers for the same message.
            Xamarin.Forms.MessagingCenter.Unsubscribe<string>(this, "listaDeMaterialIsBusy");
            Xamarin.Forms.MessagingCenter.Subscribe<string>(this, "listaDeMaterialIsBusy",
                async (sender) => {
                    IsBusy = false;
                });
        }

        private async Task<bool> PermissionStorage()
        {
            // The notice and the request happen only when storage access is not already granted.
            if (await Plugin.Permissions.CrossPermissions.Current.CheckPermissionStatusAsync(Plugin.Permissions.Abstractions.Permission.Storage) != Plugin.Permissions.Abstractions.PermissionStatus.Granted)
            {
                await Message.Show("Atenção", "Para continuar você deve permitir que o ZENDEREN Mobile acesse sua pasta de arquivos.", "OK");

                var results = await Plugin.Permissions.CrossPermissions.Current.RequestPermissionsAsync(Plugin.Permissions.Abstractions.Permission.Storage);
                //Best practice to always check that the key exists
                if (results.Any())
                {
                    // Only a Denied first entry returns false; an empty result or any other status
                    // counts as permitted.
                    if (results.FirstOrDefault().Value == Plugin.Permissions.Abstractions.PermissionStatus.Denied)
                    {
                        return false;
                    }
                }
                return true;
            }
            return true;
        }

        private async Task BuscarListaDeMaterial()
        {
            try
            {
                // If permission is refused, this page is popped without animation.
                if (!await PermissionStorage())
                {
                    await this.Navigation.PopAsync(false);
                }

                // If TurmaDivisoes is null, the null-conditional yields null, and Convert.ToInt64
                // turns that into 0.
                result = await _turmaService.BuscarListaDeMaterialDidatico(ApplicationAlunoProperties.TokenAluno, Convert.ToInt64(ApplicationAlunoProperties.SeqPessoaAtuacaoStrictoSensu), Convert.ToInt64(TurmaSelecionada.TurmaDivisoes?.FirstOrDefault().SeqOrigemMaterial));
                // With no materials, Items keeps its previous value and only the no-items message
                // is switched on.
                if (result == null || !result.Any())
                {
                    IsMessageNoItemsEnabled = true;
                    return;
                }

                // The full flat result is converted here, so the factory decides which entries
                // form this first level.
                var materialCollection = new System.Collections.ObjectModel.ObservableCollection<MaterialDidaticoViewModel>(MaterialDidaticoViewModelFactory.RootToViewModelCollection(result));
                Items = materialCollection;
            }
            catch (UsuarioInvalidoException e)
            {
                await Message.Show("Aviso", e.Message, "OK");
                // An invalid user loses the stay-connected flag, the stored credentials and both
                // origins. The whole navigation stack is then replaced by a new login page.
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;
				ApplicationAlunoProperties.Origem = string.Empty;
				ApplicationAlunoProperties.OrigemLogin = string.Empty;
                Xamarin.Forms.Application.Current.MainPage = new Xamarin.Forms.NavigationPage(new LoginAlunoPage()) { BarTextColor = Xamarin.Forms.Color.White };
            }
            catch (System.Exception e)
            {
               await Message.Show("Aviso", e.Message, "OK");
            }

        }

        /// <summary>
        /// This is async void, so exceptions cannot reach the caller, and both catches handle them
        /// here.
        /// </summary>
        private async void NavigateToFolder(MaterialDidaticoViewModel materialSelecionado)
        {
            try
            {
                // Keeps direct children of the opened folder and excludes the folder itself.
                // Example: for CodMaterial 5, an entry with Seq 7 and SeqSuperior 5 is kept, while
                // one with Seq 5 and SeqSuperior 5 is dropped.
                var materialCollection = new System.Collections.ObjectModel.ObservableCollection<MaterialDidaticoViewModel>(
                MaterialDidaticoViewModelFactory.ToViewModelCollection(
                    result.Where
                    (p => p.Seq != materialSelecionado.CodMaterial && p.SeqSuperior == materialSelecionado.CodMaterial)));
            
                Items = materialCollection;
            
                IsBusy = false;
            }

            catch (UsuarioInvalidoException e)
            {
                // The busy flag is cleared before the message is awaited, so the list is usable
                // while the dialog shows.
                IsBusy = false;
                await Message.Show("Aviso", e.Message, "OK");
                ApplicationAlunoProperties.KeepConnectedAluno = false;
                ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ApplicationAlunoProperties.UserNameAluno = string.Empty;
				ApplicationAlunoProperties.Origem = string.Empty;
				ApplicationAlunoProperties.OrigemLogin = string.Empty;

                Xamarin.Forms.Application.Current.MainPage = new Xamarin.Forms.NavigationPage(new LoginAlunoPage()) { BarTextColor = Xamarin.Forms.Color.White };

            }
            catch (System.Exception e)
            {
                IsBusy = false;
                await Message.Show("Aviso", e.Message, "OK");
            }
        }

        /// <summary>
        /// Tipo 1 takes the file branch; every other value is treated as a folder and pushes
        /// another list page.
        /// </summary>
        public async Task Navigate(MaterialDidaticoViewModel materialSelecionado)
        {
            try
            {
                if (materialSelecionado.Tipo != 1)
                {
                    // This local shadows the field of the same name and only builds the text for
                    // the next page. Example: "A" with title "B" gives "A >> B"; an empty label
                    // gives " >> B".
                    string _breadcrumbLabel = string.Empty;
                    if (!string.IsNullOrEmpty(BreadcrumbLabel))
                        _breadcrumbLabel = $"{BreadcrumbLabel} >> {materialSelecionado.Titulo }";
                    else
                        _breadcrumbLabel = $" >> {materialSelecionado.Titulo }";

                    // The initializer sets the new view model's properties before it appears, so
                    // its OnAppearing takes the NavigateToFolder branch.
                    await this.Navigation.PushAsync<IListaDeMaterialStrictoSensuPage, IListaDeMaterialStrictoSensuViewModel>(
                    p =>
                    {
                        p.MaterialDidaticoNavigate = materialSelecionado;
                        p.TurmaSelecionada = this.TurmaSelecionada;
                        p.BreadcrumbLabel = _breadcrumbLabel;
                    });
                }
                else
                {
                    // Stays true after a successful open and after the cannot-open notice; in this
                    // class only the catch and the listaDeMaterialIsBusy handler clear it.
                    IsBusy = true;
                    var arquivo = await _turmaService.BuscarArquivoMaterialDidatico(ApplicationAlunoProperties.TokenAluno, materialSelecionado.CodMaterial);
                    // The platform implementation is resolved through DependencyService; it
                    // receives the name and content and reports success as a bool.
                    var arqAbrir = await Xamarin.Forms.DependencyService.Get<IAbrirArquivo>().AbrirArquivo(arquivo.Nome, arquivo.Conteudo);
                    if (arqAbrir)
                    {
                        return;
                    }
                    else
                    {
                        await Message.Show("Aviso", "Não foi possível abrir o arquivo neste momento. Tente novamente pelo SGA Web.", "OK");
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any failure, including one from the download or the file opener, ends here;
                // unlike the load methods, an invalid user is not sent back to login.
                IsBusy = false;
                await Message.Show("Aviso", e.Message, "OK");
                
            }
        }
    }
}
