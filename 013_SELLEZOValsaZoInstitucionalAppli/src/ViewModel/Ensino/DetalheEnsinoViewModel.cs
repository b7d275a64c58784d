using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.Ensino
{
    /// <summary>
    /// Detalhe de um item de ensino, com os seus subitens; Ensino vem da lista de ensino.
    /// </summary>
    public class DetalheEnsinoViewModel : SELLEZOBaseServiceViewModel, IDetalheEnsinoViewModel
    {
        #region [ Propriedades ]

        private EnsinoViewModel _ensino;
        public EnsinoViewModel Ensino
        {
            get { return _ensino; }
            set { _ensino = value; RaisedPropertyChanged(() => Ensino); }
        }

        #endregion

        #region " Comandos "

        private ICommand carregarLinkExternoCommand;
        public ICommand CarregarLinkExternoCommand
        {
            get
            {
                return carregarLinkExternoCommand
                        ?? (carregarLinkExternoCommand = new Command(async () => await CarregarLinkExterno()));
            }
        }

        #endregion

        #region [ Construtor ]

        public DetalheEnsinoViewModel(ISMCNavigationService navigation)
            : base(navigation)
        {
        }

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Abre a página com o link para mais informações sobre o ensino
        /// </summary>
        private async Task CarregarLinkExterno()
        {
            // Does nothing if Ensino is not loaded yet or LinkAcessoExterno is null or not an
            // absolute address.
            Uri link;
            if (Ensino != null && Uri.TryCreate(Ensino.LinkAcessoExterno, UriKind.Absolute, out link))
            {
                Device.OpenUri(link);
            }
            await Task.FromResult(true);
        }

        #endregion
    }
}
