// Stand-in for the institution's web APIs: a student's request to correct one absence (RegistrarRetificacaoDaFalta).
using System;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Solicitação de retificação de uma falta, com o parecer quando houver.
    /// </summary>
    public class RetificacaoFalta
    {
        #region [ Propriedades ]

        public string Justificativa { get; set; }

        public DateTime DataSolicitacao { get; set; }

        /// <summary>
        /// Situação do parecer, por exemplo "Aguardando parecer" ou "Deferida".
        /// </summary>
        public string Situacao { get; set; }

        public string Parecer { get; set; }

        #endregion
    }
}
