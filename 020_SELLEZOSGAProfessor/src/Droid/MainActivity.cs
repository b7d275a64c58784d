/*
 * Hosts the Xamarin.Forms app on Android and sets up the platform services around it. OnCreate
 * records the screen size, sets the time zone and culture, creates the notification channel,
 * prepares Firebase and the badge, and only then handles any push extras on the launching intent.
 * SELLEZOOnCreate starts Crashlytics, the renderers, token validation and analytics, and then
 * loads the App. Firebase registration is deferred: InitFirebase only stores TokenProcessing in
 * FirebaseTokenHelper.Refresh, and that routine later fetches the token, updates CommonProperties
 * and subscribes to the current topic. Notification taps come back through OnNewIntent, where the
 * HasStackAction extra set by MyFirebaseMessagingService starts push navigation.
 */
using AndroidX.Core.App;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Webkit;
using Firebase;
using Firebase.Iid;
using Firebase.Messaging;
using FFImageLoading.Forms.Platform;
using ImageCircle.Forms.Plugin.Droid;
using Plugin.CurrentActivity;
using Plugin.Permissions;
using SegmentedControl.FormsPlugin.Android;
using SELLEZO.ValsaZo.Application;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.ValsaZo.Application.NotificationCenter;
using SELLEZO.SGAProfessor.Core.PushNotification;
using SELLEZO.SGAProfessor.Core.PushNotification.Helpers;
using SELLEZO.SGAProfessor.Core.Util;
using SELLEZO.SGAProfessor.Droid.Native.Badge;
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using CarouselView.FormsPlugin.Android;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps.Android;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Application = Xamarin.Forms.Application;
using Firebase.Analytics;
using Android.Widget;
using Xamarin.Forms.Platform.Android;
using System.Globalization;
using Java.Util;
using SELLEZO.SGAProfessor.Droid.Autenticacao;
using System.Runtime;
using Android.Runtime;
using Crashlytics;
using Fabric;
using SELLEZO.Framework.Mobile.Droid1.IoC.Module;
using SELLEZO.ValsaZo.Aluno.Application;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Login;
using SELLEZO.ValsaZo.Institucional.Application.Page;
using SELLEZO.SGAProfessor.Application.Page;
using SELLEZO.SGAProfessor.Application.ViewModel;
using SELLEZO.SGAProfessor.Core.Firebase;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.Interfaces;
using SELLEZO.Framework.Security.Portable;
using Android.Gms.Extensions;
using SELLEZO.SGAProfessor.Droid1.GoogleAnalytics;
using SELLEZO.Framework.Mobile.Droid1;
using System.IO;

namespace SELLEZO.SGAProfessor.Droid
{
    /// <summary>
    /// SingleTop launch mode means an intent aimed at an instance already on top reaches
    /// OnNewIntent instead of creating a second activity. Portrait lock plus the handled
    /// orientation and size changes keep the activity from being recreated on rotation.
    /// </summary>
    [Activity(Label = "SGA Professor", Icon = "@drawable/icon_app", Theme = "@style/MainTheme", LaunchMode = LaunchMode.SingleTop, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : SELLEZOFormsAppCompactMainActivity
    {
        private const string TAG = "MainActivity";
        /// <summary>
        /// Shared with MyFirebaseMessagingService, whose notification builder posts to this
        /// channel. The builder must use this same id or its notifications have no channel on API
        /// 26 and later.
        /// </summary>
        internal static readonly string CHANNEL_ID = "my_notification_channel";
        /// <summary>
        /// Used by MyFirebaseMessagingService both as the PendingIntent request code and as the
        /// exclusive upper bound for random notification ids.
        /// </summary>
        internal static readonly int NOTIFICATION_ID = 100;

        /// <summary>
        /// Register the device for push notification.
        /// </summary>
        /// <returns>The token processing.</returns>
        async Task TokenProcessing()
        {
            try
            {
                Android.Util.Log.Info("RegistrationIntentService", "Calling InstanceID.GetToken");

                // ConfigureAwait(false) means the rest of this method may run off the UI thread.
                var result = await Firebase.Iid.FirebaseInstanceId.Instance.GetInstanceId().AsAsync<IInstanceIdResult>().ConfigureAwait(false);

                var token = result.Token;

                // Compared before FirebaseToken is overwritten below, so the flag records whether
                // the fetched token matches the one stored earlier.
                CommonProperties.IsSameFirebaseRegistered = CommonProperties.FirebaseToken == token;

                // The token is stored again when the device was never registered, the stored token
                // is blank, or the token changed. Otherwise only the topic subscription is
                // repeated.
                if (!CommonProperties.IsFirebaseRegistered || string.IsNullOrWhiteSpace(CommonProperties.FirebaseToken) || !CommonProperties.IsSameFirebaseRegistered)
                {
                    try
                    {
                        CommonProperties.FirebaseToken = token;
                        CommonProperties.OSToken = token;
                        // If the subscription below throws, the catch turns IsValid back to false,
                        // even though the new token has already been stored.
                        FirebaseTokenHelper.IsValid = true;

                        if (!String.IsNullOrEmpty(CommonProperties.TopicoCorrente))
                        {
                            SubscribeToTopics(CommonProperties.FirebaseToken,CommonProperties.TopicoCorrente);
                        }

                    }
                    catch (Exception)
                    {
                        FirebaseTokenHelper.IsValid = false;
                    }
                }
                else
                {
                    try
                    {                        
						FirebaseTokenHelper.IsValid = true;
                        if (!String.IsNullOrEmpty(CommonProperties.TopicoCorrente))
                        {
                            SubscribeToTopics(CommonProperties.FirebaseToken, CommonProperties.TopicoCorrente);
                        }
                    }
                    catch (Exception)
                    {
                    }                    
                }

                // Reached on both branches, so Crashlytics gets the user names after every
                // successful token fetch.
                SetUserCrashlytics();
            }
            catch (Exception)
            {
                Android.Util.Log.Debug("RegistrationIntentService", "Failed to get a registration token");
            }
        }

        private void SubscribeToTopics(string token, string topic = null)
        {
            // Only the topic is passed to Firebase; the subscription belongs to the device's
            // installation and not to the token string.
            FirebaseMessaging.Instance.SubscribeToTopic(topic);
        }
    

        protected override void OnCreate(Bundle bundle)
        {
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            // Flags must be set before Forms.Init or the experimental CarouselView stays disabled.
            Forms.SetFlags("CarouselView_Experimental");
            
            Forms.Init(this, bundle);            

            // Pixels divided by density give device-independent units. For example, 1920 px at
            // density 3.0 gives 640, and 1080 px at 2.75 gives 392.7, which the int cast below
            // truncates to 392.
            double height = Resources.DisplayMetrics.HeightPixels / this.Resources.DisplayMetrics.Density;
            double width = this.Resources.DisplayMetrics.WidthPixels / this.Resources.DisplayMetrics.Density;

            // Assigned before base.OnCreate runs, so the value is already in place when the Forms
            // app is loaded.
            App.ScreenSize = new Size((int)width, (int)height);
            
            base.OnCreate(bundle);

            DefinirTimeZone();

            CreateNotificationChannel();

            InitFirebase();

            InitBadge();
            // Handles a notification tap that started the activity. Taps that arrive while it is
            // already running go through OnNewIntent.
            ExecuteStackNavigation(Intent);

            CrossCurrentActivity.Current.Init(this, bundle);
        }

        private static void ByPassSSLError()
        {
            ServicePointManager.ServerCertificateValidationCallback += (sender, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Any failure while creating or clearing the badge is swallowed, so startup continues
        /// without it.
        /// </summary>
        private void InitBadge()
        {
            try
            {
                CrossBadge.Current = new BadgeImplementation();
                CrossBadge.Current.ClearBadge();
            }
            catch { }
        }

        private void SetUserCrashlytics()
        {
            try
            {
                if (!string.IsNullOrEmpty(SELLEZO.SGAProfessor.Core.Helpers.ApplicationPropertiesProfessor.UserName))
                {
                    Crashlytics.Crashlytics.SetString("Professor", SELLEZO.SGAProfessor.Core.Helpers.ApplicationPropertiesProfessor.UserName);
                }
                if (!string.IsNullOrEmpty(SELLEZO.ValsaZo.Aluno.Application.ApplicationAlunoProperties.UserNameAluno))
                {
                    Crashlytics.Crashlytics.SetString("Aluno", SELLEZO.ValsaZo.Aluno.Application.ApplicationAlunoProperties.UserNameAluno);
                }
            }
            catch { }
        }

        /// <summary>
        /// FirebaseApp must be initialized before any FirebaseInstanceId or FirebaseMessaging call.
        /// When Play Services is missing, Refresh is never assigned and no token is ever fetched
        /// through this activity.
        /// </summary>
        private void InitFirebase()
        {
            try
            {
                FirebaseApp.InitializeApp(this);

                if (FirebaseInstanceId.Instance != null)
                {
                    Android.Util.Log.Debug(TAG, "InstanceID token: " + CommonProperties.FirebaseToken);

                    if (IsPlayServicesAvailable())
                    {
                        FirebaseTokenHelper.Refresh = async (_) => await TokenProcessing();

                        Android.Util.Log.Debug(TAG, "InstanceID token: " + CommonProperties.FirebaseToken);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private static void DefinirTimeZone()
        {
            // Sets the Java default time zone for the whole process, but the culture lines below
            // change only the current thread.
            Java.Util.TimeZone.Default = Java.Util.TimeZone.GetTimeZone("Brazil/East");
            var ptBR = new CultureInfo("pt-BR");
            System.Threading.Thread.CurrentThread.CurrentCulture = ptBR;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ptBR;
        }

        /// <summary>
        /// Both failure cases return false. A non-resolvable error also finishes the activity,
        /// while a resolvable one leaves it running without push registration.
        /// </summary>
        public bool IsPlayServicesAvailable()
        {
            int resultCode = Android.Gms.Common.GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != Android.Gms.Common.ConnectionResult.Success)
            {
                if (!Android.Gms.Common.GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                {
                    Finish();
                }
                return false;
            }

            return true;
        }

        void CreateNotificationChannel()
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                // Notification channels are new in API 26 (and not a part of the
                // support library). There is no need to create a notification
                // channel on older versions of Android.
                return;
            }

            var channel = new NotificationChannel(CHANNEL_ID, "FCM Notifications", NotificationImportance.Default)
            {
                Description = "Firebase Cloud Messages appear in this channel"
            };

            var notificationManager = (NotificationManager)GetSystemService(NotificationService);
            notificationManager.CreateNotificationChannel(channel);
        }

        protected override void SELLEZOOnCreate(Bundle bundle)
        {
            // Forms flags must be set before Forms.Init runs.
            Forms.SetFlags("Visual_Experimental");
            Forms.Init(this, bundle);

            // Started before the renderers and the App are created, so managed exceptions thrown
            // during that setup are already reported.
            InitializeCrashlytics();
            
            CachedImageRenderer.Init(true);
            SegmentedControlRenderer.Init();
            CarouselViewRenderer.Init();
            Xamarin.Essentials.Platform.Init(this, bundle);
            ImageCircleRenderer.Init();
            Xamarin.FormsMaps.Init(this, bundle);

            // Assigned before LoadApplication so the App can use it from its first page.
            TokenManagerHelper.Instance = ValidarTokenAluno.Create();

            // GetGASInstance creates the shared analytics object that every SELLEZOGoogleAnalytics
            // tracking method relies on, so this call must come before any tracking.
            SELLEZOGoogleAnalytics.GetGASInstance().Init(this);

            LoadApplication(new App(SELLEZOFrameworkMobileDroidModule.Create()));
            // Application.Current exists only after LoadApplication, which is why this setting
            // comes last.
            Xamarin.Forms.Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
        }

        private void InitializeCrashlytics()
        {
            Fabric.Fabric.With(this, new Crashlytics.Crashlytics());
            Crashlytics.Crashlytics.HandleManagedExceptions(true);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            EvaluateBadge(intent);
            ExecuteStackNavigation(intent);
        }

        /// <summary>
        /// Reads the badge extra of a notification intent and only logs it.
        /// </summary>
        private void EvaluateBadge(Intent intent)
        {
            var badgeStr = intent.GetStringExtra("badge");

            if (!string.IsNullOrEmpty(badgeStr))
            {
                Android.Util.Log.Info("BADGE VALOR I: ", badgeStr);

                if (!string.IsNullOrWhiteSpace(badgeStr))
                {
                    var badge = int.Parse(badgeStr);
                    Android.Util.Log.Info("BADGE VALOR II: ", badgeStr);
                }
            }
        }
        private void ExecuteStackNavigation(Intent intent)
        {
            try
            {
                // Ordinary launches carry no extras, so nothing happens and the badge is left as
                // it is.
                if (intent == null || intent.Extras == null)
                    return;

                if (intent.Extras.ContainsKey("HasStackAction") &&
                    intent.Extras.GetBoolean("HasStackAction"))
                {
                    // Initialize is sent before Finalize; both go through MessagingCenter with the
                    // sender "ValsaZo".
                    MessagingCenter.Send("ValsaZo", "InitializePushStackManager");
                    MessagingCenter.Send("ValsaZo", "FinalizePushStackManager");
                    // Removing the flag stops the same intent from starting push navigation a
                    // second time.
                    intent.RemoveExtra("HasStackAction");
                }

                // Reached for any intent with extras, whether or not it carried a stack action.
                CrossBadge.Current.ClearBadge();
            }
            catch (Exception ex)
            {
                // Any failure here, including from the badge plugin, is only logged, so a bad
                // intent never stops the activity.
                Android.Util.Log.Error("valsazo", ex.Message);
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            // The permissions plugin gets the result first so that its pending permission requests
            // can complete before the base class handles it.
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
