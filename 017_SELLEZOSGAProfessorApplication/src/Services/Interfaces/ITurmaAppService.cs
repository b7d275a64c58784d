/*
 * Declares asynchronous class queries and two class-level actions. Callers choose the result type
 * of the generic queries, and it must be a reference type with a public parameterless constructor.
 * FecharDiario and AtualizarEAD instead take a token and return a string.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.Services.Interfaces
{
    public interface ITurmaAppService
    {
        /// <summary>
        /// Here semestre and ano are strings, while the other members take the semester and year as
        /// int. atualizarTurmas defaults to false.
        /// </summary>
        Task<IEnumerable<TModel>> RecuperaTodasTurmasPorProfessor<TModel>(string codigoProfessor, string semestre, string ano, bool atualizarTurmas = false) where TModel : class, new();
        Task<IEnumerable<TModel>> RecuperaAvaliacaoPorTurma<TModel>(long seqTurma, long codigo_turma, int anoTurma, int semestreTurma, bool atualizarTurma = false) where TModel : class, new();
        Task<IEnumerable<T>> RecuperaAlunosPorTurma<T>(long seqTurma, int anoTurma, int semestreTurma) where T : class, new();
        Task<IEnumerable<TModel>> RecuperaTodosAlunosPorTurmaAvaliacao<TModel>(int seqAvaliacao, long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new();
        Task<IEnumerable<TModel>> RecuperaAvaliacoesDoAlunoPorTurma<TModel>(int codigoAluno, long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new();
        Task<string> FecharDiario(string token, int anoTurma, int semestreTurma, int seqTurma, int codPessoaProfessor);
        Task<string> AtualizarEAD(string token, int anoTurma, int semestreTurma, int seqTurma);
    }
}
