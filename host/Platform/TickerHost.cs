// Stands in for Xamarin.Forms.Platform.Android's AndroidTicker (the animation clock).
using Xamarin.Forms.Internals;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Animation clock of a machine without a screen: animations are reported as disabled, so each one
    /// jumps to its final value on the next run of the main-thread queue.
    /// </summary>
    public class TickerHost : Ticker
    {
        #region Campos

        private readonly FilaPrincipalHost _fila;

        #endregion

        #region Construtor

        public TickerHost(FilaPrincipalHost fila)
        {
            _fila = fila;
        }

        #endregion

        #region Propriedades

        public override bool SystemEnabled
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Métodos

        protected override void EnableTimer()
        {
            _fila.Adicionar(SendFinish);
        }

        protected override void DisableTimer()
        {
        }

        #endregion
    }
}
