// Stand-in for the institution's web APIs: one recipient's copy of a message: read date and deletion.
using System;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Cópia de uma mensagem para um destinatário.
    /// </summary>
    public class DestinatarioMensagem
    {
        #region [ Propriedades ]

        public int CodigoMensagemDestinatario { get; set; }

        public int CodigoParticipante { get; set; }

        /// <summary>
        /// Data em que o destinatário leu a mensagem; null enquanto não lida.
        /// </summary>
        public DateTime? DataLeitura { get; set; }

        public bool Excluida { get; set; }

        #endregion
    }
}
