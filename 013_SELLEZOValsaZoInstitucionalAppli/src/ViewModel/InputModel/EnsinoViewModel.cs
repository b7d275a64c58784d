/*
 * Ensino content item that can nest further EnsinoViewModel items through ListaEnsino, forming a
 * tree.
 */
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel
{
    public class EnsinoViewModel : InstitucionalConteudoBase
    {
        public string NomeMenu { get; set; }
        public List<EnsinoViewModel> ListaEnsino { get; set; }
    }
}
