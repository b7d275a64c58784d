/*
 * A teaching institution linked to a person, with its sequence, description and list of Vinculo
 * entries.
 */
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu
{
    public class InstituicoesEnsinoPessoa
    {
        public long Seq { get; set; }

        public string Descricao { get; set; }

        public IEnumerable<Vinculo> VinculoList { get; set; }
    }
}
