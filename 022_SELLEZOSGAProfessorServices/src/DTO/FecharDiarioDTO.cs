/*
 * Identifies a class by year, semester and sequence, together with the teacher's person code.
 */
namespace SELLEZO.SGAProfessor.Services.DTO
{
    public class FecharDiarioDTO
    {
        public int AnoTurma { get; set; }

        public int SemestreTurma { get; set; }

        public int SeqTurma { get; set; }

        public int CodPessoaProfessor { get; set; }
    }
}
