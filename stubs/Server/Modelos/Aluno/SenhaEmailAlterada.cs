// Stand-in for the institution's web APIs: the e-mail password a user set through AlterarSenhaZENDERENMail.
using System;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Senha do e-mail institucional trocada pelo usuário. Só em memória.
    /// </summary>
    public class SenhaEmailAlterada
    {
        #region [ Propriedades ]

        public string Senha { get; set; }

        public DateTime DataAlteracao { get; set; }

        #endregion
    }
}
