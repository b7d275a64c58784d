// Stand-in for the institution's web APIs: one participant of a message group (BuscarParticipantesGrupo).
namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Participante de um grupo de mensagens; o nome vem do usuário quando não é dado.
    /// </summary>
    public class ParticipanteGrupo
    {
        #region [ Propriedades ]

        public int CodigoParticipante { get; set; }

        public int CodigoPessoa { get; set; }

        public string Nome { get; set; }

        public bool Mediador { get; set; }

        public bool RecebeEmail { get; set; }

        public bool RecebeMensagem { get; set; } = true;

        #endregion
    }
}
