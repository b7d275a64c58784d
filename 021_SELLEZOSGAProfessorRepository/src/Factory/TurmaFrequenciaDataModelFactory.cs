/*
 * Extension methods that convert a class attendance listing between the domain TurmaFrequencia and
 * the turma_frequencia row, one at a time and as collections. Null input gives null at every
 * level, and the collection methods keep item order. The two directions differ: AulasForaDoPrazo
 * and AulaSalvaLocalmente are read back into the domain but never written, so a round trip through
 * CreateDataModel resets them to false.
 */
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Repository.DataModel;
using System.Collections.Generic;

namespace SELLEZO.SGAProfessor.Repository.Factory
{
    public static class TurmaFrequenciaDataModelFactory
    {
        /// <summary>
        /// Id and DataAlteracao are not set here, so both stay at their defaults on the new row.
        /// </summary>
        public static TurmaFrequenciaDataModel CreateDataModel(this TurmaFrequencia model)
        {
            if (model == null)
            {
                return null;
            }

            return new TurmaFrequenciaDataModel()
            {
                Ano = model.Ano,
                Codigo = model.Codigo,
                SequencialTurma = model.SequencialTurma,
                SemestreTurma = model.SemestreTurma,
                NomeDisciplina = model.NomeDisciplina,
                Turno = model.Turno,
                NomeCurso = model.NomeCurso,
                NomeUnidade = model.NomeUnidade,
                CodigoProfessor = model.CodigoProfessor
            };
        }

        /// <summary>
        /// A null element in the sequence becomes a null entry in the result rather than being
        /// skipped.
        /// </summary>
        public static IList<TurmaFrequenciaDataModel> ToDataModelCollection(this IEnumerable<TurmaFrequencia> turmaFrequencias)
        {
            if (turmaFrequencias == null)
            {
                return null;
            }

            var lista = new List<TurmaFrequenciaDataModel>();


            foreach (var item in turmaFrequencias)
            {
                lista.Add(item.CreateDataModel());
            }
            return lista;
        }


        /// <summary>
        /// Copies the two flags as well, and this is the only place in this factory where they
        /// reach the domain entity.
        /// </summary>
        public static TurmaFrequencia CreateDomain(this TurmaFrequenciaDataModel model)
        {
            if (model == null)
            {
                return null;
            }

            var retorno = new TurmaFrequencia()
            {
                Ano = model.Ano,
                Codigo = model.Codigo,
                SequencialTurma = model.SequencialTurma,
                SemestreTurma = model.SemestreTurma,
                NomeDisciplina = model.NomeDisciplina,
                Turno = model.Turno,
                NomeCurso = model.NomeCurso,
                NomeUnidade = model.NomeUnidade,
                CodigoProfessor = model.CodigoProfessor,
                AulasForaDoPrazo = model.AulasForaDoPrazo,
                AulaSalvaLocalmente = model.AulaSalvaLocalmente
            };


            return retorno;
        }
        public static IList<TurmaFrequencia> ToDomainCollection(this IEnumerable<TurmaFrequenciaDataModel> turmaFrequencias)
        {
            if (turmaFrequencias == null)
            {
                return null;
            }

            var lista = new List<TurmaFrequencia>();


            foreach (var item in turmaFrequencias)
            {
                lista.Add(item.CreateDomain());
            }
            return lista;
        }
    }
}
