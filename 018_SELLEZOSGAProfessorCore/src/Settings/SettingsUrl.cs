/*
 * Holds the service base URLs plus header names for the app version and platform and the version
 * value; UrlBase is the host AutenticacaoHelper sends to the login service.
 */
namespace SELLEZO.SGAProfessor.Core.Settings
{
    public class SettingsUrl
    {
        #region Constantes
        public const string UrlBase = "https://web.university.example/";
        public const string UrlBaseSilverStream = "https://www.university.example/";

        public class Headers
        {
            public const string APPLICATION_VERSION_KEY = "X-ZENDEREN-Mobile-Ver";
            public const string APPLICATION_PLATFORM_KEY = "X-ZENDEREN-Mobile-Platform";
            public const string APPLICATION_VERSION = "2.3.04";
        }
        #endregion
    }
}
