using SELLEZO.SGAProfessor.Domain.Entities.Base;

namespace SELLEZO.SGAProfessor.Domain.Entities
{
    /// <summary>
    /// Classe de entidade de Mensagem.
    /// </summary>
    public class Mensagem : EntityBase
    {
        #region Propriedades
        
        /// <summary>
        /// Propriedade que define se a mensagem deve disparar email.
        /// </summary>
        public bool EhDispararEmail { get; set; }

        /// <summary>
        /// Propriedade que define se a mensagem deve disparar mensagem.
        /// </summary>
        public bool EhDispararMensagem { get; set; }

        /// <summary>
        /// Propriedade do ID do grupo em que a mensagem pertence.
        /// </summary>
        public string Grupo { get; set; }

        /// <summary>
        /// Propriedade do Assunto da mensagem enviada.
        /// </summary>
        public string Assunto { get; set; }

        /// <summary>
        /// Propriedade do Total de mensagens novas no grupo e mensagem.
        /// </summary>
        public int TotalMensagens { get; set; }

        /// <summary>
        /// Propriedade que define se a mensagem é enviada ou recebida.
        /// </summary>
        public bool EhEnviada { get; set; }

        /// <summary>
        /// Propriedade que recebe se a mensagem é recebida.
        /// </summary>
        public bool EhRecebida { get; set; }

        /// <summary>
        /// Propriedade do total de membros.
        /// </summary>
        public int TotalMembros { get; set; }

        /// <summary>
        /// Propriedade para definir se o contato é de um grupo.
        /// </summary>
        public bool EhGrupo { get; set; }

        /// <summary>
        /// Propriedade de getter e setter do conteudo da mensagem (corpo da mensagem).
        /// </summary>
        public string Conteudo { get; set; }

        /// <summary>
        /// Propriedade de getter e setter do contato.
        /// </summary>
        public string CodigoAluno { get; set; }

        #endregion
    }
}
