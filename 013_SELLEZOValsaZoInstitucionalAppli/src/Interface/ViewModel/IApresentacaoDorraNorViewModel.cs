/*
 * View model contract exposing one settable ApresentacaoModel through its Apresentacao property,
 * on top of ISMCViewModel.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel
{
    public interface IApresentacaoDorraNorViewModel : ISMCViewModel
    {
        ApresentacaoModel Apresentacao { get; set; }
    }
}
