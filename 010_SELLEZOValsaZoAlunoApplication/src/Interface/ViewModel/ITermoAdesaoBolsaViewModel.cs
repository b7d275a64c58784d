using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel dos termos de concessão de bolsa.
    /// </summary>
    public interface ITermoAdesaoBolsaViewModel : ISMCViewModel
    {
    }
}
