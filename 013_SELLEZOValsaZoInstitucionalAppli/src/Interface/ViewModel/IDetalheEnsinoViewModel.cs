/*
 * View model contract exposing one settable EnsinoViewModel through its Ensino property.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel
{
    public interface IDetalheEnsinoViewModel : ISMCViewModel
    {
        EnsinoViewModel Ensino { get; set; }
    }
}
