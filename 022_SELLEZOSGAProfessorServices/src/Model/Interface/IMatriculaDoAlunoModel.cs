/*
 * Describes a student's enrollment in a class, with contact details and attendance totals.
 */
using System;

namespace SELLEZO.SGAProfessor.Services.Model.Interface
{
    public interface IMatriculaDoAlunoModel
    {
        /// <summary>
        /// Both plan dates are non-nullable DateTime, so an absent date has to be carried as some
        /// non-null value such as default.
        /// </summary>
        System.DateTime DataCancelamentoPlano { get; set; }
        System.DateTime DataTrancamentoPlano { get; set; }
        long CodigoAluno { get; set; }
        string NomeCompleto { get; set; }
        string DescricaoEmail { get; set; }
        int AnoTurma { get; set; }
        int SemestreTurma { get; set; }
        long SeqMatricula { get; set; }
        long SeqTurma { get; set; }
        long CodigoPessoa { get; set; }


        int TotalAulas { get; set; }
        int Faltas { get; set; }
        /// <summary>
        /// PorcentagemFaltas is a settable field stored beside TotalAulas and Faltas, not computed
        /// by this interface.
        /// </summary>
        double PorcentagemFaltas { get; set; }

    }
}
