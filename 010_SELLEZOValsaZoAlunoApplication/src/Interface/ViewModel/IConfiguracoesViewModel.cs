using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel das configurações do aluno.
    /// </summary>
    public interface IConfiguracoesViewModel : ISMCViewModel
    {
    }
}
