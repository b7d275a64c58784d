// Stand-in for the institution's web APIs: one access credential (product login) shown to a profile (BuscarCredencialDeAcesso).
using System.Collections.Generic;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Credencial de acesso a um produto. O texto pode citar {Login}, {Matricula}, {Email} e {Nome} do usuário.
    /// </summary>
    public class CredencialModelo
    {
        #region [ Propriedades ]

        /// <summary>
        /// Perfis de usuário que veem a credencial ("Aluno", "Professor").
        /// </summary>
        public List<string> Perfis { get; set; } = new List<string>();

        public short Ordem { get; set; }

        public string Titulo { get; set; }

        public string Descricao { get; set; }

        public string TextoCredencial { get; set; }

        public string LinkAcessoProduto { get; set; }

        public string LinkManualProduto { get; set; }

        public string MensagemTrocaSenha { get; set; }

        public string LinkTrocaSenha { get; set; }

        public bool TrocaSenhaTelaInterna { get; set; }

        /// <summary>
        /// Se é a credencial do e-mail, cuja senha AlterarSenhaZENDERENMail troca.
        /// </summary>
        public bool EhEmail { get; set; }

        public List<BotaoCredencial> Botoes { get; set; } = new List<BotaoCredencial>();

        #endregion
    }
}
