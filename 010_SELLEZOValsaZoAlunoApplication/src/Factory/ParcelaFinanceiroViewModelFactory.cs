/*
 * Maps financial installment DTOs to ParcelaFinanceiroViewModel, copying description and due date.
 * The DTO's Status goes into SeqSituacaoTitulo. A null installment yields an empty view model
 * rather than null. The collection method returns null only for a null sequence, so a non-null
 * input always gives one output per element.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel.Financeiro;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory
{
    public static class ParcelaFinanceiroViewModelFactory
    {
        public static ParcelaFinanceiroViewModel Create(this ParcelaFinanceiro parcelaFinanceiro)
        {
            if (parcelaFinanceiro != null)
            {
                return new ParcelaFinanceiroViewModel
                {
                    Descricao = parcelaFinanceiro.Descricao,
                    SeqSituacaoTitulo = parcelaFinanceiro.Status,
                    Vencimento = parcelaFinanceiro.Vencimento
                };
            }

            // Callers always get a non-null object for each element, even when the element itself
            // is null.
            return new ParcelaFinanceiroViewModel();
        }

        public static IList<ParcelaFinanceiroViewModel> ToViewModelCollection(this IEnumerable<ParcelaFinanceiro> parcelaFinanceiroItems)
        {
            if (parcelaFinanceiroItems == null)
            {
                return null;
            }

            var collection = new List<ParcelaFinanceiroViewModel>();
            foreach (var parcelaFinanceiro in parcelaFinanceiroItems)
            {
                collection.Add(parcelaFinanceiro.Create());
            }

            return collection;
        }
    }
}
