/*
 * ScrollView that, on every Scrolled event, shifts the view bound to ParallaxView and on iOS also
 * scales it, driven by ScrollY and a height cached from that view.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Institucional.Application.Control
{
    public class ParallaxScrollView : AlwaysScrollView
    {
        double height;

        public ParallaxScrollView()
        {
            Scrolled += (sender, e) => Parallax();
        }

        public static readonly BindableProperty ParallaxViewProperty = BindableProperty.Create(
        propertyName: "ParallaxView",
        returnType: typeof(View),
        declaringType: typeof(ParallaxScrollView),
        defaultValue: default(View));

        public View ParallaxView
        {
            get { return (View)GetValue(ParallaxViewProperty); }
            set { SetValue(ParallaxViewProperty, value); }
        }

        public void Parallax()
        {
            if (ParallaxView == null || Device.OS == TargetPlatform.Windows || Device.OS == TargetPlatform.WinPhone)
                return;

            // Re-read on each call until a positive height is seen, then kept for the control's
            // lifetime.
            if (height <= 0)
                height = ParallaxView.Height;

            // Scrolling down 100 gives diff -40, so the view rises 40 at scale 1. Pulling past the
            // top to ScrollY -50 gives diff 20, so on iOS with height 200 the view scales to 1.25
            // and shifts down 25, while other platforms reset it.
            var diff = -(int)(ScrollY / 2.5f);
            if (diff < 0)
            {
                ParallaxView.Scale = 1;
                ParallaxView.TranslationY = diff;
            }
            else
            {
                if (Device.OS == TargetPlatform.iOS)
                {
                    var scale = (height + ScrollY * -1);

                    ParallaxView.Scale = scale / height;
                    ParallaxView.TranslationY = -(ScrollY / 2);
                }
                else
                {
                    ParallaxView.Scale = 1;
                    ParallaxView.TranslationY = 0;
                }
            }
        }
    }
}
