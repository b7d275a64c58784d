/*
 * Base view model for screens that edit one item: the constructor fills ViewModelItem with a new
 * TViewModel, and replacing it raises a change notification.
 */
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.Resources;

namespace SELLEZO.Framework.Mobile.UI.ViewModels.Base
{
    public abstract class SELLEZOBaseSingleViewModel<TViewModel> : SELLEZOBaseServiceViewModel
        where TViewModel : class, new()
    {       
        #region [ Constructors ]

        /// <summary>
        /// Standard Constructor
        /// </summary>
        /// <param name="navigation">Navigation Service</param>
        public SELLEZOBaseSingleViewModel(ISMCNavigationService navigation)
            : base(navigation)
        {

            //Inicializa ViewModelItem
            ViewModelItem = new TViewModel();
        }
        #endregion

        #region [ Properties ]
        /// <summary>
        /// Item
        /// </summary>
        public virtual TViewModel ViewModelItem
        {
            get
            {
                return _viewModelItem;
            }
            set
            {
                // The setter accepts null and does not compare values, so every assignment, even
                // of the same instance, raises the notification.
                _viewModelItem = value;
                RaisedPropertyChanged(() => ViewModelItem);
            }
        }

        #endregion

        #region [ Attributes ]

        private TViewModel _viewModelItem;

        #endregion
    }
}
