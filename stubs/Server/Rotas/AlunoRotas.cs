// Stand-in for the institution's web APIs: the routes that part 011's student services call (and the
// few that part 010 opens itself), on every API path they name; see AlunoAcesso for the paths.
using Microsoft.AspNetCore.Builder;

namespace Server.Rotas
{
    /// <summary>
    /// Rotas do aplicativo do aluno: mapeia cada grupo de rotas.
    /// </summary>
    public static class AlunoRotas
    {
        #region [ Métodos ]

        /// <summary>
        /// Mapeia as rotas do aluno.
        /// </summary>
        public static void Mapear(WebApplication app, Dados dados)
        {
            AlunoUsuarioRotas.Mapear(app, dados);
            AlunoAcademicoRotas.Mapear(app, dados);
            AlunoComunicacaoRotas.Mapear(app, dados);
            AlunoFinanceiroRotas.Mapear(app, dados);
            AlunoConfiguracaoRotas.Mapear(app, dados);
            AlunoStrictoSensuRotas.Mapear(app, dados);
        }

        #endregion
    }
}
