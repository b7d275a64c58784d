/*
 * Backs a modal news detail screen. It exposes a web view source that raises a change notification
 * each time it is replaced, and a close command that dismisses the modal through the base
 * navigation service.
 */
using SELLEZO.Framework.Mobile.Core;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel
{
    /// <summary>
    /// Modelo de visualizacao Detalhe de Noticias Institucional.
    /// </summary>   
    public class DetalheNoticiaInstitucionalViewModel : SELLEZOBaseServiceViewModel, IDetalheNoticiaInstitucionalViewModel
    {
        /// <summary>
        /// The connectivity service is supplied by the container through the constructor.
        /// </summary>
        ISMCConnectivity _connectivity;

        /// <summary>
        /// Obtém ou define um link para um site
        /// </summary>
        private UrlWebViewSource _url;
        public UrlWebViewSource Url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
                // Notifies bindings so the web view loads the new address.
                RaisedPropertyChanged(() => Url);
            }
        }

        private ICommand _fecharNoticiaCommand;
        public ICommand FecharNoticiaCommand
        {
            get
            {
                // The command is created on first access and then cached, so every binding gets
                // the same instance.
                return _fecharNoticiaCommand ?? (_fecharNoticiaCommand = new Command(async () =>
                {

                    // Pops the top modal page without animation, so it closes this screen only if
                    // it was pushed modally.
                    await Navigation.PopModalAsync(animated: false);
                }));
            }
        }


        /// <summary>
        /// Construtor da Classe.
        /// </summary>
        public DetalheNoticiaInstitucionalViewModel(ISMCNavigationService navigation, ISMCConnectivity connectivity) : base(navigation)
        {
            _connectivity = connectivity;
        }
    }
}
