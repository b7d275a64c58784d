using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Domain.Repositories.Interfaces
{
    /// <summary>
    /// Local storage for class attendance summaries, scoped by the numeric teacher code.
    /// </summary>
    public interface ITurmaFrequenciaRepository : ISMCRepositoryProvider<TurmaFrequencia>
    {
        /// <summary>
        /// Método que aciona a exclusão de todos as turmaFrequencia pelo código de usuário(professor)
        /// </summary>
        /// <param name="codigoProfessor">Código do professor</param>
        /// <returns></returns>
        Task<bool> ExcluirTurmasFrequenciaPorProfessor(int codigoProfessor);

        /// <summary>
        /// Busca turmaFrequencia por Professor
        /// </summary>
        /// <param name="codigoProfessor"></param>
        /// <returns></returns>
        Task<IEnumerable<TurmaFrequencia>> SelecionarTurmaFrequenciaPorProfessor(int codigoProfessor);

        /// <summary>
        /// Grava as alterações efetuadas a partir da sincronização, em turma_frequencia
        /// sempre controla a informação de quantas aulas esperada e passada
        /// </summary>
        /// <param name="listaTurmaFrequencia"></param>
        /// <returns></returns>
        Task<bool> GravarListaTurmaFrequencia(IEnumerable<TurmaFrequencia> listaTurmaFrequencia);
    }
}
