/*
 * Extension methods that copy class-session attendance entities into view models field by field,
 * either one at a time or for a whole sequence.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using SELLEZO.SGAProfessor.Domain.Entities;
using System.Collections.Generic;

namespace SELLEZO.SGAProfessor.Application.Factory
{
    public static class AulaFrequenciaFactory
    {
        public static AulaFrequenciaViewModel CreateViewModel(this AulaFrequencia model)
        {
            // A null entity yields null instead of throwing, and the collection method relies on
            // this for null elements.
            if (model == null)
            {
                return null;
            }

            return new AulaFrequenciaViewModel
            {
                CodigoProfessor = model.CodigoProfessor,
                DataAula = model.DataAula,
                DataLimiteChamada = model.DataLimiteChamada,
                DescricaoAula = model.DescricaoAula,
                HoraAula = model.HoraAula,
                LocalAula = model.LocalAula,
                LocalFolhaPonto = model.LocalFolhaPonto,
                PermiteEncerrarChamada = model.PermiteEncerrarChamada,
                PermiteLancamentoFrequencia = model.PermiteLancamentoFrequencia,
                SeqAula = model.SeqAula,
                SeqTurma = model.SeqTurma,
                SituacaoExecucaoAula = model.SituacaoExecucaoAula,
                SalvoSomenteLocal = model.SalvoSomenteLocal,
            };
        }

        public static IList<AulaFrequenciaViewModel> ToViewModelCollection(this IEnumerable<AulaFrequencia> aulaFrequencias)
        {
            // A null sequence returns null, not an empty list.
            if (aulaFrequencias == null)
            {
                return null;
            }

            var viewModelList = new List<AulaFrequenciaViewModel>();

            // Null elements become null entries, so the result always has the same count as the
            // input.
            foreach (var model in aulaFrequencias)
            {
                viewModelList.Add(model.CreateViewModel());
            }

            return viewModelList;
        }
    }
}
