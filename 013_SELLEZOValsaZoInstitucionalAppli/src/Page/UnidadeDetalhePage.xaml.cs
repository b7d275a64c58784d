/*
 * Code-behind for a unit detail page that shows one unit on a map. Each appearance runs
 * InitialConfiguration, which starts analytics tracking when online, forces the parallax update
 * and then calls CarregaInformacoes. That method reads the bound IUnidadeDetalheViewModel and
 * turns the unit's Lat and Lon into a Position. It centers the map on that position with a
 * one-mile radius and adds a pin labeled with NomeMenu, using the HTML-stripped TextoLocalizacao
 * as its address.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Base;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Helper;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace SELLEZO.ValsaZo.Institucional.Application.Page
{
    public partial class UnidadeDetalhePage : SELLEZOBaseContentPage, ISMCPage, IUnidadeDetalhePage
    {
        #region [ Campos ]

        private ISMCConnectivity _connectivity;

        #endregion

        #region Construtor

        public UnidadeDetalhePage(ISMCGoogleAnalytics analytics, ISMCConnectivity connectivity)
            : base(analytics)
        {
            InitializeComponent();

            this.Title = "Unidades";

            // Ajustando Parallax
            this.MainScroll.ParallaxView = this.HeaderView;

            _connectivity = connectivity;
        }
        #endregion

        #region [ Sobrecarga ]

        protected override void OnAppearing()
        {
            base.OnAppearing();
            InitialConfiguration();
        }

        #endregion

        #region [ Métodos Privados ]

        private void InitialConfiguration()
        {
            // Tracking uses a fixed name here rather than the page title.
            if (_connectivity.IsConnected)
            {
                // Começa a endereçar o Analytics para a página atual.
                this.EnableAnalyticsTrackingCurrentPage("Detalhe Unidade-Institucional");
            }

            // Força a chama do método de parallax
            this.MainScroll.Parallax();
            CarregaInformacoes();
        }

        private void CarregaInformacoes()
        {
            try
            {
                // The as-cast gives null for any other context type; in that case the whole map
                // step is skipped.
                var viewModel = this.BindingContext as IUnidadeDetalheViewModel;

                // Monta Mapa
                if (_connectivity.IsConnected && viewModel != null)
                {
                    Position position = new Position(Convert.ToDouble(viewModel.UnidadeDetalhe.Lat), Convert.ToDouble(viewModel.UnidadeDetalhe.Lon)); // Latitude, Longitude  
                    if (this.MapaLocalizacao != null)
                    {
                        // Display of the user's location is turned off before the map is centered
                        // on the unit.
                        this.MapaLocalizacao.IsShowingUser = false;
                        // Distance.FromMiles(1) frames a region reaching one mile from the unit's
                        // position.
                        this.MapaLocalizacao.MoveToRegion(MapSpan.FromCenterAndRadius(position, Distance.FromMiles(1)));
                        var pin = new Pin
                        {
                            Type = PinType.Place,
                            Position = position,
                            Label =  viewModel.UnidadeDetalhe.NomeMenu,
                            Address = HTMLHelper.HtmlStrip(viewModel.UnidadeDetalhe.TextoLocalizacao)
                        };
                        this.MapaLocalizacao.Pins.Add(pin);
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
