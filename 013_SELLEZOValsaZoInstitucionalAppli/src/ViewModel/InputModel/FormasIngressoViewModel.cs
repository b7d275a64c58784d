/*
 * Content section holding a list of FormaIngresso items in ListaFormasIngresso.
 */
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel
{
    public class FormasIngressoViewModel : InstitucionalConteudoBase
    {
        public List<FormaIngresso> ListaFormasIngresso { get; set; }

    }
}
