/*
 * Url, Arquivo and Html, numbered implicitly as 0, 1 and 2 in declaration order.
 */
namespace SELLEZO.ValsaZo.Aluno.Application.Enumerators
{
    public enum TipoNoticia
    {
        Url,
        Arquivo,
        Html
    }
}
