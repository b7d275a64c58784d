/*
 * Extends ISMCViewModel with a settable ParcelaFinanceiro of type ParcelaFinanceiroViewModel. Two
 * InputModel namespaces are imported, and the type binds to whichever one declares it.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel.Financeiro;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// Viewmodel de detalhe de parcela financeiro
    /// </summary>
    public interface IDetalhesParcelaFinanceiroViewModel : ISMCViewModel
    {
        ParcelaFinanceiroViewModel ParcelaFinanceiro { get; set; }
    }
}
