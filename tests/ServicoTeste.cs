/*
 * Empty IServicoTeste implementation giving tests a concrete service type.
 */
namespace SELLEZO.ValsaZo.Tests
{
    public class ServicoTeste : IServicoTeste
    {
    }
}
