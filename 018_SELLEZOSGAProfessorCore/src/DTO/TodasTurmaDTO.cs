/*
 * Parameter object of professor, semester and year strings; each starts as an empty string, so the
 * parameterless constructor never leaves them null.
 */
namespace SELLEZO.SGAProfessor.Core.DTO
{
    public class TodasTurmaDTO
    {
        public string CodigoProfessor { get; set; } = string.Empty;

        public string Semestre { get; set; } = string.Empty;

        public string Ano { get; set; } = string.Empty;

        public TodasTurmaDTO() { }

        public TodasTurmaDTO(string codigoProfessor, string semestre, string ano)
        {
            CodigoProfessor = codigoProfessor;
            Ano = ano;
            Semestre = semestre;
        }
    }
}
