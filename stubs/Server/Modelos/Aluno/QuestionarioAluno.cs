// Stand-in for the institution's web APIs: one questionnaire offered to users (BuscarQuestionarios).
using System.Collections.Generic;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Questionário (pesquisa) oferecido a um perfil e a origens; Origens vazio vale para todas.
    /// </summary>
    public class QuestionarioAluno
    {
        #region [ Propriedades ]

        public int CodigoAvaliacao { get; set; }

        public string UrlPesquisa { get; set; }

        public string UrlImagem { get; set; }

        public bool Obrigatorio { get; set; }

        public List<string> Perfis { get; set; } = new List<string>();

        public List<int> Origens { get; set; } = new List<int>();

        /// <summary>
        /// Logins de quem já respondeu.
        /// </summary>
        public List<string> RespondidoPor { get; set; } = new List<string>();

        #endregion
    }
}
