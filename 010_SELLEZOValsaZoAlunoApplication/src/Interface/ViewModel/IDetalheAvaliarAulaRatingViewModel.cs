/*
 * Extends ISMCViewModel with a single settable property, AulaParaAvaliacao, of type
 * AulaParaAvaliacaoViewModel from the InputModel.StrictoSensu namespace.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ViewModel de IDetalheAvaliarAulaRating ViewModel
    /// </summary>
    public interface IDetalheAvaliarAulaRatingViewModel : ISMCViewModel
    {
        AulaParaAvaliacaoViewModel AulaParaAvaliacao { get; set; }

    }
}
