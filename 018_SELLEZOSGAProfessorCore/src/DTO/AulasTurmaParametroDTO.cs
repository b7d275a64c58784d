/*
 * Parameter object carrying CodigoProfessor and SequencialTurma; the empty constructor leaves both
 * at zero.
 */
namespace SELLEZO.SGAProfessor.Core.DTO
{
    public class AulasTurmaParametroDTO
    {
        public AulasTurmaParametroDTO()
        {
        }

        public int CodigoProfessor { get; set; }

        public long SequencialTurma { get; set; }
    }
}
