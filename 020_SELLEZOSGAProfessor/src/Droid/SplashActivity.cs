/*
 * Launcher activity that starts MainActivity and closes itself at once.
 */
using AndroidX.AppCompat.App;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;

namespace SELLEZO.SGAProfessor.Droid
{
    /// <summary>
    /// NoHistory together with the Finish call below keeps the splash screen out of the back stack.
    /// </summary>
    [Activity(NoHistory = true, Icon = "@drawable/icon_app", Theme = "@style/Theme.Splash", MainLauncher = true)]
    public class SplashActivity : AppCompatActivity
    {
        /// <summary>
        /// LaunchNextActivity
        /// </summary> 
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Navigate to another activity

            Intent intent = new Intent(this, typeof(MainActivity));

            // ClearTop with SingleTop reuses a running MainActivity, which then gets the intent
            // through OnNewIntent.
            intent.AddFlags(ActivityFlags.ClearTop);
            intent.AddFlags(ActivityFlags.SingleTop);

            StartActivity(intent);
            Finish();

            Log.Info("ValsaZo", "Push notification passed here");

        }
    }

}
