/*
 * Per-group message counters for one participant: sent, received and unread-received totals. It
 * also holds the group's name, type code and detail text, and both the internal and the external
 * participant codes.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class QuantidadeMensagemGrupo
    {
        public int CodigoGrupo { get; set; }

        public int CodigoParticipante { get; set; }

        public int CodigoParticipanteExterno { get; set; }

        public int CodigoPessoa { get; set; }

        public int CodigoTipoGrupo { get; set; }

        public string NomeGrupo { get; set; }

        public int TotalMensagensEnviadas { get; set; }

        public int TotalMensagensRecebidas { get; set; }

        public int TotalMensagensRecebidasNaoLidas { get; set; }

        public string DetalhesGrupoMensagem { get; set; }
    }
}
