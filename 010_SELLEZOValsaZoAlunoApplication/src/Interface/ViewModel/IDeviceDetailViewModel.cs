using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel dos detalhes do dispositivo.
    /// </summary>
    public interface IDeviceDetailViewModel : ISMCViewModel
    {
    }
}
