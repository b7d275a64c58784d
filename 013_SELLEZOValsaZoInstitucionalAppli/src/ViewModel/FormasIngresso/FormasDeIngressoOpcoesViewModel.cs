/*
 * Drives the list screen of FormaIngresso items. OnAppearing loads the list from
 * IInstitucionalAppService while it is still null, and choosing an item navigates to the detail
 * page, handing the chosen FormaIngresso to its view model. The OpcaoSelecionada setter turns a
 * selection into a one-shot action and clears itself at once. _tapCounter lets only the first
 * selection per appearance push a page, and OnAppearing resets it.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.Page.FormasIngresso;
using SELLEZO.ValsaZo.Institucional.Application.Service.Interface;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.FormasIngresso
{
    public class FormasDeIngressoOpcoesViewModel : SELLEZOBaseServiceViewModel, IFormasDeIngressoOpcoesViewModel
    {
        #region [ Propriedades ]

        private ObservableCollection<FormaIngresso> _listaFormasDeIngresso;
        public ObservableCollection<FormaIngresso> ListaFormasDeIngresso
        {
            get { return _listaFormasDeIngresso; }
            set { _listaFormasDeIngresso = value; RaisedPropertyChanged(() => ListaFormasDeIngresso); }
        }
        /// <summary>
        /// Serviço de Institucional
        /// </summary>
        private IInstitucionalAppService _institucionalAppService;

        private FormaIngresso _opcaoSelecionada;

        public FormaIngresso OpcaoSelecionada
        {
            get { return _opcaoSelecionada; }
            set
            {
                // The value is kept in a local and the field is cleared before navigating, so the
                // getter already reports null when the change notification below is raised.
                _opcaoSelecionada = value;
                if (_opcaoSelecionada != null)
                {
                    var opcao = _opcaoSelecionada;
                    _opcaoSelecionada = null;
                    // Started without awaiting, so the setter returns before the push completes.
                    CarreagarPaginaSelecionada(opcao).ConfigureAwait(false);
                }
                RaisedPropertyChanged(() => OpcaoSelecionada);
            }
        }

        /// <summary>
        /// Counts selections since the last OnAppearing; only the first one navigates, so a double
        /// tap cannot push two detail pages.
        /// </summary>
        private int _tapCounter;

        #endregion

        #region [ Construtor ]

        public FormasDeIngressoOpcoesViewModel(ISMCNavigationService navigation, IInstitucionalAppService institucionalAppService)
            : base(navigation)
        {
            _institucionalAppService = institucionalAppService;
        }

        #endregion

        #region [ Métodos ]

        public override async void OnAppearing()
        {
            base.OnAppearing();
            _tapCounter = 0;
            // Loads only while the list is null, so the service is called once per view model
            // instance; a failed load leaves it null for the next try.
            if (ListaFormasDeIngresso == null)
            {
                try
                {
                    await CarregarInformacoes();
                }
                catch (Exception)
                {
                    // The list stays null, so the next appearance tries again.
                }
            }
        }

        public async Task CarregarInformacoes()
        {
            var formas = await _institucionalAppService.RecuperarFormasDeIngresso();
            // Wraps the service result in a new observable collection and replaces the property,
            // raising one change notification for the whole list.
            ListaFormasDeIngresso = new ObservableCollection<FormaIngresso>(formas);
        }


        public async Task CarreagarPaginaSelecionada(FormaIngresso opcaoSelecionada)
        {
            _tapCounter++;

            // Example: two quick taps give counts 1 and 2, and only the first passes. The count
            // stays above 1 until OnAppearing sets it back to 0.
            if (_tapCounter > 1)
                return;

            // The callback hands the selected item to the detail view model, whose OnAppearing
            // then reads its NomeMenu.
            await Navigation.PushAsync<FormaDeIngressoDetalhePage, Interface.ViewModel.IFormaDeIngressoDetalheViewModel>((vm) =>
            {
                vm.FormaDeIngresso = opcaoSelecionada;
            });
        }
        #endregion
    }
}
