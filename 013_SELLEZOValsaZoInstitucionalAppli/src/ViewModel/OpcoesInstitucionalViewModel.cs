/*
 * Backs the institutional options menu. OnAppearing builds a fixed list of six
 * OpcoesInputViewModel entries once, and selecting an entry runs CarreagarPaginaSelecionada. That
 * method maps the entry's TipoInformacao to a page. Where the page needs data, it first fetches
 * the section content from IInstitucionalAppService and passes it in through the PushAsync
 * callback. As in the FormaIngresso list, _tapCounter allows one navigation per appearance.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.Service.Interface;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using System;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel
{
    public class OpcoesInstitucionalViewModel : SELLEZOBaseListViewModel<OpcoesInputViewModel>, IOpcoesInstitucionalViewModel, ISMCViewModel
    {
        #region [ Propriedades ]

        private List<OpcoesInputViewModel> _listaDeOpcoes;

        public List<OpcoesInputViewModel> ListaDeOpcoes
        {
            get { return _listaDeOpcoes; }
            set { _listaDeOpcoes = value; RaisedPropertyChanged(() => ListaDeOpcoes); }
        }

        private OpcoesInputViewModel _selectedItem;

        /// <summary>
        /// The setter keeps the value in _selectedItem and starts navigation without awaiting it;
        /// assigning null does nothing.
        /// </summary>
        public override OpcoesInputViewModel SelectedItem
        {
            get { return base.SelectedItem; }
            set
            {
                _selectedItem = value;
                if (_selectedItem != null)
                    CarreagarPaginaSelecionada(_selectedItem).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Counts selections since the last OnAppearing; only the first navigates, so a second tap
        /// during a slow fetch cannot push another page.
        /// </summary>
        private int _tapCounter;

        #endregion

        /// <summary>
        /// Serviço de Institucional
        /// </summary>
        private IInstitucionalAppService _institucionalAppService;

        #region [ Construtor ]
        public OpcoesInstitucionalViewModel(ISMCNavigationService navigation, IInstitucionalAppService institucionalAppService)
            : base(navigation)
        {
            _institucionalAppService = institucionalAppService;
        }
        #endregion

        #region [ Métodos ]
        public override void OnAppearing()
        {
            base.OnAppearing();
            _tapCounter = 0;
            // Builds the menu only on the first appearance; later appearances keep the same list
            // instance.
            if (ListaDeOpcoes == null)
                ListaDeOpcoes = RecuperaOpcoes();
        }

        /// <summary>
        /// Returns a new list on each call. Each TipoInformacao string must match a case label in
        /// CarreagarPaginaSelecionada exactly, or selecting that entry navigates nowhere.
        /// </summary>
        public List<OpcoesInputViewModel> RecuperaOpcoes()
        {
            // Passa os dados para a tela
            List<OpcoesInputViewModel> listaOpcoes = new List<OpcoesInputViewModel>();
            listaOpcoes.Add(new OpcoesInputViewModel() { Descricao = "A ZENDEREN Minas", TipoInformacao = "ADorraNor", Icone = "IconMaisHome.png" });
            listaOpcoes.Add(new OpcoesInputViewModel() { Descricao = "Formas de Ingresso", TipoInformacao = "FormasIngresso", Icone = "IconMaisIngresso.png" });
            listaOpcoes.Add(new OpcoesInputViewModel() { Descricao = "Ensino", TipoInformacao = "Ensino", Icone = "IconMaisBook.png" });
            listaOpcoes.Add(new OpcoesInputViewModel() { Descricao = "Pesquisa", TipoInformacao = "Pesquisa", Icone = "IconMaisPesq.png" });
            listaOpcoes.Add(new OpcoesInputViewModel() { Descricao = "Extensão", TipoInformacao = "Extensao", Icone = "IconMaisExt.png" });
            listaOpcoes.Add(new OpcoesInputViewModel() { Descricao = "Configurações", TipoInformacao = "Configuracao", Icone = "IconMaisConfig.png" });
            return listaOpcoes;
        }
        private async Task CarreagarPaginaSelecionada(OpcoesInputViewModel opcaoSelecionada)
        {
            _tapCounter++;

            // Example: tapping Ensino twice quickly makes the first call raise the count to 1 and
            // go on to fetch, while the second raises it to 2 and returns. Further taps do nothing
            // until OnAppearing sets the count back to 0.
            if (_tapCounter > 1)
                return;

            // No default case: an unrecognized key navigates nowhere.
            switch (opcaoSelecionada.TipoInformacao)
            {
                case "ADorraNor":
                    // The content is fetched before the push, so the page opens only after the
                    // service returns; if the call throws, the method ends before any page is
                    // pushed.
                    var apucmin = await _institucionalAppService.RecuperarADorraNor();
                    await Navigation.PushAsync<IADorraNorOpcoesPage, Interface.ViewModel.IADorraNorOpcoesViewModel>((vm) =>
                       {
                           // Hands the fetched object to the new view model, then clears the local
                           // captured by the closure; the Ensino, Pesquisa and Extensao cases
                           // follow the same pattern.
                           vm.ADorraNor = apucmin;
                           apucmin = null;
                       });
                    break;

                case "FormasIngresso":
                    // No callback: FormasDeIngressoOpcoesViewModel, which implements this
                    // interface, loads its own list in OnAppearing.
                    await Navigation.PushAsync<IFormasDeIngressoOpcoesPage, IFormasDeIngressoOpcoesViewModel>(null);
                    break;

                case "Ensino":
                    var ensino = await _institucionalAppService.RecuperarEnsino();
                    await Navigation.PushAsync<IListaDeEnsinoPage, IListaDeEnsinoViewModel>((vm) => 
                    {
                        vm.Ensino = ensino;
                        ensino = null;
                    });
                    break;

                case "Pesquisa":
                    var pesquisa = await _institucionalAppService.RecuperarPesquisa();
                    await Navigation.PushAsync<IPesquisaPage, IPesquisaDetalheViewModel>((vm) => 
                    {
                        // PesquisaViewModel implements IPesquisaDetalheViewModel and uses the
                        // object assigned here for its external link command.
                        vm.Pesquisa = pesquisa;
                        pesquisa = null;
                    });
                    break;

                case "Extensao":
                    var extensao = await _institucionalAppService.RecuperarExtensao();
                    await Navigation.PushAsync<IExtensaoPage, IExtensaoDetalheViewModel>((vm) =>
                    {
                        vm.Extensao = extensao;
                        extensao = null;
                    });
                    break;

                case "Configuracao":
                    // The configuration page needs no fetched content, so no callback is passed.
                    await Navigation.PushAsync<IConfiguracaoInstituicaoPage, IConfiguracaoInstituicaoViewModel>(null);
                    break;
            }
        }
        #endregion
    }
}
