using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Graduacao.InputModel.StrictoSensu;

namespace SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel
{
    /// <summary>
    /// Contract for the screen that loads the student's data and then picks one institution link;
    /// implementations are awaited through both async members.
    /// </summary>
    public interface ISelecionarInstituicaoDeEnsinoViewModel : ISMCViewModel
    {
        /// <summary>
        /// Comando para buscar dados do aluno
        /// </summary>
        /// <returns></returns>
        Task BuscarDadosDoAluno();

        /// <summary>
        /// Seleciona o vínculo
        /// </summary>
        /// <param name="vinculo"></param>
        /// <returns></returns>
        Task SelecionarVinculo(InstituicaoComVinculoViewModel vinculo);
    }
}
