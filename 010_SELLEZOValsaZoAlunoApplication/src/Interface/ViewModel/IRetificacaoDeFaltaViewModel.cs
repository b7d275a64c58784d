/*
 * Extends ISMCViewModel with a settable AlunoTurma view model and a Falta typed FaltaDTO from the
 * Services.DTO.Graduacao namespace.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// RetificacaoDeFaltaViewModel
    /// </summary>
    public interface IRetificacaoDeFaltaViewModel : ISMCViewModel
    {
        AlunoTurmaViewModel AlunoTurma { get; set; }
        FaltaDTO Falta { get; set; }
    }
}
