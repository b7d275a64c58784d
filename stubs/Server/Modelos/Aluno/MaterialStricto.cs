// Stand-in for the institution's web APIs: one folder or file of a stricto sensu class's material (BuscarMaterialDidatico, BuscarArquivo).
using System;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Material didático stricto sensu: pasta (TipoMaterial 3) ou arquivo.
    /// </summary>
    public class MaterialStricto
    {
        #region [ Propriedades ]

        public long Seq { get; set; }

        public long SeqOrigemMaterial { get; set; }

        public long? SeqSuperior { get; set; }

        public string Descricao { get; set; }

        public string NomePasta { get; set; }

        public string Observacao { get; set; }

        public int TipoMaterial { get; set; }

        public string UrlLink { get; set; }

        /// <summary>
        /// Nome do arquivo anexado; null para pastas e links.
        /// </summary>
        public string NomeArquivo { get; set; }

        /// <summary>
        /// Texto do arquivo anexado.
        /// </summary>
        public string Conteudo { get; set; }

        public DateTime DataInclusao { get; set; }

        public string UsuarioInclusao { get; set; }

        #endregion
    }
}
