namespace SELLEZO.Framework.Mobile.Core.Interfaces
{
    /// <summary>
    /// Informações do aparelho.
    /// </summary>
    public interface ISMCDeviceInfo
    {
        /// <summary>
        /// Nome do aparelho.
        /// </summary>
        string DeviceName { get; }
    }
}
