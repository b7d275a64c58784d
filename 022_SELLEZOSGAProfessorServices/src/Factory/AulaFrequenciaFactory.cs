using SELLEZO.SGAProfessor.Domain.Entities;
using System.Collections.Generic;

namespace SELLEZO.SGAProfessor.Services.Factory
{
    public static class AulaFrequenciaFactory
    {
        public static AulaFrequencia Create(this Model.AulaFrequenciaModel model)
        {
            if (model == null)
                return null;

            return new AulaFrequencia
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
                SalvoSomenteLocal = model.SalvoSomenteLocal
            };
        }

        /// <summary>
        /// Keeps the order of the source sequence, one entity per element.
        /// </summary>
        public static List<AulaFrequencia> ToDomainCollection(this IEnumerable<Model.AulaFrequenciaModel> aulaFrequencias)
        {
            if (aulaFrequencias == null)
                return null;

            var result = new List<AulaFrequencia>();

            foreach (var aulaFrequencia in aulaFrequencias)
            {
                result.Add(aulaFrequencia.Create());
            }

            return result;
        }
    }
}
