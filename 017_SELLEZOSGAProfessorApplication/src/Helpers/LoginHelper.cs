/*
 * Ends a session for either the student or the professor app. It clears that app's stored
 * credentials and stay-connected flag, then replaces the application's root page with a new
 * navigation stack on the login page, which drops every page the user had open.
 */
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.ValsaZo.Aluno.Application;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;

using SELLEZO.SGAProfessor.Core.Interfaces;

using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.Helpers
{
    public class LoginHelper : ILoginHelper
    {
        /// <summary>
        /// The two branches are separate checks on the same value. A TipoAplicacao other than Aluno
        /// or Professor changes nothing and leaves the current page in place.
        /// </summary>
        public void EfetuarLogoutPorAutenticacao(TipoAplicacao tipoAplicacao)
        {
            //ALUNO
            if (tipoAplicacao == TipoAplicacao.Aluno)
            {
                ValsaZo.Aluno.Application.ApplicationAlunoProperties.KeepConnectedAluno = false;
                ValsaZo.Aluno.Application.ApplicationAlunoProperties.PasswordAluno = string.Empty;
                ValsaZo.Aluno.Application.ApplicationAlunoProperties.UserNameAluno = string.Empty;

                Xamarin.Forms.Application.Current.MainPage = new Xamarin.Forms.NavigationPage(new LoginAlunoPage())
                {
                    BarTextColor = Color.White
                };
            }

            //PROFESSOR
            if (tipoAplicacao == TipoAplicacao.Professor)
            {
                // Besides the credentials, this resets the person, professor and enrollment codes
                // and the DadosMestreFinalizado flag, so the next login starts from empty
                // professor data.
                SELLEZO.SGAProfessor.Core.Helpers.ApplicationPropertiesProfessor.UserName = string.Empty;
                SELLEZO.SGAProfessor.Core.Helpers.ApplicationPropertiesProfessor.Password = string.Empty;
                SELLEZO.SGAProfessor.Core.Helpers.ApplicationPropertiesProfessor.CodigoPessoa = string.Empty;
                SELLEZO.SGAProfessor.Core.Helpers.ApplicationPropertiesProfessor.CodigoProfessor = string.Empty;
                SELLEZO.SGAProfessor.Core.Helpers.ApplicationPropertiesProfessor.NumeroMatricula = string.Empty;
                SELLEZO.SGAProfessor.Core.Helpers.ApplicationPropertiesProfessor.KeepConnected = false;
                SELLEZO.SGAProfessor.Core.Helpers.ApplicationPropertiesProfessor.DadosMestreFinalizado = false;

                // Both branches root the new stack at LoginAlunoPage with white bar text.
                Xamarin.Forms.Application.Current.MainPage = new Xamarin.Forms.NavigationPage(new LoginAlunoPage())
                {
                    BarTextColor = Color.White
                };
            }
        }
    }
}
