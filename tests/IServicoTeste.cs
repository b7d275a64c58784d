/*
 * Declares IServicoTeste, an empty interface with no members to implement.
 */
namespace SELLEZO.ValsaZo.Tests
{
    public interface IServicoTeste
    {
    }
}
