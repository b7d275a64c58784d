/*
 * Lists what the framework needs from a page: its binding context, its appearing and disappearing
 * events, and a modal initializer slot.
 */
using System;
using SELLEZO.Framework.Mobile.UI.CustomControls.Modal;

namespace SELLEZO.Framework.Mobile.UI.Pages.Interfaces
{
    /// <summary>
    /// Página navegável do framework.
    /// </summary>
    public interface ISMCPage
    {
        object BindingContext { get; set; }

        event EventHandler Appearing;

        event EventHandler Disappearing;

        SELLEZOModalInitializer ModalInitializer { get; set; }
    }
}
