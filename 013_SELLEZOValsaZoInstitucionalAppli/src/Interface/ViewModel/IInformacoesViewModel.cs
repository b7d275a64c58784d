/*
 * View model contract exposing one settable InfoViewModel through its Informacoes property.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel
{
    public interface IInformacoesViewModel : ISMCViewModel
    {
        InfoViewModel Informacoes { get; set; }
    }
}
