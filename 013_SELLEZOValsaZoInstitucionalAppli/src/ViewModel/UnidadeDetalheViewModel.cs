/*
 * Backs the detail screen of one Unidade. UnidadeDetalhe holds the item, and two cached commands
 * act on it. CarregarSiteCommand opens its LinkAcessoExterno. CarregarChamadaCommand slices a
 * number out of the HTML-stripped TextoContato and opens a tel: URI so the device offers to dial
 * it.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel
{
    public class UnidadeDetalheViewModel : SELLEZOBaseServiceViewModel, IUnidadeDetalheViewModel
    {

        private UnidadeViewModel _unidadeDetalhe;
        public UnidadeViewModel UnidadeDetalhe
        {
            get { return _unidadeDetalhe; }
            set { _unidadeDetalhe = value; RaisedPropertyChanged(() => UnidadeDetalhe); }
        }


        private ICommand carregarSiteCommand;
        public ICommand CarregarSiteCommand
        {
            get
            {
                // Both commands are created lazily on first read and kept in their backing fields.
                return carregarSiteCommand
                        ?? (carregarSiteCommand = new Command(async () => await CarregarLinkExterno()));
            }
        }


        private ICommand carregarChamadaCommand;
        public ICommand CarregarChamadaCommand
        {
            get
            {
                return carregarChamadaCommand
                        ?? (carregarChamadaCommand = new Command(async () => await CarregarChamada()));
            }
        }
        
        #region [ Construtor ]
        public UnidadeDetalheViewModel(ISMCNavigationService navigation)
            : base(navigation)
        {
        }
        #endregion



        /// <summary>
        /// Abre a página com o link para mais informações sobre o serviço
        /// </summary>
        private async Task CarregarLinkExterno()
        {
            // Does nothing if UnidadeDetalhe is not loaded yet or LinkAcessoExterno is null or not an
            // absolute address.
            Uri link;
            if (UnidadeDetalhe != null && Uri.TryCreate(UnidadeDetalhe.LinkAcessoExterno, UriKind.Absolute, out link))
            {
                Device.OpenUri(link);
            }
            await Task.FromResult(true);           
        }

        private async Task CarregarChamada()
        {
            // Removes the label text and every hyphen; the slices below need at least 14
            // characters left, or Substring throws ArgumentOutOfRangeException.
            var str = this.UnidadeDetalhe.TextoContato.Replace("Telefone geral:", "").Replace("-", "");
            // Fixed positions: characters 2–3 become ddd and characters 5–13 become telFixo. For
            // example, str "xx12y345678901" gives ddd "12" and telFixo "345678901", dialed as
            // tel:12345678901.
            var ddd = str.Substring(2, 2);
            var telFixo = str.Substring(5,9);

            // The two parts are joined with nothing between them; the platform passes the tel: URI
            // to the phone dialer.
            Device.OpenUri(new Uri(String.Format("tel:{0}", ddd+telFixo)));
            await Task.FromResult(true);
        }

    }
}
