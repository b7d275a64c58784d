/*
 * Receives Firebase Cloud Messaging events and turns data messages into local notifications and
 * pending navigation. A message is shown only when its login matches the stored user for its app
 * type and the user's preference for that app type allows it. The tapped notification reopens
 * MainActivity with a HasStackAction extra, and the NotificationInfo and AwakeNavigation stored in
 * NotificationStackManager tell the app which tabbed page and tab to open. Token refreshes update
 * the same CommonProperties fields that MainActivity.TokenProcessing maintains.
 */
using AndroidX.Core.App;
using Android.App;
using Android.Content;
using Android.Graphics;
using Firebase.Messaging;
using SELLEZO.SGAProfessor.Core.PushNotification;
using System;
using Android.Preferences;
using SELLEZO.ValsaZo.Application.NotificationCenter;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Login;
using SELLEZO.ValsaZo.Institucional.Application.Page;
using SELLEZO.SGAProfessor.Core.Util;
using SELLEZO.SGAProfessor.Application.ViewModel;
using System.Threading.Tasks;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.SGAProfessor.Core.PushNotification.Helpers;
using SELLEZO.ValsaZo.Application;

namespace SELLEZO.SGAProfessor.Droid
{
    [Service(Exported = true, Name = "br.dorranor.MyFirebaseMessagingService")]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class MyFirebaseMessagingService : FirebaseMessagingService
    {
        private string key = "notification_counter_key";
        private const string TAG = "MyFirebaseMessagingService";

        #region OVERRIDE FCM

        //MÉTODO PARA VERIFICAR SE O APAARELHO, DO USUÁRIO, MUDOU O TOKEM
        public override void OnNewToken(string refreshedToken)
        {
            try
            {
                FirebaseTokenHelper.IsValid = true;
                // Compared before the stored token is overwritten, so the flag tells whether the
                // refreshed token differs from the stored one.
                CommonProperties.IsSameFirebaseRegistered = CommonProperties.FirebaseToken == refreshedToken;
                CommonProperties.FirebaseToken = refreshedToken;
                CommonProperties.OSToken = refreshedToken;             
                
                Android.Util.Log.Debug(TAG, "Refreshed token: " + refreshedToken);
            }
            catch (Exception)
            {
            }
        }

        //MÉTODO PARA RECEBER NOTIFICAÇÕES
        public override void OnMessageReceived(RemoteMessage message)
        {
            // Exceptions are swallowed, so an app type or tab name that does not parse drops the
            // message without a notification.
            try
            {
                NotificationInfo notificationCenterInfo = null;
                	
                var body = message.GetNotification()?.Body;
                var from = message.From;
                var data = message.Data;

                // Missing keys become empty strings, so the checks below see "" and never null.
                var messageAppType = data.ContainsKey("appType") ? data["appType"] : string.Empty;
                var messageTabCurrentPage = data.ContainsKey("tabCurrentPage") ? data["tabCurrentPage"] : string.Empty;
                var messageDictionary = data.ContainsKey("dictionary") ? data["dictionary"] : string.Empty;
                var messageMessage = data.ContainsKey("message") ? data["message"] : string.Empty;
                var messageLogin = data.ContainsKey("login") ? data["login"] : string.Empty;
                var messageBadge = data.ContainsKey("badge") ? data["badge"] : string.Empty;

                // A message is shown only when it names a login and an app type, that login
                // matches the stored user and notifications are enabled for that app type.
                if (!string.IsNullOrEmpty(messageLogin) && !string.IsNullOrEmpty(messageAppType) && IsAllowedViewingNotification(messageLogin, messageAppType) && IsEnableToReceiveNotification(messageAppType))
                {
                    // The notification is posted before navigation is stored, and it is posted
                    // even when no tab page was sent.
                    SendNotification(messageMessage, messageAppType);

                    // The app type is already known to be non-empty here, so in practice only the
                    // tab page decides whether a NotificationInfo is built. Otherwise null is
                    // stored, replacing any earlier pending navigation.
                    if (!string.IsNullOrWhiteSpace(messageAppType)
                        && !string.IsNullOrWhiteSpace(messageTabCurrentPage))
                    {
                        notificationCenterInfo = CreateNotificationInfo(messageAppType, messageTabCurrentPage, messageDictionary, messageLogin);
                    }

                    NotificationStackManager.NotificationInfo = notificationCenterInfo;
                    // The lambda reads NotificationStackManager.NotificationInfo when it is
                    // invoked, not when it is created, so a later message changes where an earlier
                    // notification leads.
                    NotificationStackManager.AwakeNavigation = () => RedirectToPage(NotificationStackManager.NotificationInfo);
                }
            }
            catch 
            {
            }
        }
       
        void SendNotification(string message, string appType)
        {
            // ClearTop together with SingleTop brings back an existing MainActivity through
            // OnNewIntent instead of stacking a new one.
            var intent = new Intent(this, typeof(MainActivity));

            intent.AddFlags(ActivityFlags.ClearTop | ActivityFlags.SingleTop);

            if (!string.IsNullOrEmpty(appType))
            {
                // Enum.Parse is case-sensitive and throws on unknown names. Aluno and Professor
                // messages get true, so MainActivity starts stack navigation; App messages get
                // false.
                bool hasAction = (ApplicationType)Enum.Parse(typeof(ApplicationType), appType) != ApplicationType.App;
                intent.PutExtra("HasStackAction", hasAction);
            }

            // OneShot makes the PendingIntent usable only once, so the notification cannot open
            // the activity twice.
            var pendingIntent = PendingIntent.GetActivity(this, MainActivity.NOTIFICATION_ID, intent, PendingIntentFlags.OneShot);

            var bigTextStyle = new NotificationCompat.BigTextStyle();

            bigTextStyle.BigText(message);

            var notificationBuilder = new NotificationCompat.Builder(this, MainActivity.CHANNEL_ID)
                                           .SetDefaults((int)NotificationDefaults.All)
                                           .SetSmallIcon(Resource.Drawable.iconNotification)
                                           .SetContentTitle("ZENDEREN Mobile")
                                           .SetContentText(message)
                                           .SetAutoCancel(true)
                                           .SetContentIntent(pendingIntent)
                                           .SetStyle(bigTextStyle);

            // The numeric SDK level must be above 21, so API 22 and later get the brand color and
            // large icon, while older devices show only the small icon.
            if ((int)Android.OS.Build.VERSION.SdkInt > 21)
            {
                notificationBuilder.SetColor((int)Color.ParseColor("#00aea7"))
                                   .SetColorized(true)
                                   .SetLargeIcon(BitmapFactory.DecodeResource(Resources, Resource.Mipmap.backNotification));
            }

            var notificationManager = NotificationManagerCompat.From(this);
            var random = new Random();
            // random.Next(100) yields 0 to 99, so most messages get their own entry; two that draw
            // the same id replace each other.
            notificationManager.Notify(random.Next(MainActivity.NOTIFICATION_ID), notificationBuilder.Build());
        }

        private NotificationInfo CreateNotificationInfo(string appType, string tabPage, string dictionary, string codPessoa)
        {
            // Same case-sensitive parse as in SendNotification, so an app type that passed the
            // earlier checks parses here as well.
            ApplicationType applicationTypeParsed = (ApplicationType)Enum.Parse(typeof(ApplicationType), appType);

            var notification = new NotificationInfo()
            {
                ApplicationType = applicationTypeParsed,
                TabCurrentPage = CreatePageType(tabPage, applicationTypeParsed),
                PushParameters = dictionary,
                CodPessoa = codPessoa
            };

            return notification;
        }

        private PushPageType CreatePageType(string tabPage, ApplicationType appType)
        {
            // For Professor, a MOBILE_COMUNICACAO tab is redirected to MOBILE_CONVERSAS. Every
            // other tab name must match a PushPageType member exactly or Enum.Parse throws.
            if (appType == ApplicationType.Professor && tabPage.Equals(PushPageType.MOBILE_COMUNICACAO.ToString()))
            {
                return PushPageType.MOBILE_CONVERSAS;
            }

            return (PushPageType)Enum.Parse(typeof(PushPageType), tabPage);
        }

        private async void RedirectToPage(NotificationInfo info)
        {
            // Each app type opens its own tabbed page, all looked up in the App assembly. Any
            // other enum value starts no navigation.
            switch (info.ApplicationType)
            {
                case ApplicationType.App:
                    NotificationStackManager.InitializeStack<InstitucionalTabbedPage>(typeof(App).Assembly, info);
                    break;

                case ApplicationType.Aluno:
                        NotificationStackManager.InitializeStack<ValsaZo.Aluno.Application.Page.AlunoTabbedPage>(typeof(App).Assembly, info);
                    break;

                case ApplicationType.Professor:
                        NotificationStackManager.InitializeStack<SELLEZO.SGAProfessor.Application.Page.ProfessorTabbedPage>(typeof(App).Assembly, info);
                    break;
            }
        }

        #endregion

        #region "NOTIFICAÇÕES"

        // As a side effect this sets ApplicationTypeHelper.Current. It runs only after the login
        // check has passed, because of the short-circuit order in OnMessageReceived.
        private bool IsEnableToReceiveNotification(string appType)
        {
            if (string.IsNullOrWhiteSpace(appType))
                return false;

            ApplicationType applicationTypeParsed = (ApplicationType)Enum.Parse(typeof(ApplicationType), appType);

            ApplicationTypeHelper.Current = applicationTypeParsed;

            switch (applicationTypeParsed)
            {
                case ApplicationType.Aluno:
                    // Each app type has its own preference key. A missing key reads as false, so
                    // notifications stay off until the setting has been saved.
                    return GetResourceKey<bool>("receber_notificacoes_aluno_key");
                case ApplicationType.Professor:
                    return GetResourceKey<bool>("notification");
                case ApplicationType.App:
                    return GetResourceKey<bool>("receber_notificacoes_institucional_key");
                default:
                    return false;
            }
        }

        // Reads from the default shared preferences and handles only bool (default false) and
        // string (default null). For any other TReturn the result stays null, which throws on
        // unboxing to a value type and gives null for a reference type.
        private TReturn GetResourceKey<TReturn>(string key)
        {
            object result = null;
            var shared = PreferenceManager.GetDefaultSharedPreferences(this);

            if (typeof(TReturn) == typeof(bool))
            {
                result = shared.GetBoolean(key, false);
            }
            if (typeof(TReturn) == typeof(string))
            {
                result = shared.GetString(key, null);
            }

            return (TReturn)result;
        }

        // An empty stored login accepts every message for that app type. The comparison is
        // case-sensitive, and App messages are always accepted.
        private bool IsAllowedViewingNotification(string codPessoa, string appType)
        {
            ApplicationType applicationTypeParsed = (ApplicationType)Enum.Parse(typeof(ApplicationType), appType);

            switch (applicationTypeParsed)
            {
                case ApplicationType.Aluno:
                    string codPessoaAlunoKey = GetResourceKey<string>("username_aluno_key");
                    return string.IsNullOrEmpty(codPessoaAlunoKey) ? true : codPessoaAlunoKey.Equals(codPessoa);
                case ApplicationType.Professor:
                    string codPessoaProfessorKey = GetResourceKey<string>("username_key");
                    // The professor login is stored encrypted, so it is decrypted with
                    // DecryptForURL before being compared with the message's login.
                    return string.IsNullOrEmpty(codPessoaProfessorKey) ? true : SMCPCLCryto.DecryptForURL(codPessoaProfessorKey).Equals(codPessoa);
                case ApplicationType.App:
                default:
                    return true;
            }
        }
        #endregion

        #region AUTHENTICATION ON EACH APPLICATION STARTUP

        private async Task<bool> IsValidatedAlunoToNavigate()
        {
            return await LoginAlunoViewModel.AuthenticationFromPush();
        }

        private async Task<bool> IsValidatedProfessorToNavigate()
        {
            return await LoginViewModel.AuthenticationFromPush();
        }

        #endregion
    }
}
