using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel do submenu Financeiro.
    /// </summary>
    public interface IMaisOpcoesFinanceiroViewModel : ISMCViewModel
    {
    }
}
