using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel das últimas aulas para avaliar.
    /// </summary>
    public interface IAulaListViewModel : ISMCViewModel
    {
    }
}
