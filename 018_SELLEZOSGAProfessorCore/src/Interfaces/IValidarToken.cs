/*
 * Builds a token string from matricula, senha and origem values.
 */
namespace SELLEZO.SGAProfessor.Core.Interfaces
{
    public interface IValidarToken
    {
        string GerarToken(string matricula, string senha, string origem);
    }
}
