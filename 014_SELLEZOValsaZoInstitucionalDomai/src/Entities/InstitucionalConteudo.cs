/*
 * Content entity holding a JSON payload, a type label and an image string, plus its own
 * DataAtualizacao beside the inherited DataAlteracao.
 */
using System;

namespace SELLEZO.ValsaZo.Institucional.Domain.Entities
{
    public class InstitucionalConteudo : EntityBase
    {
        public string Json { get; set; }
        
        public string TipoInfo { get; set; }

        public string Imagem { get; set; }

        public DateTime DataAtualizacao { get; set; }
    }
}
