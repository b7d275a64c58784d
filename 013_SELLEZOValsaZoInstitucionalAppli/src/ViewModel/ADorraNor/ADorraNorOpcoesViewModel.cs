/*
 * Backs a three-item menu. The list is built once in the constructor, a tap arrives through the
 * OpcaoSelecionada setter, and a task that is not awaited pushes the matching page. The lambda
 * passed to that push hands the new view model one part of ADorraNor. A counter reset in
 * OnAppearing lets only the first tap after each appearance navigate, so repeated taps cannot
 * stack pages. The TipoInformacao strings in RecuperaOpcoes must equal the case labels in
 * CarreagarPaginaSelecionada.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.ADorraNor
{
    /// <summary>
    /// Menu sobre a instituição: apresentação, missão e valores e reitoria, abertos com o conteúdo
    /// que o menu institucional entrega em ADorraNor.
    /// </summary>
    public class ADorraNorOpcoesViewModel : SELLEZOBaseServiceViewModel, IADorraNorOpcoesViewModel
    {
        #region [ Propriedades ]

        private ADorraNorModel _aDorraNor;
        /// <summary>
        /// Read only when a tap is handled, so setting it after the menu appears still reaches the
        /// detail pages; if it is still null, each page receives null.
        /// </summary>
        public ADorraNorModel ADorraNor
        {
            get { return _aDorraNor; }
            set { _aDorraNor = value; RaisedPropertyChanged(() => ADorraNor); }
        }

        private List<OpcoesInputViewModel> _listaDeOpcoes;
        public List<OpcoesInputViewModel> ListaDeOpcoes
        {
            get { return _listaDeOpcoes; }
            set { _listaDeOpcoes = value; RaisedPropertyChanged(() => ListaDeOpcoes); }
        }

        private OpcoesInputViewModel _opcaoSelecionada;
        public OpcoesInputViewModel OpcaoSelecionada
        {
            get { return _opcaoSelecionada; }
            set
            {
                // Limpa a seleção antes de avisar a lista, para que o mesmo item possa ser tocado de novo.
                _opcaoSelecionada = value;
                if (_opcaoSelecionada != null)
                {
                    var opcao = _opcaoSelecionada;
                    _opcaoSelecionada = null;
                    // The setter returns at once and the push completes later; nothing here waits
                    // for the task or observes its result.
                    CarreagarPaginaSelecionada(opcao).ConfigureAwait(false);
                }
                RaisedPropertyChanged(() => OpcaoSelecionada);
            }
        }

        /// <summary>
        /// Toques desde que a página apareceu; só o primeiro navega.
        /// </summary>
        private int _tapCounter;

        #endregion

        #region [ Construtor ]

        public ADorraNorOpcoesViewModel(ISMCNavigationService navigation)
            : base(navigation)
        {
            // The options do not depend on ADorraNor, so the menu shows even before that model is
            // set.
            ListaDeOpcoes = RecuperaOpcoes();
        }

        #endregion

        #region [ Métodos ]

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Resetting the counter re-arms navigation, so after coming back from a detail page
            // the first tap works again.
            _tapCounter = 0;
        }

        /// <summary>
        /// Returns a new list on each call. Descricao is the visible text and TipoInformacao is
        /// what the switch matches, so a renamed key must change in both places.
        /// </summary>
        public List<OpcoesInputViewModel> RecuperaOpcoes()
        {
            List<OpcoesInputViewModel> listaOpcoes = new List<OpcoesInputViewModel>();
            listaOpcoes.Add(new OpcoesInputViewModel() { Descricao = "Apresentação", TipoInformacao = "Apresentacao" });
            listaOpcoes.Add(new OpcoesInputViewModel() { Descricao = "Missão e Valores", TipoInformacao = "Missao" });
            listaOpcoes.Add(new OpcoesInputViewModel() { Descricao = "Reitoria", TipoInformacao = "Reitoria" });
            return listaOpcoes;
        }

        private async Task CarreagarPaginaSelecionada(OpcoesInputViewModel opcaoSelecionada)
        {
            // Trace: the first tap takes the counter from 0 to 1 and navigates; a second tap, even
            // on another item, makes it 2 and returns at once, until OnAppearing sets it back to
            // 0.
            _tapCounter++;

            if (_tapCounter > 1)
                return;

            // A TipoInformacao that matches no case does nothing, but it still uses up the single
            // tap until the page appears again.
            switch (opcaoSelecionada.TipoInformacao)
            {
                case "Apresentacao":
                    await Navigation.PushAsync<IApresentacaoDorraNorPage, IApresentacaoDorraNorViewModel>((vm) =>
                    {
                        // The lambda receives the new page's view model; Apresentacao is null
                        // whenever ADorraNor is null.
                        vm.Apresentacao = ADorraNor?.Apresentacao;
                    });
                    break;

                case "Missao":
                    await Navigation.PushAsync<IMissaoValoresPage, IMissaoValoresViewModel>((vm) =>
                    {
                        vm.MissaoValores = ADorraNor?.Missao;
                    });
                    break;

                case "Reitoria":
                    // O reitor é o primeiro da lista, o que recebe a imagem da Reitoria.
                    await Navigation.PushAsync<IReitoriaPage, IReitoriaViewModel>((vm) =>
                    {
                        // Each ?. step gives null if ADorraNor, Reitoria or Reitores is missing,
                        // and FirstOrDefault gives null for an empty list, so the page may receive
                        // no reitor.
                        vm.Reitor = ADorraNor?.Reitoria?.Reitores?.FirstOrDefault();
                    });
                    break;
            }
        }

        #endregion
    }
}
