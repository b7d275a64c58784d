/*
 * Sends Firebase Analytics events for page views, custom events and errors. Event names combine a
 * fixed prefix with aluno, professor or a caller category.
 */
using Android.OS;
using Firebase.Analytics;
using SELLEZO.Mobile.Droid.Firebase;
using SELLEZO.SGAProfessor.Core.Firebase;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Droid1.GoogleAnalytics
{
    /// <summary>
    /// Routes page views, events and exceptions to Firebase through one shared
    /// SELLEZOFirebaseAnalytics instance held in a static field.
    /// </summary>
    public class SELLEZOGoogleAnalytics : Framework.Mobile.Core.Interfaces.ISMCGoogleAnalytics
    {
        private static FirebaseAnalytics GAInstance;
        /// <summary>
        /// Created only by GetGASInstance. The instance methods all call thisRef, so GetGASInstance
        /// must run first, as MainActivity.SELLEZOOnCreate does.
        /// </summary>
        private static SELLEZOFirebaseAnalytics thisRef;

        public SELLEZOGoogleAnalytics()
        {

        }

        /// <summary>
        /// Lazily creates one shared instance without locking, so it should first be called from
        /// one thread.
        /// </summary>
        public static SELLEZOFirebaseAnalytics GetGASInstance()
        {
            if (thisRef == null)
                thisRef = new SELLEZOFirebaseAnalytics();

            return thisRef;
        }

        public void TrackApplicationPage(string pageNameToTrack)
        {
            var firebaseParameters = new SELLEZOFirebaseAnalyticsItem { FirebaseParameter = "screen_view", Value = pageNameToTrack };

            // The check ignores case and tests "professor" first, so a page named like
            // "AlunoProfessorPage" is logged as a professor event. Pages matching neither word go
            // to the generic event.
            if (pageNameToTrack.ToLower().Contains("professor"))
                thisRef.LogEvent("zenderen_mobile_professor", firebaseParameters);
            else if (pageNameToTrack.ToLower().Contains("aluno"))
                thisRef.LogEvent("zenderen_mobile_aluno", firebaseParameters);
            else
                thisRef.LogEvent("zenderen_mobile", firebaseParameters);
        }

        public void TrackApplicationEvent(string gaEventCategory, string eventToTrack)
        {
            var firebaseParameters = new SELLEZOFirebaseAnalyticsItem { FirebaseParameter = eventToTrack, Value = eventToTrack };

            // The category becomes part of the event name, e.g. category "login" logs
            // "zenderen_mobile_login".
            thisRef.LogEvent($"zenderen_mobile_{gaEventCategory}", firebaseParameters);
        }

        /// <summary>
        /// A fixed version suffix is appended to the message, so "Timeout" is logged as "Timeout /
        /// v.2.3.04".
        /// </summary>
        public void TrackApplicationException(string exceptionMessageToTrack)
        {
            var firebaseParameters = new SELLEZOFirebaseAnalyticsItem { FirebaseParameter = "exception", Value = exceptionMessageToTrack + " / v.2.3.04" };

            thisRef.LogEvent($"zenderen_mobile_exception", firebaseParameters);
        }

        public void TrackApplicationFatalException(string exceptionMessageToTrack)
        {
            // Logs exactly the same event and parameter as TrackApplicationException, so fatal and
            // non-fatal errors cannot be told apart in the data.
            var firebaseParameters = new SELLEZOFirebaseAnalyticsItem { FirebaseParameter = "exception", Value = exceptionMessageToTrack + " / v.2.3.04" };

            thisRef.LogEvent($"zenderen_mobile_exception", firebaseParameters);
        }

        public void TrackApplicationEventAluno(string eventToTrack)
        {
            // Screen-style aluno events use the aluno_view parameter, while errors use aluno_error
            // under the same event name.
            var firebaseParameters = new SELLEZOFirebaseAnalyticsItem { FirebaseParameter = "aluno_view", Value = eventToTrack };

            thisRef.LogEvent($"zenderen_mobile_aluno", firebaseParameters);
        }

        public void TrackApplicationEventErrorAluno(string eventToTrack)
        {
            var firebaseParameters = new SELLEZOFirebaseAnalyticsItem { FirebaseParameter = "aluno_error", Value = eventToTrack + " / v.2.3.04" };

            thisRef.LogEvent($"zenderen_mobile_aluno", firebaseParameters);
        }

        public void TrackApplicationEventErrorProfessor(string eventToTrack)
        {
            // Error values carry the version suffix; views logged by
            // TrackApplicationEventProfessor do not.
            var firebaseParameters = new SELLEZOFirebaseAnalyticsItem { FirebaseParameter = "professor_error", Value = eventToTrack + " / v.2.3.04" };

            thisRef.LogEvent($"zenderen_mobile_professor", firebaseParameters);
        }

        public void TrackApplicationEventProfessor(string eventToTrack)
        {
            var firebaseParameters = new SELLEZOFirebaseAnalyticsItem { FirebaseParameter = "professor_view", Value = eventToTrack };

            thisRef.LogEvent($"zenderen_mobile_professor", firebaseParameters);
        }
    }
}
