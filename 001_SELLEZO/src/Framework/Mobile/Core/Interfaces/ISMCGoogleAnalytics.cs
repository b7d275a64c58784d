/*
 * Declares the tracking calls the app makes: page views, categorized events, ordinary and fatal
 * exceptions, and separate event and error calls for Aluno and Professor.
 */
namespace SELLEZO.Framework.Mobile.Core.Interfaces
{
    /// <summary>
    /// Registro de acessos, eventos e erros do aplicativo.
    /// </summary>
    public interface ISMCGoogleAnalytics
    {
        void TrackApplicationPage(string pageNameToTrack);

        /// <summary>
        /// The category is passed apart from the event text, unlike the Aluno and Professor
        /// variants, which take only the event.
        /// </summary>
        void TrackApplicationEvent(string gaEventCategory, string eventToTrack);

        void TrackApplicationException(string exceptionMessageToTrack);

        void TrackApplicationFatalException(string exceptionMessageToTrack);

        void TrackApplicationEventAluno(string eventToTrack);

        void TrackApplicationEventErrorAluno(string eventToTrack);

        void TrackApplicationEventErrorProfessor(string eventToTrack);

        void TrackApplicationEventProfessor(string eventToTrack);
    }
}
