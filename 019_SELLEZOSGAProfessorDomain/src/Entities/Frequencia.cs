/*
 * Entity carrying only the Id and DataAlteracao inherited from EntityBase.
 */
using SELLEZO.SGAProfessor.Domain.Entities.Base;

namespace SELLEZO.SGAProfessor.Domain.Entities
{
    public class Frequencia : EntityBase
    {
        public Frequencia()
        {
        }
    }
}
