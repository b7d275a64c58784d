/*
 * Converts student class-attendance data between three shapes: a service model becomes a domain
 * entity, and a domain entity becomes a view model. The two list methods call the matching
 * single-item Create for each element. A null argument to any method returns null, not an empty
 * list. When building view models, two display flags are read by position from the helper's
 * Parameters array.
 */
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Services.Model;
using System.Collections.Generic;
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;

namespace SELLEZO.SGAProfessor.Services.Factory
{
    public class AlunoAulaFrequenciaFactory
    {
        /// <summary>
        /// Copies each attendance field from the service model and stamps it with the given
        /// professor code, which is 0 when the caller passes none.
        /// </summary>
        public static AlunoAulaFrequencia Create(AlunoAulaFrequenciaModel model, int codigoProfessor = 0)
        {
            if (model == null)
                return null;

            return new AlunoAulaFrequencia()
            {
                CodigoProfessor = codigoProfessor,
                CodigoPessoa = model.CodigoPessoa,
                CodigoAluno = model.CodigoAluno,
                NomeAluno = model.NomeAluno,
                PercentualFaltasAluno = model.PercentualFaltasAluno,
                QuantidadeFaltaAluno = model.QuantidadeFaltaAluno,
                QuantidadeFaltaPermitida = model.QuantidadeFaltaPermitida,
                TotalFaltasAluno = model.TotalFaltasAluno,
                TotalAulasSemetre = model.TotalAulasSemetre,
                SeqAula = model.SeqAula,
                ImpedeAlteracao = model.ImpedeAlteracao
            };
        }

        /// <summary>
        /// Builds the bindable view model from an entity, and attaches the helper's Command when a
        /// helper is given.
        /// </summary>
        public static AlunoAulaFrequenciaViewModel Create(AlunoAulaFrequencia model, int codigoProfessor = 0,
            ViewmodelPropertiesHelper aditionalProperties = null, bool IsDadosMestres = false, bool contextoOffline = false)
        {
            if (model == null)
                return null;

            // EhExibeLista casts Parameters[1] to bool and EhPermiteLancamentoFrequencia casts
            // Parameters[2]; both are false when no helper is passed. QuantidadeFaltaAlunoReadOnly
            // turns a null absence count into 0.
            return new AlunoAulaFrequenciaViewModel()
            {
                IsDadosMestre = IsDadosMestres,
                CodigoPessoa = model.CodigoPessoa,
                CodigoAluno = model.CodigoAluno,
                NomeAluno = model.NomeAluno,
                PercentualFaltasAluno = model.PercentualFaltasAluno,
                QuantidadeFaltaAluno = model.QuantidadeFaltaAluno,
                QuantidadeFaltaPermitida = model.QuantidadeFaltaPermitida,
                TotalFaltasAluno = model.TotalFaltasAluno,
                TotalAulasSemetre = model.TotalAulasSemetre,
                SeqAula = model.SeqAula,
                EhExibeLista = aditionalProperties != null && (bool)aditionalProperties.Parameters[1] ? true : false,
                EhPermiteLancamentoFrequencia = aditionalProperties != null && (bool)aditionalProperties.Parameters[2] ? true : false,
                Command = aditionalProperties?.Command,
                QuantidadeFaltaAlunoReadOnly = model.QuantidadeFaltaAluno.GetValueOrDefault(),
                ImpedeAlteracao = model.ImpedeAlteracao
            };
        }

        /// <summary>
        /// A null element in the input becomes a null entry in the result, because Create returns
        /// null for it; the output keeps the input's order and count.
        /// </summary>
        public static IList<AlunoAulaFrequencia> ToList(IEnumerable<AlunoAulaFrequenciaModel> alunosAulaFrequencia, int codigoProfessor = 0)
        {
            if (alunosAulaFrequencia == null)
                return null;
            var listaAluno = new List<AlunoAulaFrequencia>();
            foreach (var item in alunosAulaFrequencia)
            {
                listaAluno.Add(Create(item, codigoProfessor));
            }

            return listaAluno;
        }

        /// <summary>
        /// Every element is converted with professor code 0 and with the same helper and flags.
        /// </summary>
        public static IList<AlunoAulaFrequenciaViewModel> ToList(IEnumerable<AlunoAulaFrequencia> alunosAulaFrequencia,
            ViewmodelPropertiesHelper aditionalProperties, bool IsDadosMestres, bool contextoOffline = false)
        {
            if (alunosAulaFrequencia == null)
                return null;
            var listaAluno = new List<AlunoAulaFrequenciaViewModel>();
            foreach (var item in alunosAulaFrequencia)
            {
                listaAluno.Add(Create(item, 0, aditionalProperties, IsDadosMestres, contextoOffline));
            }

            return listaAluno;
        }
    }
}
