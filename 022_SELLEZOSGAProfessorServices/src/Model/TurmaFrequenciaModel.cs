/*
 * Identifies a class for attendance screens: numeric code, sequence as text, year and semester as
 * shorts, display names for subject, shift, course and unit, and the teacher code.
 */
namespace SELLEZO.SGAProfessor.Services.Model
{
    public class TurmaFrequenciaModel
    {
        public long Codigo { get; set; }

        public string SequencialTurma { get; set; }

        public short Ano { get; set; }

        public short SemestreTurma { get; set; }

        public string NomeDisciplina { get; set; }

        public string Turno { get; set; }

        public string NomeCurso { get; set; }

        public string NomeUnidade { get; set; }

        public int CodigoProfessor { get; set; }
    }
}
