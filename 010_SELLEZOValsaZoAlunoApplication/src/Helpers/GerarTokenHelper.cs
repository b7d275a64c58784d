/*
 * Gives a token renewed from the stored student user name, password and origin each time it is
 * read.
 */
using SELLEZO.SGAProfessor.Core.Helpers;

namespace SELLEZO.ValsaZo.Aluno.Application.Helpers
{
    public static class GerarTokenHelper
    {
        public static string Token
        {
            get
            {
                // Each read calls Renew again, so reading Token twice makes two renewals.
                return TokenHelper.Renew(ApplicationAlunoProperties.UserNameAluno, ApplicationAlunoProperties.PasswordAluno, ApplicationAlunoProperties.Origem);
            }
        }
    }
}
