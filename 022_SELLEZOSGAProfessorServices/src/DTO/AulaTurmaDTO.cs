/*
 * Pairs an int teacher code with a long class sequence.
 */
namespace SELLEZO.SGAProfessor.Services.DTO
{
    public class AulaTurmaDTO
    {
        public int CodigoProfessor { get; set; }

        public long SequencialTurma { get; set; }
    }
}
