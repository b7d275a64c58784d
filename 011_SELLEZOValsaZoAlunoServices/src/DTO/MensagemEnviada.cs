using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO
{
    /// <summary>
    /// Classe de retorno das mensagens enviadas
    /// </summary>
    public class MensagemEnviada
    {
        /// <summary>
        /// Nothing is initialized, so ImagemDestinatario stays null when the server sends no image.
        /// </summary>
        public MensagemEnviada()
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
        /// Código da pessoa destinatário
        /// </summary>
        public int CodigoPessoaDestinatario { get; set; }

        /// <summary>
        /// Data de envio
        /// </summary>
        public DateTime DataEnvio { get; set; }

        /// <summary>
        /// Nome do destinatário
        /// </summary>
        public string NomeDestinatario { get; set; }

        /// <summary>
        /// Total de destinatários
        /// </summary>
        public int QuantidadeDestinatarios { get; set; }

        /// <summary>
        /// Imagem do destinatário dessa mensagem
        /// </summary>
        public byte[] ImagemDestinatario { get; set; }
    }
}
