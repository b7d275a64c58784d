/*
 * Contract whose single member, Get, returns a string to the caller.
 */
namespace SELLEZO.ValsaZo.Aluno.Application.Interface.Page
{
    public interface IContentPPAUrl
    {
        string Get();
    }
}
