/*
 * A circular image with a fixed dark-grey one-unit border, sized from two static fields that every
 * instance shares.
 */
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
    public class CircleImageCustom : ImageCircle.Forms.Plugin.Abstractions.CircleImage
    {
        public static double CircleHeightRequest;

        public static double CircleWidthRequest;
        public CircleImageCustom()
            : base()
        {
            BorderColor = Color.FromHex("#4d4d4d");
            BorderThickness = 1;
            // The sizes are copied only when an image is constructed, so set them first; later
            // changes leave existing images unchanged.
            this.HeightRequest = CircleHeightRequest;
            this.WidthRequest = CircleWidthRequest;
        }
    }
}
