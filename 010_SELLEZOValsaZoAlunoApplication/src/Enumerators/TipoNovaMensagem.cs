/*
 * NovaMensagem, Encaminhar and Responder, numbered implicitly 0 to 2 in that order.
 */
namespace SELLEZO.ValsaZo.Aluno.Application.Enumerators
{
    public enum TipoNovaMensagem
    {
        NovaMensagem,
        Encaminhar,
        Responder
    }
}
