using System;

namespace SELLEZO.ValsaZo.Institucional.Services.Model
{
    /// <summary>
    /// Uma notícia institucional, como BuscarNoticiasInstitucional a devolve.
    /// </summary>
    public class FeedNoticias
    {
        #region [ Propriedades ]

        public int Id { get; set; }

        public string Titulo { get; set; }

        public string Descricao { get; set; }

        /// <summary>
        /// Endereço da notícia, aberto na web view do detalhe.
        /// </summary>
        public string Link { get; set; }

        /// <summary>
        /// Data de publicação como texto para exibição.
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
