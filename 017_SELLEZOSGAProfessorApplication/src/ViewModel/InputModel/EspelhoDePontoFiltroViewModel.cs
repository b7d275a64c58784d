/*
 * Holds a month, a year and the month's name as text; no change notifications.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;

namespace SELLEZO.SGAProfessor.Application.ViewModel.InputModel
{
    public class EspelhoDePontoFiltroViewModel
    {
        public int Mes { get; set; }
        public int Ano { get; set; }
        public string MesExtenso { get; set; } 
    }
}
