/*
 * Repository for Turma with class-centred queries: a teacher's classes, a class's assessments and
 * students, the students of one assessment, and one student's assessments. Each query is generic
 * with a class, new() constraint, and classes are named by sequence, year and semester.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Domain.Repositories.Interfaces
{
    public interface ITurmaRepository : ISMCRepositoryProvider<Turma>
    {
        Task<IEnumerable<TModel>> RecuperaTodasTurmasPorProfessor<TModel>(string codigoProfessor) where TModel : class, new();

        Task<IEnumerable<TModel>> RecuperaAvaliacaoPorTurma<TModel>(long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new();

        /// <summary>
        /// Same shape as IAlunoRepository.RecuperaAlunosPorTurma, with the type parameter named T.
        /// </summary>
        Task<IEnumerable<T>> RecuperaAlunosPorTurma<T>(long seqTurma, int anoTurma, int semestreTurma) where T : class, new();

        Task<IEnumerable<TModel>> RecuperaTodosAlunosPorTurmaAvaliacao<TModel>(long seqAvaliacao, long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new();

        Task<IEnumerable<TModel>> RecuperaAvaliacoesDoAlunoPorTurma<TModel>(string codigoAluno, long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new();
    }
}
