/*
 * Reports the current platform as the string form of Xamarin.Forms' Device.OS value.
 */
using SELLEZO.Framework.Mobile.Core.Interfaces;
using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.UI.Platform
{
    public class SELLEZOPlatform : ISMCPlatform
    {
        public string Current
        {
            get
            {
                return Device.OS.ToString();
            }
        }
    }
}
