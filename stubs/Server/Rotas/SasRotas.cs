// Stand-in for the SAS sign-in service (framework 005 SAS/SELLEZOAuthenticationServiceSAS): POST
// {UrlHost}sas.login4/usuario/autenticarmobile with the form field tokenEncrypt =
// SELLEZOSecTokenHelper token "login|senha|aplicação|data|tipoLogin|seq|ident|ip[|tipoPessoa]".
// The client takes the whole body as the new token and an empty body as a refusal.
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Server.Comum;
using Server.Modelos;

namespace Server.Rotas
{
    /// <summary>
    /// Rota de entrada pelo SAS.
    /// </summary>
    public static class SasRotas
    {
        #region [ Constantes ]

        /// <summary>
        /// Caminho que o serviço SAS junta a UrlHost.
        /// </summary>
        public const string URL_AUTENTICAR = "/sas.login4/usuario/autenticarmobile";

        /// <summary>
        /// Campo do formulário com o token encriptado.
        /// </summary>
        public const string CAMPO_TOKEN = "tokenEncrypt";

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Mapeia a rota do SAS.
        /// </summary>
        public static void Mapear(WebApplication app, Dados dados)
        {
            app.MapPost(URL_AUTENTICAR, (HttpRequest request) => Autenticar(dados, request));
        }

        /// <summary>
        /// Confere login e senha do token recebido; devolve o token do usuário como texto, ou 401 com corpo vazio.
        /// </summary>
        private static async Task<IResult> Autenticar(Dados dados, HttpRequest request)
        {
            if (!request.HasFormContentType)
            {
                return Recusar();
            }

            IFormCollection formulario = await request.ReadFormAsync();
            string texto = Parametros.Decriptar(formulario[CAMPO_TOKEN].ToString());
            if (texto == null)
            {
                return Recusar();
            }

            // login|senha|aplicação|data|tipoLogin|seq|identificação|ip[|tipoPessoa]
            string[] campos = texto.Split('|');
            if (campos.Length < 8)
            {
                return Recusar();
            }

            Usuario usuario = dados.Usuarios.PorCredenciais(campos[0], campos[1]);
            if (usuario == null)
            {
                return Recusar();
            }

            int tipoLogin;
            if (!int.TryParse(campos[4], out tipoLogin))
            {
                tipoLogin = 1;
            }

            string tipoPessoa = campos.Length > 8 ? campos[8] : string.Empty;
            string token = Autenticacao.GerarTokenSas(usuario, campos[2], tipoLogin, tipoPessoa);

            return Results.Text(token, "text/plain");
        }

        private static IResult Recusar()
        {
            return Results.StatusCode(StatusCodes.Status401Unauthorized);
        }

        #endregion
    }
}
