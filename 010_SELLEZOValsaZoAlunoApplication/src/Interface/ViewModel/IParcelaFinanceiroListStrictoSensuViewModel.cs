using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel das parcelas em aberto do aluno stricto sensu.
    /// </summary>
    public interface IParcelaFinanceiroListStrictoSensuViewModel : ISMCViewModel
    {
    }
}
