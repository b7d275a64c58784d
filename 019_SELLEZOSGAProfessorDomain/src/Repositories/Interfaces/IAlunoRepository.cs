using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Domain.Repositories.Interfaces
{
    public interface IAlunoRepository : ISMCRepositoryProvider<Aluno>
    {
        /// <summary>
        /// Generic over TModel, so the caller chooses the projection type, which needs a public
        /// parameterless constructor. The class is named by its sequence, year and semester.
        /// </summary>
        Task<IEnumerable<TModel>> RecuperaAlunosPorTurma<TModel>(long seqTurma, int anoTurma, int semestreTurma) where TModel : class, new();

        /// <summary>
        /// Takes the whole Aluno, though its name refers to the student's image.
        /// </summary>
        Task SalvaImagemDoAluno(Aluno imagemAluno);

        Task<string> RecuperaImagemDoAluno(string codigoPessoa);

        Task<TModel> RecuperarAluno<TModel>(string codigoAluno) where TModel : class, new();

        /// <summary>
        /// Recupera código e imagem do aluno
        /// </summary>
        Task<IEnumerable<Aluno>> RecuperarCodigoAlunos();
    }
}
