/*
 * Repository for Usuario whose RecuperaUsuario looks up a user from a user name and password and
 * returns a caller-chosen type.
 */
using SELLEZO.Framework.Mobile.Repository.Interfaces;
using SELLEZO.SGAProfessor.Domain.Entities;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Domain.Repositories.Interfaces
{
    /// <summary>
    /// Interface do repositório de Usuário.
    /// </summary>
    public interface IUsuarioRepository : ISMCRepositoryProvider<Usuario>
    {
        Task<TModel> RecuperaUsuario<TModel>(string usuario, string password) where TModel : class, new();
    }
}
