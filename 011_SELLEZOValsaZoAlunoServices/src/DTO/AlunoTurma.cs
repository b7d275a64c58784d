/*
 * Holds a student's result in one class: its activities, absences against total lessons, approval
 * percentage, and whether absence rectification is shown. JsonRootObject receives it through
 * BuscarDadosAlunoTurmaResult.
 */
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class AlunoTurma
    {
        public List<Atividade> Atividades { get; set; }

        public int Faltas { get; set; }

        public string NomeDisciplina { get; set; }

        public decimal PercentualAprovacao { get; set; }

        public int TotalAulas { get; set; }

        public bool ExibirRetificacaoDeFaltas { get; set; }
    }
}
