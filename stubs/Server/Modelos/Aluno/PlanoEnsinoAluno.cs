// Stand-in for the institution's web APIs: a subject's teaching plan (UrlPlanoEnsino).
namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Plano de ensino de uma disciplina.
    /// </summary>
    public class PlanoEnsinoAluno
    {
        #region [ Propriedades ]

        public string Ementa { get; set; }

        public string Objetivos { get; set; }

        public string Avaliacao { get; set; }

        public string Bibliografia { get; set; }

        #endregion
    }
}
