using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel da página da avaliação CPA.
    /// </summary>
    public interface ICPAViewModel : ISMCViewModel
    {
    }
}
