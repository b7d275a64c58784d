/*
 * Circular image with a fixed dark grey border one unit thick, sized from two static values shared
 * by all instances.
 */
using ImageCircle.Forms.Plugin.Abstractions;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class CircleImageCustom : CircleImage
    {
        /// <summary>
        /// Each constructor reads these statics once, so they must be set before the images are
        /// created. Until then they hold 0, and the images get zero size requests.
        /// </summary>
        public static double CircleHeightRequest;
        public static double CircleWidthRequest;
        public CircleImageCustom()
        {
            BorderColor = Color.FromHex("#4d4d4d");
            BorderThickness = 1;
            HeightRequest = CircleHeightRequest;
            WidthRequest = CircleWidthRequest;
        }
    }
}
