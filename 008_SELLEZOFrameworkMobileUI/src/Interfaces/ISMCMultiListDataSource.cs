namespace SELLEZO.Framework.Mobile.UI.Interfaces
{
    /// <summary>
    /// Marca a view model que alimenta mais de uma lista da página.
    /// </summary>
    public interface ISMCMultiListDataSource
    {
    }
}
