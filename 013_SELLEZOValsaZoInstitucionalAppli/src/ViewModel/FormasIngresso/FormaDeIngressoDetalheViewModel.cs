/*
 * Backs the detail screen for one FormaIngresso item. The item arrives through FormaDeIngresso,
 * which the PushAsync callback in FormasDeIngressoOpcoesViewModel assigns. OnAppearing
 * dereferences that property without a check, so it must be set before the page appears. On each
 * appearance it copies NomeMenu into TipoImagem to start the image load in
 * InstitucionalConteudoBase, and CarregarLinkExternoCommand opens the item's LinkAcessoExterno.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.FormasIngresso
{
    public class FormaDeIngressoDetalheViewModel : SELLEZOBaseServiceViewModel, IFormaDeIngressoDetalheViewModel
    {
        #region [ Propriedades ]        
        private FormaIngresso _formaDeIngresso;
        public FormaIngresso FormaDeIngresso
        {
            get { return _formaDeIngresso; }
            // Raises change notification so bindings re-read the whole item when a new one is
            // assigned.
            set { _formaDeIngresso = value; RaisedPropertyChanged(() => FormaDeIngresso); }
        }
        #endregion

        #region " Comandos "

        private ICommand carregarLinkExternoCommand;
        public ICommand CarregarLinkExternoCommand
        {
            get
            {
                // Created lazily on first read and cached, so every binding gets the same command
                // instance.
                return carregarLinkExternoCommand
                        ?? (carregarLinkExternoCommand = new Command(async () => await CarregarLinkExterno()));
            }
        }
        #endregion

        #region [ Construtor ]
        public FormaDeIngressoDetalheViewModel(ISMCNavigationService navigation)
            : base(navigation)
        {
        }
        #endregion

        #region [ Métodos ]

        public override async void OnAppearing()
        {
            base.OnAppearing();

            // Assigning TipoImagem triggers CarregarImagem in the base class, so this line starts
            // a background image fetch keyed by the menu name, and it does so on every appearance,
            // not only the first.
            this.FormaDeIngresso.TipoImagem = this.FormaDeIngresso.NomeMenu;
        }

        /// <summary>
        /// Abre a página com o link para mais informações sobre o serviço
        /// </summary>
        private async Task CarregarLinkExterno()
        {
            // Does nothing if FormaDeIngresso is not loaded yet or LinkAcessoExterno is null or not an
            // absolute address.
            Uri link;
            if (FormaDeIngresso != null && Uri.TryCreate(FormaDeIngresso.LinkAcessoExterno, UriKind.Absolute, out link))
            {
                Device.OpenUri(link);
            }
            // Already-completed task; the method's work is synchronous and ends once OpenUri
            // returns.
            await Task.FromResult(true);
        }

        #endregion
    }
}
