// Stand-in for the institution's web APIs: one news item of BuscarNoticiasInstitucional, with the
// members the app's FeedNoticias reads.
using System;

namespace Server.Modelos
{
    /// <summary>
    /// Notícia institucional.
    /// </summary>
    public class NoticiaInstitucional
    {
        #region [ Propriedades ]

        public int Id { get; set; }

        public string Titulo { get; set; }

        public string Descricao { get; set; }

        /// <summary>
        /// Endereço da notícia no portal, aberto na web view do aplicativo.
        /// </summary>
        public string Link { get; set; }

        /// <summary>
        /// Data de publicação como texto para exibição (dd/MM/yyyy).
        /// </summary>
        public string DataPublicacao { get; set; }

        public string Categoria { get; set; }

        /// <summary>
        /// Data de publicação para ordenação.
        /// </summary>
        public DateTime DataOrdenacao { get; set; }

        #endregion
    }
}
