/*
 * View model contract adding one settable bool, NotificacaoInstitucional, to the ISMCViewModel
 * base members.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;

namespace SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel
{
    public interface IConfiguracaoInstituicaoViewModel : ISMCViewModel
    {
        bool NotificacaoInstitucional { get; set; }
    }
}
