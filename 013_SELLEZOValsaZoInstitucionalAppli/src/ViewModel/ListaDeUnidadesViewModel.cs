/*
 * Backs the page listing units. The first appearance loads the units from the app service and
 * keeps them, and picking one pushes the unit detail page with that unit. A tap counter, reset on
 * each appearance, works together with IsBusy so that only the first pick per appearance
 * navigates; repeated taps therefore cannot push the detail page twice.
 */
using Newtonsoft.Json;
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using SELLEZO.ValsaZo.Institucional.Application.Service.Interface;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel
{
    public class ListaDeUnidadesViewModel : SELLEZOBaseServiceViewModel, IListaDeUnidadesViewModel
    {

        private UnidadesViewModel _unidades;
        private IInstitucionalAppService _institucionalAppService;
        private UnidadeViewModel _unidadeSelecionada;
        private ObservableCollection<UnidadeViewModel> _listaDeUnidades;
        /// <summary>
        /// Counts picks since the page last appeared. A double tap gives 1 and then 2, and the
        /// second call returns before navigating.
        /// </summary>
        int _tapCounter;

        public UnidadesViewModel Unidades
        {
            get
            {
                return this._unidades;
            }
            set
            {
                this._unidades = value;
                this.RaisedPropertyChanged(() => this.Unidades);
            }
        }

        public ObservableCollection<UnidadeViewModel> ListaDeUnidades
        {
            get
            {
                return this._listaDeUnidades;
            }
            set
            {
                this._listaDeUnidades = value;
                this.RaisedPropertyChanged(() => ListaDeUnidades);
            }
        }

        public UnidadeViewModel UnidadeSelecionada
        {
            get
            {
                return _unidadeSelecionada;
            }
            set
            {
                _unidadeSelecionada = value;

                if (_unidadeSelecionada != null)
                {
                    // The item is copied out and the field cleared before navigation starts. The
                    // notification below then sends null, the list deselects, and the same unit
                    // can be picked again after returning.
                    var unidade = _unidadeSelecionada;
                    _unidadeSelecionada = null;
                    // Calling ConfigureAwait without await does not wait, so the setter returns
                    // while the navigation task runs on its own.
                    CarregaDetalheDaUnidade(unidade).ConfigureAwait(false);

                }
                this.RaisedPropertyChanged(() => UnidadeSelecionada);
            }
        }

        public ListaDeUnidadesViewModel(ISMCNavigationService navigation,
                                         IInstitucionalAppService institucionalAppService)
            : base(navigation)
        {
            _institucionalAppService = institucionalAppService;
        }

        public override async void OnAppearing()
        {
            // Busy during the load, so picks are ignored until it ends. The counter resets so that
            // returning from the detail page allows one new pick.
            this.IsBusy = true;
            _tapCounter = 0;
            base.OnAppearing();

            // The list is loaded once and kept. If the service returned null, the list stays null
            // and the next appearance tries again.
            if (ListaDeUnidades == null)
            {
                await CarregarInformacoes();
            }

            this.IsBusy = false;
        }

        public async Task CarregarInformacoes()
        {
            Unidades = await _institucionalAppService.RecuperarUnidades();
            if (Unidades != null)
                ListaDeUnidades = new ObservableCollection<UnidadeViewModel>(Unidades.ListaUnidades);
        }

        private async Task CarregaDetalheDaUnidade(UnidadeViewModel unidade)
        {
            _tapCounter++;
            if (_tapCounter > 1)
            {
                return;
            }

            if (!this.IsBusy)
            {
                this.IsBusy = true;
                // The detail view model receives the picked unit, and its TipoImagem is then set
                // from the unit's NomeMenu.
                await this.Navigation.PushAsync<IUnidadeDetalhePage, IUnidadeDetalheViewModel>((vm) =>
                {

                    vm.UnidadeDetalhe = unidade;
                    vm.UnidadeDetalhe.TipoImagem = unidade.NomeMenu;
                });

                this.IsBusy = false;
            }
        }
    }
}
