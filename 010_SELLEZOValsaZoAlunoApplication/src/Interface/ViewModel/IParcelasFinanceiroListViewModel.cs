using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel das parcelas em aberto (emissão do boleto).
    /// </summary>
    public interface IParcelasFinanceiroListViewModel : ISMCViewModel
    {
    }
}
