using SELLEZO.SGAProfessor.Domain.Entities;
using System.Collections.Generic;

namespace SELLEZO.SGAProfessor.Services.Factory
{
    public static class TurmaFrequenciaFactory
    {
        /// <summary>
        /// CodigoProfessor comes from the caller rather than the model. A null model gives null.
        /// </summary>
        public static TurmaFrequencia New(this Model.TurmaFrequenciaModel model, int CodigoProfessor)
        {
            if (model == null)
                return null;

            return new TurmaFrequencia
            {
                Ano = model.Ano,
                Codigo = model.Codigo,
                SequencialTurma = model.SequencialTurma,
                SemestreTurma = model.SemestreTurma,
                NomeDisciplina = model.NomeDisciplina,
                Turno = model.Turno,
                NomeCurso = model.NomeCurso,
                NomeUnidade = model.NomeUnidade,
                CodigoProfessor = CodigoProfessor
            };
        }

        /// <summary>
        /// Null input gives null. Every element receives the same professor code, and input order
        /// is kept.
        /// </summary>
        public static IList<TurmaFrequencia> ToDomainCollection(this IEnumerable<Model.TurmaFrequenciaModel> turmaFrequencias, int CodigoProfessor)
        {
            if (turmaFrequencias == null)
                return null;

            var result = new List<TurmaFrequencia>();

            foreach (var turmaFrequencia in turmaFrequencias)
            {
                result.Add(turmaFrequencia.New(CodigoProfessor));
            }

            return result;
        }
    }
}
