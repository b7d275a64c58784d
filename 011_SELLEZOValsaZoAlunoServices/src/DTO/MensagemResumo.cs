/*
 * Inbox summary line for one message, including a read flag. BuscarMensagensResult returns a list
 * of these.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class MensagemResumo : IDto
    {
        public long CodMensagem { get; set; }

        public string Assunto { get; set; }

        public bool Lida { get; set; }

        public string NomeRemetente { get; set; }

        public DateTime DataEnvio { get; set; }
    }
}
