/*
 * Backs the full news list page. It starts a news request as soon as it is built, repeats the
 * request on pull-to-refresh, and opens a picked item's link in a modal web view. A caller may
 * also assign FeedNoticias when navigating here; that assignment and the constructor's load both
 * write the same property, and whichever comes later wins. A null result from the service leaves
 * the current list in place.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using SELLEZO.ValsaZo.Institucional.Services.Model;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.Service.Interface;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel
{
    public class ListaDeNoticiasViewModel : SELLEZOBaseServiceViewModel, IListaDeNoticiasViewModel
    {

        private IInstitucionalAppService _institucionalAppService;
        private ObservableCollection<FeedNoticias> _feedNoticias;
        private FeedNoticias _noticiaSelcionada;
        private bool _isPullToRefreshBusy;
        private ICommand forceRefreshCommand;


        public bool IsPullToRefreshBusy
        {
            get
            {
                return this._isPullToRefreshBusy;
            }
            set
            {
                this._isPullToRefreshBusy = value;
                this.RaisedPropertyChanged(() => this.IsPullToRefreshBusy);
            }
        }
        public FeedNoticias NoticiaSelecionada
        {
            get
            {

                return _noticiaSelcionada;
            }
            set
            {
                _noticiaSelcionada = value;

                // The item is opened and the field cleared before the notification, so the list
                // deselects and the same item can be opened again.
                if (_noticiaSelcionada != null)
                {
                    this.CarregarPagina(_noticiaSelcionada);
                    _noticiaSelcionada = null;
                }
                this.RaisedPropertyChanged(() => this.NoticiaSelecionada);

            }
        }

        public ObservableCollection<FeedNoticias> FeedNoticias
        {
            get { return this._feedNoticias; }
            set
            {
                this._feedNoticias = value;
                this.RaisedPropertyChanged(() => this.FeedNoticias);
            }
        }


        public ICommand ForceRefreshCommand
        {
            get
            {
                return forceRefreshCommand ??
                       (forceRefreshCommand = new Command(async () =>
                       {
                           await CarregarNoticias();
                       }));
            }
        }

        public ListaDeNoticiasViewModel(ISMCNavigationService navigation, IInstitucionalAppService institucionalAppService)
            : base(navigation)
        {
            _institucionalAppService = institucionalAppService;

            // The load starts without the constructor waiting on it, and its work is posted to the
            // main thread so property changes reach the bindings there.
            Task.Run(() =>
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await CarregarInformacoes();
                });
            });
        }

        public override void OnAppearing()
        {
            // Busy only while the feed has not arrived; the load started at construction clears it.
            this.IsBusy = FeedNoticias == null;
            base.OnAppearing();
        }

        public async Task CarregarInformacoes()
        {
            var noticias = await _institucionalAppService.RecuperarNoticias();

            if (noticias != null)
                FeedNoticias = new ObservableCollection<FeedNoticias>(noticias);
            // Cleared whether or not a list came back, which ends the loading state that
            // OnAppearing sets while the feed is null.
            this.IsBusy = false;
        }

        public async Task CarregarNoticias()
        {
            // Used by pull-to-refresh. Unlike CarregarInformacoes, it leaves IsBusy alone and only
            // toggles the refresh indicator.
            IsPullToRefreshBusy = true;
            var noticias = await _institucionalAppService.RecuperarNoticias();
            if (noticias != null)
                FeedNoticias = new ObservableCollection<FeedNoticias>(noticias);
            IsPullToRefreshBusy = false;
        }

        private void CarregarPagina(FeedNoticias noticia)
        {
            this.Navigation.PushModalAsync<IDetalheNoticiaInstitucionalPage, IDetalheNoticiaInstitucionalViewModel>(vm =>
           {
               // Not awaited. It is called only from the selection setter, which passes a non-null
               // item.
               vm.Url = new UrlWebViewSource() { Url = noticia.Link };
           });
        }
    }
}
