// Stands in for Xamarin.Forms.Platform.Android's device info (screen size and density of the phone).
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Screen of the phone the host plays: 1080 x 1920 pixels at density 3 (360 x 640 units), portrait.
    /// </summary>
    public class InformacaoDispositivoHost : DeviceInfo
    {
        #region Constantes

        public const double Largura = 360;
        public const double Altura = 640;
        public const double Densidade = 3;

        #endregion

        #region Construtor

        public InformacaoDispositivoHost()
        {
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        #endregion

        #region Propriedades

        public override Size PixelScreenSize
        {
            get
            {
                return new Size(Largura * Densidade, Altura * Densidade);
            }
        }

        public override Size ScaledScreenSize
        {
            get
            {
                return new Size(Largura, Altura);
            }
        }

        public override double ScalingFactor
        {
            get
            {
                return Densidade;
            }
        }

        #endregion
    }
}
