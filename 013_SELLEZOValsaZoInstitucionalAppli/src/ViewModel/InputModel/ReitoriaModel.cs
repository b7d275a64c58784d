/*
 * Reitoria content section, with its ReitorModel entries kept in Reitores.
 */
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel
{
    public class ReitoriaModel : InstitucionalConteudoBase
    {
        public List<ReitorModel> Reitores { get; set; }
    }
}
