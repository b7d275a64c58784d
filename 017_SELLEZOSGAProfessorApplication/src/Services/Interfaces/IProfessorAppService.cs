/*
 * Declares an asynchronous professor lookup by a string person code.
 */
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.Services.Interfaces
{
    public interface IProfessorAppService
    {
        Task<TModel> RecuperaProfessor<TModel>(string codigo_pessoa) where TModel : class, new();
    }
}
