// Stand-in for the institution's web APIs: one folder or file of a subject's teaching material (BuscarListaMateriais).
using System;

namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Material didático: pasta (Tipo 0) ou arquivo (Tipo 1) de uma turma.
    /// </summary>
    public class MaterialAluno
    {
        #region [ Propriedades ]

        public long CodMaterial { get; set; }

        /// <summary>
        /// Pasta em que o material está; null na raiz.
        /// </summary>
        public long? CodSuperior { get; set; }

        public int Tipo { get; set; }

        public string Titulo { get; set; }

        public DateTime DataMaterial { get; set; }

        /// <summary>
        /// Texto do arquivo, servido pelo endereço de download.
        /// </summary>
        public string Conteudo { get; set; }

        #endregion
    }
}
