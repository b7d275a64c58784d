using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.Ensino
{
    /// <summary>
    /// Lista de ensino (Ensino.ListaEnsino, entregue pelo menu institucional); um toque abre o
    /// detalhe do item.
    /// </summary>
    public class ListaDeEnsinoViewModel : SELLEZOBaseServiceViewModel, IListaDeEnsinoViewModel
    {
        #region [ Propriedades ]

        private EnsinoViewModel _ensino;
        public EnsinoViewModel Ensino
        {
            get { return _ensino; }
            set { _ensino = value; RaisedPropertyChanged(() => Ensino); }
        }

        private EnsinoViewModel _ensinoSelecionado;
        public EnsinoViewModel EnsinoSelecionado
        {
            get { return _ensinoSelecionado; }
            set
            {
                // Limpa a seleção antes de avisar a lista, para que o mesmo item possa ser tocado de novo.
                _ensinoSelecionado = value;
                if (_ensinoSelecionado != null)
                {
                    var ensino = _ensinoSelecionado;
                    _ensinoSelecionado = null;
                    CarregarDetalheDoEnsino(ensino).ConfigureAwait(false);
                }
                RaisedPropertyChanged(() => EnsinoSelecionado);
            }
        }

        /// <summary>
        /// Toques desde que a página apareceu; só o primeiro navega.
        /// </summary>
        private int _tapCounter;

        #endregion

        #region [ Construtor ]

        public ListaDeEnsinoViewModel(ISMCNavigationService navigation)
            : base(navigation)
        {
        }

        #endregion

        #region [ Métodos ]

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tapCounter = 0;
        }

        private async Task CarregarDetalheDoEnsino(EnsinoViewModel ensino)
        {
            _tapCounter++;

            if (_tapCounter > 1)
                return;

            await Navigation.PushAsync<IDetalheEnsinoPage, IDetalheEnsinoViewModel>((vm) =>
            {
                vm.Ensino = ensino;
            });
        }

        #endregion
    }
}
