/*
 * Extends ISMCViewModel with a settable TurmaSelecionada typed TurmaStrictoSensuDTO, the same
 * member that IListaDeMaterialStrictoSensuViewModel declares.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    public interface IDetalheDaNotaStrictoSensuViewModel : ISMCViewModel
    {
        /// <summary>
        /// Turma
        /// </summary>
        TurmaStrictoSensuDTO TurmaSelecionada { get; set; }
    }
}
