/*
 * One subject of the student, returned as a list by BuscarDisciplinasResult. CodTurma is the
 * numeric class key. CodTurmaExibicao is the display form of that key.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class Disciplina : IDto
    {
        public int CodDiciplina { get; set; }

        public long CodTurma { get; set; }

        public string CodTurmaExibicao { get; set; }

        public string NomeDisciplina { get; set; }

        /// <summary>
        /// Kept as a string even though it is a sequence value, so it must be parsed before any
        /// numeric use.
        /// </summary>
        public string SeqPlano { get; set; }

        /// <summary>
        /// Campo de exibição util para apresentar em listas
        /// </summary>
        public string CodigoNomeDisciplina { get; set; }

        public bool ExibirRetificacaoDeFaltas { get; set; }

        public string LocalETurnoDaDisciplina { get; set; }

    }
}
