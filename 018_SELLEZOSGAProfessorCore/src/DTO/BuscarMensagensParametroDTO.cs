/*
 * Carries the participant code and group code used as parameters for fetching messages, inheriting
 * the application type from the shared base.
 */
namespace SELLEZO.SGAProfessor.Core.DTO
{
    public class BuscarMensagensParametroDTO : MensagemParametroBase
    {
        public int CodigoParticipante { get; set; }
        public int CodigoGrupo { get; set; }

        public BuscarMensagensParametroDTO() { }

        public BuscarMensagensParametroDTO(int codigoParticipante, int codigoGrupo)
        {
            this.CodigoParticipante = codigoParticipante;
            this.CodigoGrupo = codigoGrupo;
        }

        /// <summary>
        /// Unlike the two-argument constructor, which leaves TipoAplicacao at the enum's default
        /// (zero) value, this one sets all three properties.
        /// </summary>
        public BuscarMensagensParametroDTO(int codigoParticipante, int codigoGrupo, SELLEZO.SGAProfessor.Core.Enumerators.TipoAplicacao tipoAplicacao)
        {
            this.CodigoParticipante = codigoParticipante;
            this.CodigoGrupo = codigoGrupo;
            this.TipoAplicacao = tipoAplicacao;
        }
    }
}
