using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel da carteirinha virtual do aluno.
    /// </summary>
    public interface ICarteirinhaVirtualViewModel : ISMCViewModel
    {
    }
}
