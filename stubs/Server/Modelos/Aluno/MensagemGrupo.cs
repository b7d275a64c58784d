// Stand-in for the institution's web APIs: one message sent in a group, with its recipients.
using System;
using System.Collections.Generic;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Mensagem de um grupo: remetente, texto e destinatários.
    /// </summary>
    public class MensagemGrupo
    {
        #region [ Propriedades ]

        public int CodigoMensagem { get; set; }

        public int CodigoGrupo { get; set; }

        public int CodigoParticipanteRemetente { get; set; }

        public string Assunto { get; set; }

        public string Texto { get; set; }

        public DateTime DataEnvio { get; set; }

        /// <summary>
        /// Se a mensagem também foi mandada por e-mail.
        /// </summary>
        public bool EnviadaPorEmail { get; set; }

        /// <summary>
        /// Se o remetente a excluiu das enviadas.
        /// </summary>
        public bool ExcluidaRemetente { get; set; }

        public List<DestinatarioMensagem> Destinatarios { get; set; } = new List<DestinatarioMensagem>();

        #endregion
    }
}
