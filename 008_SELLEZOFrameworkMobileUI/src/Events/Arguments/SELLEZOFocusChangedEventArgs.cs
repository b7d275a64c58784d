/*
 * Event data holding a before and after pair of boolean values, given to the constructor as old,
 * then new.
 */
using System;

namespace SELLEZO.Framework.Mobile.UI.Events.Arguments
{
    public class SELLEZOFocusChangedEventArgs : EventArgs
    {
		public bool NewTextValue { get; private set; }
		public bool OldTextValue { get; private set; }

		public SELLEZOFocusChangedEventArgs(bool oldTextValue, bool newTextValue)
		{
			OldTextValue = oldTextValue;
			NewTextValue = newTextValue;
		}
    }
}
