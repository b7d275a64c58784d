/*
 * Full text of one message with sender and send time; the payload of BuscarMensagemResult.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    public class Mensagem : IDto
    {
        public string Assunto { get; set; }

        public string Conteudo { get; set; }

        public string NomeRemetente { get; set; }

        public DateTime DataEnvio { get; set; }
    }
}
