/*
 * Declares saving a user from a view model, a credential check that returns bool, and an
 * authentication call that returns a string.
 */
using SELLEZO.SGAProfessor.Application.ViewModel.InputModel;
using System.Threading.Tasks;

namespace SELLEZO.SGAProfessor.Application.Services.Interfaces
{
    public interface IUsuarioAppService
    {
        Task SalvarUsuario(UsuarioViewModel usuario);
        Task<bool> ValidaUsuario(string usuario, string password);
        Task<string> AutenticaUsuario(string usuario, string password);
    }
}
