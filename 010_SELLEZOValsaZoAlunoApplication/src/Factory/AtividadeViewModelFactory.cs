/*
 * Turns service-layer activity records, singly or as a list, into view models carrying name, grade
 * and value. The list method calls Create for each item, so both paths share the same null
 * handling.
 */
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Application.Factory
{
    public static class AtividadeViewModelFactory
    {
        public static List<AtividadeViewModel> ToViewModelCollection(this List<Atividade> atividades)
        {
            // A null list gives null rather than an empty list, so callers must still check the
            // result for null.
            if (atividades == null) return null;

            List<AtividadeViewModel> atividadesViewModel = new List<AtividadeViewModel>();

            // Input order is kept, and a null entry becomes an empty view model through Create, so
            // the output has exactly as many items as the input.
            foreach (var atividade in atividades)
            {
                atividadesViewModel.Add(Create(atividade));
            }

            return atividadesViewModel;
        }

        public static AtividadeViewModel Create(this Atividade atividade)
        {
            if (atividade != null)
            {
                return new AtividadeViewModel
                {
                    Nome = atividade.Nome,
                    Nota = atividade.Nota,
                    Valor = atividade.Valor
                };
            }
            else
            {
                return new AtividadeViewModel();
            }
        }
    }
}
