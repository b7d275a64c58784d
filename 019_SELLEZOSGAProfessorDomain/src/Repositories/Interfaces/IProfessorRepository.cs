/*
 * Repository for Professor that reads a teacher by code into a caller-chosen type, saves teacher
 * data, and clears stored teacher and class information through three separate calls.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Domain.Repositories.Interfaces
{
    public interface IProfessorRepository : ISMCRepositoryProvider<Professor>
    {
        Task<TModel> RecuperaProfessor<TModel>(string codigoProfessor) where TModel : class, new();

        Task SalvaDadosDoProfessor(Professor professor);

        Task LimpaInformacoesDoProfessor();

        Task LimpaInformacoesDaTurma();

        Task LimpaInformacoesDaTurmaAcessoProfessor();
    }
}
