/*
 * Contract for logging out, keyed by which TipoAplicacao is in use.
 */
using SELLEZO.SGAProfessor.Core.Enumerators;

namespace SELLEZO.SGAProfessor.Core.Interfaces
{
    public interface ILoginHelper
    {
        void EfetuarLogoutPorAutenticacao(TipoAplicacao tipoAplicacao);
    }
}
