/*
 * Holds the group code used as the parameter for fetching a group's participants, plus the
 * inherited application type.
 */
namespace SELLEZO.SGAProfessor.Core.DTO
{
    public class BuscarParticipantesGrupoParametroDTO : MensagemParametroBase
    {
        public int CodigoGrupo { get; set; }

        public BuscarParticipantesGrupoParametroDTO() { }

        /// <summary>
        /// TipoAplicacao stays at the enum default here; use the next overload to set it.
        /// </summary>
        public BuscarParticipantesGrupoParametroDTO(int codigoGrupo)
        {
            this.CodigoGrupo = codigoGrupo;
        }

        public BuscarParticipantesGrupoParametroDTO(int codigoGrupo, SELLEZO.SGAProfessor.Core.Enumerators.TipoAplicacao tipoAplicacao)
        {
            this.CodigoGrupo = codigoGrupo;
            this.TipoAplicacao = tipoAplicacao;
        }
    }
}
