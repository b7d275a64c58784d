/*
 * Extends ISMCViewModel with a settable AlunoTurma and DisciplinaSelecionada.
 * IRetificacaoDeFaltaViewModel declares the same AlunoTurma, and INotasFrequenciaViewModel
 * declares the same DisciplinaSelecionada.
 */
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// ListaDeFaltasViewModel
    /// </summary>
    public interface IListaDeFaltasRetificacaoViewModel : ISMCViewModel
    {
        AlunoTurmaViewModel AlunoTurma { get; set; }

        DisciplinaViewModel DisciplinaSelecionada { get; set; }
    }

}
