/*
 * Identifies a message to delete by its message code and its recipient-entry code, plus the
 * inherited application type.
 */
namespace SELLEZO.SGAProfessor.Core.DTO
{
    public class ExclusaoMensagemParametroDTO : MensagemParametroBase
    {
        public int CodigoMensagem { get; set; }
        public int CodigoMensagemDestinatario { get; set; }

        public ExclusaoMensagemParametroDTO() { }

        /// <summary>
        /// Both codes are stored as given, without validation; TipoAplicacao keeps its enum default
        /// unless the three-argument overload is used.
        /// </summary>
        public ExclusaoMensagemParametroDTO(int codigoMensagem, int codigoMensagemDestinario)
        {
            this.CodigoMensagem = codigoMensagem;
            this.CodigoMensagemDestinatario = codigoMensagemDestinario;
        }

        public ExclusaoMensagemParametroDTO(int codigoMensagem, int codigoMensagemDestinario, SELLEZO.SGAProfessor.Core.Enumerators.TipoAplicacao tipoAplicacao)
        {
            this.CodigoMensagem = codigoMensagem;
            this.CodigoMensagemDestinatario = codigoMensagemDestinario;
            this.TipoAplicacao = tipoAplicacao;
        }

    }
}
