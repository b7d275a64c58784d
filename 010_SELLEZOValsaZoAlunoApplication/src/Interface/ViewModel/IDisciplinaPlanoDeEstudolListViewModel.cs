using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel da lista de disciplinas que abre o plano de ensino da disciplina escolhida.
    /// </summary>
    public interface IDisciplinaPlanoDeEstudolListViewModel : ISMCViewModel
    {
    }
}
