/*
 * Base view model for list screens: it keeps an observable collection of items and one selected
 * item, both of type TViewModel, and reports replacement of either through RaisedPropertyChanged.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.Resources;

namespace SELLEZO.Framework.Mobile.UI.ViewModels.Base
{
    /// <summary>
    /// The new() constraint lets the constructor create an empty SelectedItem, so it starts as a
    /// blank item rather than null.
    /// </summary>
    public abstract class SELLEZOBaseListViewModel<TViewModel> : SELLEZOBaseServiceViewModel
        where TViewModel : class, new()
    {
        #region [ Constructors ]

        /// <summary>
        /// Standard Constructor
        /// </summary>
        /// <param name="navigation">Navigation Service</param>
        public SELLEZOBaseListViewModel(ISMCNavigationService navigation)
            : base(navigation)
        {
            //Inicializa SelectedItem
            SelectedItem = new TViewModel();

            //Inicializa Items
            Items = new ObservableCollection<TViewModel>();
        }

        #endregion

        #region [ Properties ]

        /// <summary>
        /// Items being presented
        /// </summary>
        public virtual ObservableCollection<TViewModel> Items
        {
            get
            {
                return _items;
            }
            set
            {
                // Replacing the whole collection needs this notification; additions and removals
                // inside it are reported by ObservableCollection itself.
                _items = value;
                RaisedPropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// Navigation Item
        /// </summary>
        public virtual TViewModel SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                // Any value, including null, is accepted and announced.
                _selectedItem = value;
                RaisedPropertyChanged(() => SelectedItem);
            }
        }

        #endregion

        #region [ Atributes ]

        private ObservableCollection<TViewModel> _items;

        private TViewModel _selectedItem;

        #endregion

    }
}
