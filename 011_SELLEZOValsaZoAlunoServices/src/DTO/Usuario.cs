/*
 * Logged-in student returned by VerificarLoginResult. It holds the origin code, enrollment, the
 * student, course and unit names, the shift as an AcademicoTurno value, the person code, and the
 * CPA evaluation flag and link.
 */
using SELLEZO.ValsaZo.Aluno.Services.Enumerators;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class Usuario
    {
        public int CodOrigem { get; set; }

        public string Matricula { get; set; }

        public string NomeAluno { get; set; }

        public string NomeCurso { get; set; }

        public bool AvaliacaoCPA { get; set; }

        public string UrlAvaliacaoCPA { get; set; }

        public string NomeUnidade { get; set; }

        public AcademicoTurno Turno { get; set; }

        public int CodigoPessoa { get; set; }
    }
}
