namespace SELLEZO.Framework.Mobile.Core
{
    /// <summary>
    /// Estado da conexão do aparelho com a rede.
    /// </summary>
    public interface ISMCConnectivity
    {
        /// <summary>
        /// Indica se o aparelho está conectado.
        /// </summary>
        bool IsConnected { get; }
    }
}
