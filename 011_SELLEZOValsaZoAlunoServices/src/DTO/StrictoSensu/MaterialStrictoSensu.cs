/*
 * One stricto sensu material item: origin, optional SeqSuperior, folder name, notes, optional
 * attachment or link, a view-count flag, and inclusion and change dates.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu
{
    public class MaterialStrictoSensu 
    {
        public long Seq { get; set; }

        public long SeqOrigemMaterial { get; set; }

        public long? SeqSuperior { get; set; }

        public string Descricao { get; set; }

        public string NomePasta { get; set; }

        public string Observacao { get; set; }

        public long? SeqArquivoAnexado { get; set; }

        public string UrlLink { get; set; }

        public bool ExibeVisualizacoes { get; set; }

        public string DescricaoOrigem { get; set; }

        public long? SeqOrigem { get; set; }

        public DateTime DataInclusao { get; set; }

        public DateTime? DataAlteracao { get; set; }

        /// <summary>
        /// The material type is kept as a raw int, not an enum.
        /// </summary>
        public int TipoMaterial { get; set; }
    }
}
