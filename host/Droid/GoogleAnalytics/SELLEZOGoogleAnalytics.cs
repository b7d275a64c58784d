// Stands in for part 020's SELLEZOGoogleAnalytics (SELLEZO.SGAProfessor.Droid1.GoogleAnalytics): no Firebase here, the tracked names are kept in a list.
using System.Collections.Generic;
using SELLEZO.Framework.Mobile.Core.Interfaces;

namespace SELLEZO.SGAProfessor.Droid1.GoogleAnalytics
{
    /// <summary>
    /// Registro de acessos, eventos e erros sem rede: cada chamada guarda "Método: valor" em
    /// <see cref="Registros"/>.
    /// </summary>
    public class SELLEZOGoogleAnalytics : ISMCGoogleAnalytics
    {
        #region Campos

        /// <summary>
        /// Shared by every Track method through Registrar and read by Registros; the list itself is
        /// the lock object, so every access goes through lock (_registros).
        /// </summary>
        private readonly List<string> _registros = new List<string>();

        #endregion

        #region Propriedades

        /// <summary>
        /// O que foi registrado, em ordem.
        /// </summary>
        public IReadOnlyList<string> Registros
        {
            get
            {
                lock (_registros)
                {
                    // ToArray under the lock hands out a snapshot: later calls don't change an
                    // array already returned, and a caller can't add to the list through it.
                    return _registros.ToArray();
                }
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Each Track method only forwards to Registrar with its own name as prefix and sends
        /// nothing anywhere; a null value becomes empty text through string concatenation, e.g.
        /// TrackApplicationPage(null) records "TrackApplicationPage: ".
        /// </summary>
        public void TrackApplicationPage(string pageNameToTrack)
        {
            Registrar(nameof(TrackApplicationPage), pageNameToTrack);
        }

        public void TrackApplicationEvent(string gaEventCategory, string eventToTrack)
        {
            // Category and event are joined with a slash, e.g. ("Login", "Entrar") records
            // "TrackApplicationEvent: Login/Entrar".
            Registrar(nameof(TrackApplicationEvent), gaEventCategory + "/" + eventToTrack);
        }

        public void TrackApplicationException(string exceptionMessageToTrack)
        {
            Registrar(nameof(TrackApplicationException), exceptionMessageToTrack);
        }

        public void TrackApplicationFatalException(string exceptionMessageToTrack)
        {
            Registrar(nameof(TrackApplicationFatalException), exceptionMessageToTrack);
        }

        public void TrackApplicationEventAluno(string eventToTrack)
        {
            Registrar(nameof(TrackApplicationEventAluno), eventToTrack);
        }

        public void TrackApplicationEventErrorAluno(string eventToTrack)
        {
            Registrar(nameof(TrackApplicationEventErrorAluno), eventToTrack);
        }

        public void TrackApplicationEventErrorProfessor(string eventToTrack)
        {
            Registrar(nameof(TrackApplicationEventErrorProfessor), eventToTrack);
        }

        public void TrackApplicationEventProfessor(string eventToTrack)
        {
            Registrar(nameof(TrackApplicationEventProfessor), eventToTrack);
        }

        /// <summary>
        /// Entries are only appended, never removed, so the list grows for the life of the object.
        /// </summary>
        private void Registrar(string metodo, string valor)
        {
            lock (_registros)
            {
                _registros.Add(metodo + ": " + valor);
            }
        }

        #endregion
    }
}
