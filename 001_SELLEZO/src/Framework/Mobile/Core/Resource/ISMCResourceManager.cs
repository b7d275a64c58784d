namespace SELLEZO.Framework.Mobile.Core.Resource
{
    /// <summary>
    /// Marca o gerenciador de recursos de texto do framework.
    /// </summary>
    public interface ISMCResourceManager
    {
    }
}
