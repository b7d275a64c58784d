// Stand-in for the institution's web APIs: one subject the student is enrolled in, with its class, grades, absences, schedule, material and plan.
using System.Collections.Generic;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Disciplina (turma) em que o aluno está matriculado.
    /// </summary>
    public class DisciplinaAluno
    {
        #region [ Propriedades ]

        public int CodDisciplina { get; set; }

        public long CodTurma { get; set; }

        public string CodTurmaExibicao { get; set; }

        public string NomeDisciplina { get; set; }

        public string SeqPlano { get; set; }

        public string LocalETurno { get; set; }

        public int TotalAulas { get; set; }

        /// <summary>
        /// Se a disciplina aceita pedidos de retificação de falta.
        /// </summary>
        public bool PermiteRetificacao { get; set; }

        public List<AtividadeAluno> Atividades { get; set; } = new List<AtividadeAluno>();

        public List<FaltaAluno> Faltas { get; set; } = new List<FaltaAluno>();

        public List<HorarioAula> Horarios { get; set; } = new List<HorarioAula>();

        public List<MaterialAluno> Materiais { get; set; } = new List<MaterialAluno>();

        public PlanoEnsinoAluno Plano { get; set; }

        #endregion
    }
}
