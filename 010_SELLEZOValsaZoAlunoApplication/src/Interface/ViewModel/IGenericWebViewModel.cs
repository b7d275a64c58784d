/*
 * Extends ISMCViewModel with settable Url, CodigoAvaliacao and Obrigatorio; the last two are also
 * declared on IBannerViewModel.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel de GenericWebViewModel 
    /// </summary>
    public interface IGenericWebViewModel : ISMCViewModel
    {
        int CodigoAvaliacao { get; set; }
        bool Obrigatorio { get; set; }
        string Url { get; set; }
    }
}
