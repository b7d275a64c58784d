using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel
{
    /// <summary>
    /// View model contract exposing one settable ADorraNorModel.
    /// </summary>
    public interface IADorraNorOpcoesViewModel : ISMCViewModel
    {
        ADorraNorModel ADorraNor { get; set; }
    }
}
