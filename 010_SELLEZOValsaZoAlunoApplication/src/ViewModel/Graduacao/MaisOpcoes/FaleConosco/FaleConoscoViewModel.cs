/*
 * Lists the contact menu entries from the app configuration and opens the chosen entry's URL in
 * the device's external handler. Items is rebuilt from the configuration on each read. Setting
 * SelectedItem to a non-null item with a non-empty URL schedules the open on the UI thread.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.Model;
using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.TypeEnum;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using System.Linq;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using System;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.MaisOpcoes.FaleConosco
{
    public class FaleConoscoViewModel : SELLEZOBaseServiceViewModel, IFaleConoscoViewModel
    {
        private ItemConfiguracao _selectedItem;

        public ObservableCollection<ItemConfiguracao> Items
        {
            get
            {
                // A new collection is returned on every get, filtered to visible entries under the
                // contact menu and sorted by Order. Changes to the configuration therefore appear
                // on the next read.
                return new ObservableCollection<ItemConfiguracao>(ConfiguracaoAppProperties.Configuracao.Item
                            .Where(p => p.Parent == TypeConfiguracao.FaleConoscoMenu && p.IsVisible == true)
                            .OrderBy(p => p.Order));
            }
        }

        private int _tapCounter = 0;
        public ItemConfiguracao SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                if(_selectedItem != null)
                {
                    // The counter starts at 0, so an increment makes it 1 and the open branch
                    // runs. The counter is set back to 0 on either branch.
                    _tapCounter++;
                    if(_tapCounter == 1)
                    {
                        _tapCounter = 0;
                        var url = _selectedItem.Url;
                        // Entries with a null or empty Url are selected without opening anything.
                        if (!string.IsNullOrEmpty(url))
                            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => await this.NavigateToUrl(url));
                    }
                    else
                    {
                        _tapCounter = 0;
                    }
                }
                // A null selection skips the counter and only raises the change notification.
                RaisedPropertyChanged(() => SelectedItem);
            }
        }

        public FaleConoscoViewModel(ISMCNavigationService navigationService) : base(navigationService)
        {
        }

        private async System.Threading.Tasks.Task NavigateToUrl(string url)
        {
            // Constructing the Uri throws UriFormatException for a string that is not a valid
            // absolute URI.
            Device.OpenUri(new Uri(url));
        }
    }
}
