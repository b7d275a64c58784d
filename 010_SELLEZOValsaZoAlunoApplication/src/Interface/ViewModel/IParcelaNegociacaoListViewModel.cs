using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel das parcelas que podem ser negociadas com cartão.
    /// </summary>
    public interface IParcelaNegociacaoListViewModel : ISMCViewModel
    {
    }
}
