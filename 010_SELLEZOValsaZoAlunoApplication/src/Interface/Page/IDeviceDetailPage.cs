using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    /// <summary>
    /// Página dos detalhes do dispositivo.
    /// </summary>
    public interface IDeviceDetailPage : ISMCPage
    {
    }
}
