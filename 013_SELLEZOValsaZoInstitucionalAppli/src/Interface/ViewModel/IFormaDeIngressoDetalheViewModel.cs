/*
 * View model contract exposing one settable FormaIngresso through its FormaDeIngresso property.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel
{
    public interface IFormaDeIngressoDetalheViewModel : ISMCViewModel
    {
        FormaIngresso FormaDeIngresso { get; set; }
    }
}
