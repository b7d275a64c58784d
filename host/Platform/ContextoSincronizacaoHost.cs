// Stands in for Android's main-looper SynchronizationContext: await continuations of the main thread come back through the queue.
using System.Threading;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Sends the continuations posted on the main thread to the <see cref="FilaPrincipalHost"/>.
    /// </summary>
    public class ContextoSincronizacaoHost : SynchronizationContext
    {
        #region Campos

        private readonly FilaPrincipalHost _fila;

        #endregion

        #region Construtor

        public ContextoSincronizacaoHost(FilaPrincipalHost fila)
        {
            _fila = fila;
        }

        #endregion

        #region Métodos

        public override void Post(SendOrPostCallback d, object state)
        {
            _fila.Adicionar(() => d(state));
        }

        /// <summary>
        /// Xamarin.Forms never requires another thread here (IsInvokeRequired is false), so Send runs at once.
        /// </summary>
        public override void Send(SendOrPostCallback d, object state)
        {
            d(state);
        }

        public override SynchronizationContext CreateCopy()
        {
            return new ContextoSincronizacaoHost(_fila);
        }

        #endregion
    }
}
