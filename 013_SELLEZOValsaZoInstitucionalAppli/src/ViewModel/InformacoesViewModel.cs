namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel
{
    using Resources;
    using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
    using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
    using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
    using SELLEZO.ValsaZo.Institucional.Application.Service;
    using SELLEZO.ValsaZo.Institucional.Application.Service.Interface;
    using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
    using System;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Xamarin.Forms;

    /// <summary>
    /// Modelo de visualização Informações sobre DorraNor.
    /// </summary>
    public class InformacoesViewModel:SELLEZOBaseServiceViewModel, IInformacoesViewModel
    {
        /// <summary>
        /// Obtém ou Define as Informações 
        /// </summary>
        private InfoViewModel _informacoes;
        public InfoViewModel Informacoes
        {
            get
            {
                return _informacoes;
            }
            set
            {
                _informacoes = value;
                RaisedPropertyChanged(() => Informacoes);
            }
        }

        /// <summary>
        /// Obtém ou define o Serviço Institucional
        /// </summary>
        private IInstitucionalAppService _institucionalAppService;

        /// <summary>
        /// Construtor Informações
        /// </summary>
        /// <param name="navigation"> Serviço de navegação</param>
        /// <param name="institucionalAppService">Serviço institucional</param>
        public InformacoesViewModel(ISMCNavigationService navigation, IInstitucionalAppService institucionalAppService) : base(navigation)
        {
            _institucionalAppService = institucionalAppService;
            // Loading is queued on the main thread so the constructor returns without waiting for
            // the repository.
            Device.BeginInvokeOnMainThread(async () => await CarregarInformacoes());

        }
       
        /// <summary>
        /// Evento disparado quando a página aparece na tela
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            // Retries only while nothing is loaded, such as after the service returned null; if
            // the constructor's load is still pending, both loads run.
            if (Informacoes == null)
            {
                Device.BeginInvokeOnMainThread(async () => await CarregarInformacoes());
            }
        }

        /// <summary>
        /// Carrega as informações da tela de Informações
        /// </summary>
        public async Task CarregarInformacoes()
        {
            Informacoes = await _institucionalAppService.RecuperarInformacoes();             
        }

        /// <summary>
        /// Comando que abre o browser no link externo
        /// </summary>
        private ICommand carregarLinkExternoCommand;
        public ICommand CarregarLinkExternoCommand
        {
            get
            {
                // Created on first read and cached, so every binding shares one Command instance.
                return carregarLinkExternoCommand ?? (carregarLinkExternoCommand = new Command(async () => await CarregarLinkExterno()));
            }
        }


        /// <summary>
        /// Recupera as Informações
        /// </summary>
        /// <returns>Retorna task de informações</returns>
        public async Task<string> RecuperarInformacoes()
        {
            // Throws NullReferenceException when the service returns null for missing or
            // unreadable content.
            var infos = await _institucionalAppService.RecuperarInformacoes();

            return infos.TextoApresentacao;
        }


        /// <summary>
        /// Carrega Link Externo no browser 
        /// </summary>
        private async Task CarregarLinkExterno()
        {
            // Does nothing if Informacoes is not loaded yet or LinkAcessoExterno is null or not an
            // absolute address.
            Uri link;
            if (Informacoes != null && Uri.TryCreate(Informacoes.LinkAcessoExterno, UriKind.Absolute, out link))
            {
                Device.OpenUri(link);
            }
            await Task.FromResult(true);
        }
    }
}
