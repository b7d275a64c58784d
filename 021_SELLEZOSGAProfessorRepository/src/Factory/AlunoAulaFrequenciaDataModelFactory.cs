/*
 * Converts attendance-per-lesson records between the domain entity and the repository data model,
 * in both directions. Each single-record Create copies the same eleven properties one by one, so a
 * round trip keeps every copied value. The two ToList overloads apply the matching Create to each
 * element of a sequence. A null input gives null output at both levels.
 */
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Repository.DataModel;
using System.Collections.Generic;

namespace SELLEZO.SGAProfessor.Repository.Factory
{
    public class AlunoAulaFrequenciaDataModelFactory
    {
        /// <summary>
        /// Entity to data model: a null entity returns null instead of throwing, and ToList relies
        /// on this for null elements.
        /// </summary>
        public static AlunoAulaFrequenciaDataModel Create(AlunoAulaFrequencia model)
        {
            if (model == null)
                return null;

            return new AlunoAulaFrequenciaDataModel
            {
                SeqAula = model.SeqAula,
                CodigoAluno = model.CodigoAluno,
                CodigoProfessor = model.CodigoProfessor,
                NomeAluno = model.NomeAluno,
                TotalAulasSemetre = model.TotalAulasSemetre,
                TotalFaltasAluno = model.TotalFaltasAluno,
                PercentualFaltasAluno = model.PercentualFaltasAluno,
                QuantidadeFaltaPermitida = model.QuantidadeFaltaPermitida,
                QuantidadeFaltaAluno = model.QuantidadeFaltaAluno,
                CodigoPessoa = model.CodigoPessoa,
                ImpedeAlteracao = model.ImpedeAlteracao
            };
        }

        /// <summary>
        /// A null sequence returns null, not an empty list. A null element becomes a null entry, so
        /// the result has the same count and order as the input; for example, three items with one
        /// null give a list of three.
        /// </summary>
        public static IList<AlunoAulaFrequenciaDataModel> ToList(IEnumerable<AlunoAulaFrequencia> alunoAulaFrequencias)
        {
            if (alunoAulaFrequencias == null)
                return null;

            var retorno = new List<AlunoAulaFrequenciaDataModel>();

            foreach (var item in alunoAulaFrequencias)
            {
                retorno.Add(Create(item));
            }

            return retorno;
        }

        /// <summary>
        /// Data model to entity, copying the same properties as the other Create; a property added
        /// to one mapping must be added to both.
        /// </summary>
        public static AlunoAulaFrequencia Create(AlunoAulaFrequenciaDataModel model)
        {
            if (model == null)
                return null;

            return new AlunoAulaFrequencia
            {
                SeqAula = model.SeqAula,
                CodigoAluno = model.CodigoAluno,
                CodigoProfessor = model.CodigoProfessor,
                NomeAluno = model.NomeAluno,
                TotalAulasSemetre = model.TotalAulasSemetre,
                TotalFaltasAluno = model.TotalFaltasAluno,
                PercentualFaltasAluno = model.PercentualFaltasAluno,
                QuantidadeFaltaPermitida = model.QuantidadeFaltaPermitida,
                QuantidadeFaltaAluno = model.QuantidadeFaltaAluno,
                CodigoPessoa = model.CodigoPessoa,
                ImpedeAlteracao = model.ImpedeAlteracao
            };
        }

        /// <summary>
        /// Mirrors the other ToList: null in gives null out, and each element goes through Create,
        /// so null elements stay as null entries.
        /// </summary>
        public static IList<AlunoAulaFrequencia> ToList(IEnumerable<AlunoAulaFrequenciaDataModel> alunosAulaFrequencia)
        {
            if (alunosAulaFrequencia == null)
                return null;

            var retorno = new List<AlunoAulaFrequencia>();

            foreach (var item in alunosAulaFrequencia)
            {
                retorno.Add(Create(item));
            }

            return retorno;
        }
    }
}
