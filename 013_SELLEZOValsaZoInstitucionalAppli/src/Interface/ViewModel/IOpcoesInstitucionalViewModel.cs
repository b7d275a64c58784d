using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel
{
    /// <summary>
    /// Modelo de visualização do menu de opções institucionais.
    /// </summary>
    public interface IOpcoesInstitucionalViewModel : ISMCViewModel
    {
    }
}
