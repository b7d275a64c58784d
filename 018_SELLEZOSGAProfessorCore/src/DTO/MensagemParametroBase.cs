/*
 * Gives the message parameter DTOs a shared, settable application type.
 */
using SELLEZO.SGAProfessor.Core.Enumerators;

namespace SELLEZO.SGAProfessor.Core.DTO
{
    public abstract class MensagemParametroBase
    {
        public TipoAplicacao TipoAplicacao { get; set; }
    }
}
