/*
 * Pairs a button caption with the action to run when that caption is chosen in a dialog; instances
 * come only from New, because both constructors are private.
 */
using System;

namespace SELLEZO.Framework.Mobile.UI.Interfaces
{
    public class SELLEZODialogLabeledAction
    {
        private SELLEZODialogLabeledAction()
        {
        }

        private SELLEZODialogLabeledAction(string label, Action action)
        {
            this.Label = label;
            this.Action = action;
        }
        
        public string Label { get; private set; }
        public Action Action { get; private set; }

        public static SELLEZODialogLabeledAction New(string label, Action action)
        {
            return new SELLEZODialogLabeledAction(label, action);
        }
    }
}
