using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel do menu Mais opções do aluno.
    /// </summary>
    public interface IMaisOpcoesViewModel : ISMCViewModel
    {
    }
}
