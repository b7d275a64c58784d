/*
 * Extension methods that copy class attendance entities into view models, one at a time or for a
 * whole sequence. The copied fields include AulasForaDoPrazo and AulaSalvaLocalmente.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Domain.Entities;
using System.Collections.Generic;

namespace SELLEZO.SGAProfessor.Application.Factory
{
    public static class TurmaFrequenciaFactory
    {
        public static TurmaFrequenciaViewModel CreateViewModel(this TurmaFrequencia model)
        {
            // A null entity returns null, which lets the collection method pass null elements
            // through.
            if (model == null)
            {
                return null;
            }

            return new TurmaFrequenciaViewModel
            {
                Ano = model.Ano,
                Codigo = model.Codigo,
                SequencialTurma = model.SequencialTurma,
                SemestreTurma = model.SemestreTurma,
                NomeDisciplina = model.NomeDisciplina,
                Turno = model.Turno,
                NomeCurso = model.NomeCurso,
                NomeUnidade = model.NomeUnidade,
                AulasForaDoPrazo = model.AulasForaDoPrazo,
                AulaSalvaLocalmente = model.AulaSalvaLocalmente
            };
        }

        public static IList<TurmaFrequenciaViewModel> ToViewModelCollection(this IEnumerable<TurmaFrequencia> turmaFrequencias)
        {
            // A null sequence returns null rather than an empty list. Null elements are kept as
            // null entries, so the counts match.
            if (turmaFrequencias == null)
            {
                return null;
            }

            var viewModelList = new List<TurmaFrequenciaViewModel>();

            foreach (var model in turmaFrequencias)
            {
                viewModelList.Add(model.CreateViewModel());
            }

            return viewModelList;
        }
    }
}
