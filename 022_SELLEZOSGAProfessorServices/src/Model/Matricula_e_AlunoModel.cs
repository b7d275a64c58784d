/*
 * Describes a student's enrolment in a class, behind IMatriculaDoAlunoModel: student, person,
 * enrolment and class keys as longs, cancellation and trancamento dates that are not nullable and
 * so stay DateTime.MinValue when absent, contact data, and absence totals with a percentage as a
 * double.
 */
using SELLEZO.SGAProfessor.Services.Model.Interface;
using System;

namespace SELLEZO.SGAProfessor.Services.Model
{
    public class Matricula_e_AlunoModel : IMatriculaDoAlunoModel
    {
        public long CodigoAluno { get; set; }

        public long CodigoPessoa { get; set; }

        public int AnoTurma { get; set; }

        public int SemestreTurma { get; set; }

        public long SeqMatricula { get; set; }

        public long SeqTurma { get; set; }

        public DateTime DataCancelamentoPlano { get; set; }

        public DateTime DataTrancamentoPlano { get; set; }

        public string NomeCompleto { get; set; }

        public string DescricaoEmail { get; set; }


        public int TotalAulas { get; set; }

        public int Faltas { get; set; }

        public double PorcentagemFaltas { get; set; }

    }
}
