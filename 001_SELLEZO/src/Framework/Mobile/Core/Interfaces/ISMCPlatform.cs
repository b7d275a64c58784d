namespace SELLEZO.Framework.Mobile.Core.Interfaces
{
    /// <summary>
    /// Plataforma em que o aplicativo executa.
    /// </summary>
    public interface ISMCPlatform
    {
        string Current { get; }
    }
}
