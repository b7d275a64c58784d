/*
 * Extends ISMCViewModel with four settable properties: an integer CodigoAvaliacao, image and
 * access URL strings, and an Obrigatorio flag. CodigoAvaliacao and Obrigatorio are also declared
 * on IGenericWebViewModel.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.Framework.Mobile.Core.Collections;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel de BannerViewModel
    /// </summary>
    public interface IBannerViewModel : ISMCViewModel
    {
        int CodigoAvaliacao { get; set; }
        string UrlImagem { get; set; }
        string UrlAcesso { get; set; }
        bool Obrigatorio { get; set; }
    }
}
