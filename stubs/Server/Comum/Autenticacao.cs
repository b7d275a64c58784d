// Stand-in for the institution's web APIs and SAS sign-in: the tokens, with the framework's own
// security part (009 SELLEZOSecTokenHelper). The SAS issues GenerateTokenV2 tokens whose date is
// their expiry (UTC), as the client's ValidateCurrentToken reads it; the services send a token as
// "Authorization: Token <t>" (BaseServices of 011/016/022) or as the query sellezo_token2=<t>
// (005 SELLEZOServiceBase.ApplyToken). A token is valid when it decrypts, its date is not older than
// the tolerance, and its login and password are a seeded user's.
using System;
using System.Globalization;
using Microsoft.AspNetCore.Http;
using SELLEZO.Framework.Security.Portable;
using Server.Modelos;

namespace Server.Comum
{
    /// <summary>
    /// Emissão e conferência de tokens.
    /// </summary>
    public static class Autenticacao
    {
        #region [ Constantes ]

        /// <summary>
        /// Parâmetro de query do token (TokenParameter "sellezo_token2=" dos aplicativos).
        /// </summary>
        public const string PARAMETRO_TOKEN = "sellezo_token2";

        /// <summary>
        /// Esquema do cabeçalho Authorization que os serviços usam.
        /// </summary>
        public const string ESQUEMA_TOKEN = "Token";

        /// <summary>
        /// Validade do token que o SAS emite.
        /// </summary>
        public static readonly TimeSpan VALIDADE_TOKEN_SAS = TimeSpan.FromHours(8);

        /// <summary>
        /// Quanto a data de um token pode estar no passado: cobre os tokens cuja data é a da geração
        /// (UtcNow no aparelho) além dos que levam a data de expiração.
        /// </summary>
        public static readonly TimeSpan TOLERANCIA_TOKEN = TimeSpan.FromMinutes(60);

        #endregion

        #region [ Atributos ]

        /// <summary>
        /// Cultura do aplicativo (SELLEZOLoginViewModel fixa pt-BR), usada para ler a data do token.
        /// </summary>
        private static readonly CultureInfo _culturaAplicativo = CultureInfo.GetCultureInfo("pt-BR");

        /// <summary>
        /// pt-BR com a data escrita como yyyy-MM-dd HH:mm:ss, que Convert.ToDateTime lê em qualquer cultura:
        /// assim o token emitido é lido igual pelo aparelho, esteja ele em pt-BR ou não.
        /// </summary>
        private static readonly CultureInfo _culturaEmissao = CriarCulturaEmissao();

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Gera o token que o SAS devolve: login|senha|aplicação|expiração|tipoLogin|seqSAS|matrícula|ip|tipoPessoa.
        /// </summary>
        public static string GerarTokenSas(Usuario usuario, string siglaAplicacao, int tipoLogin, string tipoPessoa)
        {
            DateTime expiracao = DateTime.UtcNow.Add(VALIDADE_TOKEN_SAS);
            string identificacao = string.IsNullOrEmpty(usuario.Matricula) ? usuario.CodigoPessoa.ToString(CultureInfo.InvariantCulture) : usuario.Matricula;

            return NaCultura(_culturaEmissao, () => SELLEZOSecTokenHelper.GenerateTokenV2(
                usuario.Login,
                usuario.Senha,
                siglaAplicacao ?? string.Empty,
                expiracao,
                tipoLogin,
                usuario.SeqUsuarioSAS.ToString(CultureInfo.InvariantCulture),
                identificacao,
                string.Empty,
                tipoPessoa ?? string.Empty));
        }

        /// <summary>
        /// O token da requisição: cabeçalho "Authorization: Token &lt;t&gt;" ou query sellezo_token2; null sem token.
        /// </summary>
        public static string LerToken(HttpRequest request)
        {
            string cabecalho = request.Headers.Authorization.ToString();
            if (!string.IsNullOrWhiteSpace(cabecalho))
            {
                cabecalho = cabecalho.Trim();
                if (cabecalho.StartsWith(ESQUEMA_TOKEN + " ", StringComparison.OrdinalIgnoreCase))
                {
                    string token = cabecalho.Substring(ESQUEMA_TOKEN.Length).Trim().Trim('"');
                    if (token.Length > 0)
                    {
                        return token;
                    }
                }
            }

            string query = request.Query[PARAMETRO_TOKEN].ToString();
            return string.IsNullOrWhiteSpace(query) ? null : query.Trim();
        }

        /// <summary>
        /// O token decriptado, ou null quando não decripta ou não tem os campos de um token.
        /// </summary>
        public static SELLEZOSecToken DecriptarToken(string tokenEncriptado)
        {
            if (string.IsNullOrWhiteSpace(tokenEncriptado))
            {
                return null;
            }

            try
            {
                SELLEZOSecToken token = NaCultura(_culturaAplicativo, () => SELLEZOSecTokenHelper.DecryptToken(tokenEncriptado));
                return string.IsNullOrEmpty(token.Login) ? null : token;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// O usuário do token da requisição, ou null quando falta o token ou ele não é válido
        /// (a rota responde então 401).
        /// </summary>
        public static Usuario Validar(HttpRequest request, Dados dados)
        {
            SELLEZOSecToken token;
            return Validar(request, dados, out token);
        }

        /// <summary>
        /// O usuário do token da requisição, ou null; devolve também o token decriptado (Seq, TipoLogin, ...).
        /// </summary>
        public static Usuario Validar(HttpRequest request, Dados dados, out SELLEZOSecToken token)
        {
            token = DecriptarToken(LerToken(request));
            if (token == null)
            {
                return null;
            }

            if (!SELLEZOSecTokenHelper.ValidateToken(token, DateTime.UtcNow.Subtract(TOLERANCIA_TOKEN)))
            {
                return null;
            }

            return dados.Usuarios.PorCredenciais(token.Login, token.Password);
        }

        private static T NaCultura<T>(CultureInfo cultura, Func<T> acao)
        {
            CultureInfo anterior = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = cultura;
                return acao();
            }
            finally
            {
                CultureInfo.CurrentCulture = anterior;
            }
        }

        private static CultureInfo CriarCulturaEmissao()
        {
            CultureInfo cultura = (CultureInfo)CultureInfo.GetCultureInfo("pt-BR").Clone();
            cultura.DateTimeFormat.ShortDatePattern = "yyyy-MM-dd";
            cultura.DateTimeFormat.LongTimePattern = "HH:mm:ss";
            return cultura;
        }

        #endregion
    }
}
