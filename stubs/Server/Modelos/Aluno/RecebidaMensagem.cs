// Stand-in for the institution's web APIs: a received message as one recipient sees it.
namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Uma mensagem e a cópia dela de um destinatário.
    /// </summary>
    public class RecebidaMensagem
    {
        #region [ Propriedades ]

        public MensagemGrupo Mensagem { get; }

        public DestinatarioMensagem Destinatario { get; }

        #endregion

        #region [ Construtores ]

        public RecebidaMensagem(MensagemGrupo mensagem, DestinatarioMensagem destinatario)
        {
            Mensagem = mensagem;
            Destinatario = destinatario;
        }

        #endregion
    }
}
