using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    /// <summary>
    /// Classe de retorno das mensagens Recebidas
    /// </summary>
    public class MensagemRecebida
    {
        /// <summary>
        /// DataLeitura is not nullable, so an unread message deserializes to DateTime.MinValue
        /// unless the server sends a date.
        /// </summary>
        public MensagemRecebida()
        {
        }

        /// <summary>
        /// Assunto da mensagem
        /// </summary>
        public string Assunto { get; set; }

        /// <summary>
        /// Código da mensagem
        /// </summary>
        public int CodigoMensagem { get; set; }

        /// <summary>
        /// Código da mensagem destinatário
        /// </summary>
        public int CodigoMensagemDestinatario { get; set; }

        /// <summary>
        /// Código da pessoa remetente
        /// </summary>
        public int CodigoPessoaRemetente { get; set; }

        /// <summary>
        /// Data de envio
        /// </summary>
        public DateTime DataEnvio { get; set; }

        /// <summary>
        /// Data de leitura
        /// </summary>
        public DateTime DataLeitura { get; set; }

        /// <summary>
        /// Nome do remetente
        /// </summary>
        public string NomeRemetente { get; set; }

        /// <summary>
        /// Total de destinatários
        /// </summary>
        public int QuantidadeDestinatarios { get; set; }

        /// <summary>
        /// Imagem do remetente dessa mensagem
        /// </summary>
        public byte[] ImagemRemetente { get; set; }
    }
}
