using SELLEZO.Framework.Mobile.Model.Interface;
using SELLEZO.Framework.Mobile.Model.Logging;
using SELLEZO.Framework.Mobile.UI.CustomControls.Modal.Interfaces;
using SELLEZO.Framework.Mobile.UI.Interfaces;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using System;

namespace SELLEZO.Framework.Mobile.UI.ViewModels.Base
{
    /// <summary>
    /// Base for view models that need navigation, dialog, modal and logging services.
    /// </summary>
    public abstract class SELLEZOBaseServiceViewModel : SELLEZOBaseViewModel, ISMCBaseServiceViewModel
    {
        #region [ Attribute ]

        /// <summary>
        /// Navigation Service
        /// </summary>
        public ISMCNavigationService Navigation { get; private set; }

        /// <summary>
        /// Dialog Service
        /// </summary>
        public ISMCDialogService Message { get; set; }

        /// <summary>
        /// Modal
        /// </summary>
        public ISMCModal Modal { get; set; }
        #endregion [ Attribute ]

        #region [ Property ]

        /// <summary>
        /// Logger
        /// </summary>
        public virtual ISMCLogger Logger { get; private set; }
        #endregion [ Property ]

        #region [ Constructor ]

        /// <summary>
        /// Service View Model Constructor
        /// </summary>
        /// <param name="navigation">Navigation service</param>
        public SELLEZOBaseServiceViewModel(ISMCNavigationService navigation)
        {
            // Logger stays null with this constructor; callers must check it before logging.
            Navigation = navigation;
        }

        /// <summary>
        /// Service View Model Constructor
        /// </summary>
        /// <param name="navigation">Navigation service</param>
        /// <param name="logger">Logger service</param>
        public SELLEZOBaseServiceViewModel(ISMCNavigationService navigation, ISMCLogger logger)
        {

            Navigation = navigation;
            Logger = logger;
        }


        #endregion [ Constructor ]
    }
}
