/*
 * Renderer registered for every NavigationPage that passes each added child view to the base
 * renderer and then checks whether it is an AppCompat Toolbar.
 */
using Android.Content;
using Android.Views;
using AndroidX.AppCompat.Content.Res;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.View;
using AndroidX.Core.Widget;
using Java.Lang;
using Java.Lang.Reflect;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using SELLEZO.SGAProfessor.Droid1.Renderer;
using AndroidX.AppCompat.Graphics.Drawable;
using static Xamarin.Forms.PlatformConfiguration.AndroidSpecific.NavigationPage;

[assembly: ExportRenderer(typeof(NavigationPage), typeof(NavigationPageRenderer))]
namespace SELLEZO.SGAProfessor.Droid1.Renderer
{
    public class NavigationPageRenderer : NavigationRenderer
    {
        public override void OnViewAdded(Android.Views.View child)
        {
            base.OnViewAdded(child);

            var v = child.GetType();
            // The comparison is by exact runtime type, so subclasses of Toolbar do not match.
            if (v == typeof(AndroidX.AppCompat.Widget.Toolbar))
                _ = (AndroidX.AppCompat.Widget.Toolbar)child;
        }
    }
}
