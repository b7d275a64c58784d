/*
 * Data for one class session up for evaluation, grouping turma, course, unit, date and timing
 * fields. It also has two read-only display properties computed from the stored values. It has no
 * change notification of its own.
 */
using SELLEZO.SGAProfessor.Domain.Enumerators;
using System;

namespace SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu
{
    public class AulaParaAvaliacaoViewModel
    {
        public long Codigo { get; set; }

        public String SequencialTurma { get; set; }

        public Int16 Ano { get; set; }

        public Int16 SemestreTurma { get; set; }

        public String NomeDisciplina { get; set; }

        public String Turno { get; set; }

        public String NomeCurso { get; set; }

        public String NomeUnidade { get; set; }

        /// <summary>
        /// For NomeDisciplina "A" and NomeCurso "B" this gives "A - B". Null parts become empty, so
        /// two nulls give " - ".
        /// </summary>
        public String DescricaoCursoTurma
        {
            get
            {
                return NomeDisciplina + " - " + NomeCurso;
            }
        }

        public DateTime DataAula { get; set; }

        public String DataAulaCorrente
        {
            get
            {
                // "/" in a custom format is replaced by the current culture's date separator. This
                // value is computed on each read.
                return DataAula.ToString("dd/MM/yyyy");
            }
        }

        public DateTime DataLimiteChamada { get; set; }

        public String DescricaoAula { get; set; }

        public String HoraAula { get; set; }

        public String LocalAula { get; set; }

        public Int32 SeqAula { get; set; }

        public Int64 SeqTurma { get; set; }

        public SituacaoExecucaoAula SituacaoExecucaoAula { get; set; }
    }
}
