/*
 * Member of a message group: group, participant and person codes, a mediator flag, email and
 * message receipt flags, and image bytes.
 */
namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class Participante
    {
        public int CodigoGrupo { get; set; }

        public int CodigoParticipante { get; set; }

        public int CodigoPessoa { get; set; }

        public bool Mediador { get; set; }

        public string NomeParticipante { get; set; }

        public bool RecebeEmail { get; set; }

        public bool RecebeMensagem { get; set; }

        public byte[] Imagem { get; set; }
    }
}
