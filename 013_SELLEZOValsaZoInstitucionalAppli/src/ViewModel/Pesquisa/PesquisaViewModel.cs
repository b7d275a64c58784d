/*
 * Backs the Pesquisa detail screen. The content object arrives through the Pesquisa property,
 * which OpcoesInstitucionalViewModel assigns when it pushes the page. CarregarLinkExternoCommand
 * then opens that object's LinkAcessoExterno with the device's URI handler.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.Service.Interface;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.Pesquisa
{
    public class PesquisaViewModel : SELLEZOBaseServiceViewModel, IPesquisaDetalheViewModel
    {
        #region [ Propriedades ]        
        private PesquisaDetalheViewModel _pesquisa;
        public PesquisaDetalheViewModel Pesquisa
        {
            get { return _pesquisa; }
            // Notifies bindings so the screen redraws once the navigation callback assigns the
            // content.
            set { _pesquisa = value; RaisedPropertyChanged(() => Pesquisa); }
        }
        #endregion

        /// <summary>
        /// Serviço de Institucional
        /// </summary>
        private IInstitucionalAppService _institucionalAppService;

        #region " Comandos "

        private ICommand carregarLinkExternoCommand;
        public ICommand CarregarLinkExternoCommand
        {
            get
            {
                // Created once on first access and reused afterwards.
                return carregarLinkExternoCommand
                        ?? (carregarLinkExternoCommand = new Command(async () => await CarregarLinkExterno()));
            }
        }

        #endregion

        #region [ Construtor ]
        public PesquisaViewModel(ISMCNavigationService navigation, IInstitucionalAppService institucionalAppService)
          : base(navigation)
        {
            _institucionalAppService = institucionalAppService;
        }
        #endregion

        #region [ Métodos ]
        /// <summary>
        /// Abre a página com o link para mais informações sobre o serviço
        /// </summary>
        private async Task CarregarLinkExterno()
        {
            // Does nothing if Pesquisa is not loaded yet or LinkAcessoExterno is null or not an
            // absolute address.
            Uri link;
            // With UriKind.Absolute, text that has a scheme such as http passes, while a bare path
            // fails, so TryCreate gives a false result rather than an exception for bad text.
            if (Pesquisa != null && Uri.TryCreate(Pesquisa.LinkAcessoExterno, UriKind.Absolute, out link))
            {
                // Hands the address to the platform, which picks the app that opens it, such as
                // the browser for an http address.
                Device.OpenUri(link);
            }
            // Already-completed task; the work above is synchronous.
            await Task.FromResult(true);
        }
        #endregion
    }
}
