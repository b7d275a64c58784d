using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel do suporte técnico.
    /// </summary>
    public interface ISuporteTecnicoViewModel : ISMCViewModel
    {
    }
}
