/*
 * A plain Page that implements ISMCPage by forwarding BindingContext, Appearing and Disappearing
 * to the Xamarin.Forms base members, so callers going through ISMCPage see the same state as the
 * page, and it adds a settable ModalInitializer.
 */
using SELLEZO.Framework.Mobile.UI.CustomControls.Modal;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using System;
using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.UI.Pages.Base
{
    public class SELLEZOBasePageBase : Page, ISMCPage
    {
        #region ISMCPage

        object ISMCPage.BindingContext
        {
            get { return base.BindingContext; }
            set { base.BindingContext = value; }
        }

        event EventHandler ISMCPage.Appearing
        {
            add { base.Appearing += value; }
            remove { base.Appearing -= value; }
        }

        event EventHandler ISMCPage.Disappearing
        {
            add { base.Disappearing += value; }
            remove { base.Disappearing -= value; }
        }

        #endregion

        public SELLEZOModalInitializer ModalInitializer { get; set; }
    }
}
