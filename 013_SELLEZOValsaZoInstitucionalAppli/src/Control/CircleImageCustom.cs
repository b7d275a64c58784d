/*
 * CircleImage preset whose constructor sets a 1-unit #4d4d4d border and a 50 by 50 size request.
 */
using ImageCircle.Forms.Plugin.Abstractions;
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.Control
{
   public class CircleImageCustom : CircleImage
   {

        public CircleImageCustom()
        {
            this.BorderColor = Color.FromHex("#4d4d4d");
            this.BorderThickness = 1;
            this.HeightRequest = 50;
            this.WidthRequest = 50;
        }

    }
}
