/*
 * Custom effect registered under the shared NoShiftEffect name that makes every bottom navigation
 * item show its label, so items keep their position when selected. It relies on the tabbed page's
 * layout.
 */
using SELLEZO.SGAProfessor.Droid1.Native;
using SELLEZO.SGAProfessor.Core.Native;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Google.Android.Material.BottomNavigation;
using Android.Views;

[assembly: ExportEffect(typeof(SELLEZO.SGAProfessor.Droid1.Native.NoShiftEffect), nameof(SELLEZO.SGAProfessor.Core.Native.NoShiftEffect))]
namespace SELLEZO.SGAProfessor.Droid1.Native
{
    public class NoShiftEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            // The effect expects the container's first child to be a ViewGroup and that group's
            // second child to be the bottom navigation bar; otherwise it quietly does nothing.
            if (!(Container.GetChildAt(0) is ViewGroup viewGroup))
                return;

            if (!(viewGroup.GetChildAt(1) is BottomNavigationView bottomNavigationView))
                return;
            
            //https://developer.xamarin.com/releases/android/other_releases/android_support_design_library/android_support_design_library_27.1.0/#XamarinSupportDesignVersion271.0
            bottomNavigationView.LabelVisibilityMode = LabelVisibilityMode.LabelVisibilityLabeled;
        }

        /// <summary>
        /// Nothing is undone on detach, so the label mode stays set.
        /// </summary>
        protected override void OnDetached()
        {
        }
    }
}
