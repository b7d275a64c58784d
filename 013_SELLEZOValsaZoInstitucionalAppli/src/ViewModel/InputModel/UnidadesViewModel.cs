/*
 * Content section carrying a list of UnidadeViewModel entries in ListaUnidades.
 */
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel
{
    public class UnidadesViewModel : InstitucionalConteudoBase
    {
        public List<UnidadeViewModel> ListaUnidades { get; set; }
    }
}
