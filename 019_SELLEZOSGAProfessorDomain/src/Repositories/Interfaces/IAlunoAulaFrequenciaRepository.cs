using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Domain.Repositories.Interfaces
{
    /// <summary>
    /// Local storage for per-student lesson attendance. Rows are scoped by teacher and lesson.
    /// </summary>
    public interface IAlunoAulaFrequenciaRepository : ISMCRepositoryProvider<AlunoAulaFrequencia>
    {
        /// <summary>
        /// Método que aciona a exclusão de todos os alunosAulaFrequencia pelo código de usuário(professor)
        /// </summary>
        /// <param name="codigoProfessor">Código do professor</param>
        /// <returns></returns>
        Task<bool> ExcluirAlunosAulaFrequencia(int codigoProfessor, long seqAula);

        /// <summary>
        /// Busca AlunosAulaFrequencia por Professor
        /// </summary>
        /// <param name="codigoProfessor"></param>
        /// <returns></returns>
        Task<IEnumerable<AlunoAulaFrequencia>> BuscarAlunosAulaFrequenciaPorProfessor(int codigoProfessor, long seqAula);

        /// <summary>
        /// Atualiza no banco de dados mobile as alterações de frequencia do aluno
        /// </summary>
        Task<int> AtualizarListaTurmaFrequencia(IEnumerable<object> frequenciaAluno);

        /// <summary>
        /// Limpa a informação da gravação offline da chamada do aluno
        /// </summary>
        /// <param name="DataInicio">Data de inicio da aula relacionada a chamada do aluno</param>
        /// <returns></returns>
        Task<bool> DeletaFrequenciaDoAluno(System.DateTime? DataInicio);

    }
}
