/*
 * Persists push-notification state as key/value settings, with each static property reading a
 * typed default and writing through AddOrUpdateValue. The store is resolved from
 * CommonModule.Container on every access, so CommonModule.Configure must have run first; until
 * then Container is null and any property access throws. Nothing is cached, so values written here
 * are seen by every later read.
 */
namespace SELLEZO.SGAProfessor.Core.Helpers
{
    public static class CommonProperties
    {
        #region Chaves

        /// <summary>
        /// Storage keys; changing one loses values already saved under the old name.
        /// </summary>
        private const string HasPushActionKey = "has_push_notification_behavior";
        private const string IsFirebaseRegisteredKey = "is_firebase_registered_new";
        private const string IsSameFirebaseRegisteredKey = "is_same_firebase_key";
        private const string FirebaseTokenKey = "firebase_token_key";
        private const string OSTokenKey = "os_token_key";
        private const string TopicoKey = "os_topico_key";
        private const string ReceberNotificacoesInstitucionalKey = "receber_notificacoes_institucional_key";
        private const string HasNewNotificationsKey = "has_new_notifications_key";
        #endregion

        #region Valores Padrão

        /// <summary>
        /// Returned when a key was never written; tokens default to empty, flags to false.
        /// </summary>
        private static readonly bool HasPushActionDefault = false;
        private static readonly bool IsFirebaseRegisteredDefault = false;
        private static readonly bool IsSameFirebaseRegisteredKeyDefault = false;
        private static readonly string FirebaseTokenDefault = string.Empty;
        private static readonly string OSTokenDefault = string.Empty;
        /// <summary>
        /// An unset topic reads back as the institutional topic rather than empty.
        /// </summary>
        private static readonly string OSTopicoDefault = CommonConstants.TopicoInstitucional;
        private static readonly bool ReceberNotificacoesInstitucionalDefault = false;
        private static readonly bool HasNewNotificationsDefault = false;

        #endregion

        /// <summary>
        /// Comes from CommonModule.Container, whereas ApplicationPropertiesProfessor uses
        /// SELLEZOIocContainer.Current, so the two helpers depend on different container setup.
        /// </summary>
        private static Framework.Mobile.Core.Interfaces.ISMCSettings AppSettings
        {
            get
            {
                return IoC.CommonModule.Container.Create<Framework.Mobile.Core.Interfaces.ISMCSettings>();
            }
        }
        #region Propriedades

        public static bool HasPushAction
        {
            get { return AppSettings.GetValueOrDefault(HasPushActionKey, HasPushActionDefault); }
            set { AppSettings.AddOrUpdateValue(HasPushActionKey, value); }
        }

        /// <summary>
        /// IsSameFirebaseRegistered and IsFirebaseRegistered are separate flags under separate
        /// keys; setting one does not touch the other.
        /// </summary>
        public static bool IsSameFirebaseRegistered
        {
            get { return AppSettings.GetValueOrDefault(IsSameFirebaseRegisteredKey, IsSameFirebaseRegisteredKeyDefault); }
            set { AppSettings.AddOrUpdateValue(IsSameFirebaseRegisteredKey, value); }
        }

        public static bool IsFirebaseRegistered
        {
            get { return AppSettings.GetValueOrDefault(IsFirebaseRegisteredKey, IsFirebaseRegisteredDefault); }
            set { AppSettings.AddOrUpdateValue(IsFirebaseRegisteredKey, value); }
        }

        /// <summary>
        /// Identifica se o usuário optou por receber informativos institucionais.
        /// </summary>
        /// <value><c>true</c> se receber notificacoes institucional; caso contrário, <c>false</c>.</value>
        public static bool ReceberNotificacoesInstitucional
        {
            get { return AppSettings.GetValueOrDefault(ReceberNotificacoesInstitucionalKey, ReceberNotificacoesInstitucionalDefault); }
            set { AppSettings.AddOrUpdateValue(ReceberNotificacoesInstitucionalKey, value); }
        }

        /// <summary>
        /// Empty until a token is saved; callers can test it with IsNullOrEmpty.
        /// </summary>
        public static string FirebaseToken
        {
            get
            {
                return AppSettings.GetValueOrDefault(FirebaseTokenKey, FirebaseTokenDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(FirebaseTokenKey, value);
            }
        }

        public static string OSToken
        {
            get { return AppSettings.GetValueOrDefault(OSTokenKey, OSTokenDefault); }
            set { AppSettings.AddOrUpdateValue(OSTokenKey, value); }
        }

        /// <summary>
        /// Returns CommonConstants.TopicoInstitucional until another topic is stored.
        /// </summary>
        public static string TopicoCorrente
        {
            get { return AppSettings.GetValueOrDefault(TopicoKey, OSTopicoDefault); }
            set { AppSettings.AddOrUpdateValue(TopicoKey, value); }
        }

        public static bool HasNewNotifications
        {
            get { return AppSettings.GetValueOrDefault(HasNewNotificationsKey, HasNewNotificationsDefault); }
            set { AppSettings.AddOrUpdateValue(HasNewNotificationsKey, value); }
        }
        #endregion
    }
}
