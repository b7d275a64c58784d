using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.Page
{
    /// <summary>
    /// Página da lista de unidades (aba Unidades).
    /// </summary>
    public interface IListaDeUnidadesPage : ISMCPage
    {
    }
}
