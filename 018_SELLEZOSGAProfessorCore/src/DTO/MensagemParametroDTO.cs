/*
 * Parameter object that adds message and recipient codes to MensagemParametroBase; the
 * constructors fill them, and the third also sets the inherited TipoAplicacao.
 */
using SELLEZO.SGAProfessor.Core.Enumerators;

namespace SELLEZO.SGAProfessor.Core.DTO
{
    public class MensagemParametroDTO : MensagemParametroBase
    {
        public int CodigoMensagem { get; set; }

        /// <summary>
        /// Nullable, so the parameterless constructor leaves it null, while both value constructors
        /// set it.
        /// </summary>
        public int? CodigoMensagemDestinatario { get; set; }

        public MensagemParametroDTO() { }

        public MensagemParametroDTO(int codigoMensagem, int codigoMensagemDestinatario)
        {
            CodigoMensagem = codigoMensagem;
            CodigoMensagemDestinatario = codigoMensagemDestinatario;
        }

        public MensagemParametroDTO(int codigoMensagem, int codigoMensagemDestinatario, TipoAplicacao tipoAplicacao)
        {
            CodigoMensagem = codigoMensagem;
            CodigoMensagemDestinatario = codigoMensagemDestinatario;
            TipoAplicacao = tipoAplicacao;
        }
    }
}
