// Stand-in for the institution's web APIs: what the student routes share: the API paths under which
// 011 names the same controllers (servicos.example uses /Mobile.WebApi/v4, webapi.example,
// web.campus.example and the Settings host use /ValsaZo.WebApi/v4), who the token names (login,
// matrícula or a stricto sensu SeqVinculo, with the user's password), and the encrypted parameters.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SELLEZO.Framework.Security.Portable;
using Server.Comum;
using Server.Modelos;
using Server.Modelos.Aluno;

namespace Server.Rotas
{
    /// <summary>
    /// Mapeamento das rotas do aluno nos caminhos das APIs, identificação do usuário pelo token e
    /// leitura dos parâmetros encriptados.
    /// </summary>
    public static class AlunoAcesso
    {
        #region [ Constantes ]

        /// <summary>
        /// Caminhos das WebApis em que os serviços do aluno chamam os controladores aluno, comunicacao,
        /// credencialDeAcesso, urlAplicativo, toggleFeature e dinamico.
        /// </summary>
        public static readonly string[] URLS_API = { "/Mobile.WebApi/v4", "/ValsaZo.WebApi/v4" };

        /// <summary>
        /// Caminho da WebApi do stricto sensu (alunoStrictoSensu, turmaStrictoSensu).
        /// </summary>
        public const string URL_STRICTO = "/ValsaZo.StrictoSensu.WebApi/v4";

        #endregion

        #region [ Atributos ]

        /// <summary>
        /// Leitura de JSON que mantém datas como texto ("/Date(ms)/" chega como veio).
        /// </summary>
        private static readonly JsonSerializerSettings _leituraJson = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Mapeia um GET em cada caminho de WebApi (<see cref="URLS_API"/>).
        /// </summary>
        public static void MapearGet(WebApplication app, string caminho, Delegate rota)
        {
            foreach (string url in URLS_API)
            {
                app.MapGet(url + "/" + caminho, rota);
            }
        }

        /// <summary>
        /// Mapeia um POST em cada caminho de WebApi (<see cref="URLS_API"/>).
        /// </summary>
        public static void MapearPost(WebApplication app, string caminho, Delegate rota)
        {
            foreach (string url in URLS_API)
            {
                app.MapPost(url + "/" + caminho, rota);
            }
        }

        /// <summary>
        /// Quem o token da requisição nomeia, ou null quando falta o token, ele não decripta, venceu, ou
        /// login e senha não são de um usuário. O login pode ser o login, a matrícula ou o SeqVinculo
        /// de um vínculo stricto sensu; a senha é sempre a do usuário.
        /// </summary>
        public static ContextoAluno Contexto(HttpRequest request, Dados dados)
        {
            return Contexto(Autenticacao.LerToken(request), dados);
        }

        /// <summary>
        /// Quem o token encriptado nomeia, ou null (ver <see cref="Contexto(HttpRequest, Dados)"/>).
        /// </summary>
        public static ContextoAluno Contexto(string tokenEncriptado, Dados dados)
        {
            SELLEZOSecToken token = Autenticacao.DecriptarToken(tokenEncriptado);
            if (token == null || !SELLEZOSecTokenHelper.ValidateToken(token, DateTime.UtcNow.Subtract(Autenticacao.TOLERANCIA_TOKEN)))
            {
                return null;
            }

            string login = (token.Login ?? string.Empty).Trim();
            Usuario usuario = dados.Usuarios.PorCredenciais(login, token.Password)
                ?? dados.Usuarios.Usuarios.FirstOrDefault(u => string.Equals(u.Matricula, login, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(u.Senha, token.Password, StringComparison.Ordinal));

            if (usuario != null)
            {
                return new ContextoAluno { Usuario = usuario, Aluno = dados.Aluno.AlunoPorLogin(usuario.Login) };
            }

            long seqVinculo;
            if (!long.TryParse(login, NumberStyles.None, CultureInfo.InvariantCulture, out seqVinculo))
            {
                return null;
            }

            AlunoCadastro aluno;
            VinculoAluno vinculo = dados.Aluno.VinculoPorSeq(seqVinculo, out aluno);
            if (vinculo == null)
            {
                return null;
            }

            usuario = dados.Usuarios.PorCredenciais(aluno.Login, token.Password);
            if (usuario == null)
            {
                return null;
            }

            return new ContextoAluno { Usuario = usuario, Aluno = aluno, Vinculo = vinculo };
        }

        /// <summary>
        /// O contexto do aluno com esta matrícula, sem token: para as rotas em que o aplicativo não manda o
        /// token do usuário (o cabeçalho é o que a chamada anterior deixou) e o corpo diz quem é. Null
        /// quando não há aluno com a matrícula.
        /// </summary>
        public static ContextoAluno ContextoPorMatricula(string matricula, Dados dados)
        {
            Usuario usuario = dados.Usuarios.Usuarios.FirstOrDefault(u => !string.IsNullOrEmpty(matricula) && string.Equals(u.Matricula, matricula.Trim(), StringComparison.OrdinalIgnoreCase));
            return ContextoDoUsuario(usuario, dados);
        }

        /// <summary>
        /// O contexto do aluno com este código de pessoa, sem token (ver <see cref="ContextoPorMatricula"/>).
        /// </summary>
        public static ContextoAluno ContextoPorCodigoPessoa(long? codigoPessoa, Dados dados)
        {
            Usuario usuario = dados.Usuarios.Usuarios.FirstOrDefault(u => codigoPessoa != null && u.CodigoPessoa == codigoPessoa.Value);
            return ContextoDoUsuario(usuario, dados);
        }

        /// <summary>
        /// Se a requisição não traz token nenhum (sem cabeçalho, ou só "Token" sem valor).
        /// </summary>
        public static bool SemToken(HttpRequest request)
        {
            return string.IsNullOrWhiteSpace(Autenticacao.LerToken(request));
        }

        /// <summary>
        /// Resposta a uma requisição sem token válido.
        /// </summary>
        public static IResult Recusar()
        {
            return Results.StatusCode(StatusCodes.Status401Unauthorized);
        }

        private static ContextoAluno ContextoDoUsuario(Usuario usuario, Dados dados)
        {
            AlunoCadastro aluno = usuario == null ? null : dados.Aluno.AlunoPorLogin(usuario.Login);
            return aluno == null ? null : new ContextoAluno { Usuario = usuario, Aluno = aluno };
        }

        /// <summary>
        /// O parâmetro encriptado como JSON: objeto, lista ou valor; texto que não é JSON vem como valor
        /// de texto; null quando não decripta. Um JSON serializado duas vezes é lido por dentro.
        /// </summary>
        public static JToken Parametro(string valorEncriptado)
        {
            return LerJson(Parametros.Decriptar(valorEncriptado));
        }

        /// <summary>
        /// O texto como JSON (ver <see cref="Parametro"/>), ou null para texto nulo.
        /// </summary>
        public static JToken LerJson(string texto)
        {
            if (texto == null)
            {
                return null;
            }

            JToken json;
            try
            {
                json = JsonConvert.DeserializeObject<JToken>(texto, _leituraJson);
            }
            catch (JsonException)
            {
                return new JValue(texto);
            }

            if (json == null)
            {
                return new JValue(texto);
            }

            if (json.Type == JTokenType.String)
            {
                string interno = ((string)json).Trim();
                if (interno.StartsWith("{", StringComparison.Ordinal) || interno.StartsWith("[", StringComparison.Ordinal))
                {
                    try
                    {
                        return JsonConvert.DeserializeObject<JToken>(interno, _leituraJson);
                    }
                    catch (JsonException)
                    {
                        return json;
                    }
                }
            }

            return json;
        }

        /// <summary>
        /// Um valor do parâmetro: num objeto, a primeira propriedade com um dos nomes (sem diferenciar
        /// maiúsculas); numa lista, o item da posição; um valor simples, na posição 0. Null quando falta.
        /// </summary>
        public static string Valor(JToken parametro, int posicao, params string[] nomes)
        {
            JToken valor = null;

            if (parametro is JObject objeto)
            {
                valor = nomes.Select(n => objeto.GetValue(n, StringComparison.OrdinalIgnoreCase)).FirstOrDefault(v => v != null);
            }
            else if (parametro is JArray lista)
            {
                valor = posicao < lista.Count ? lista[posicao] : null;
            }
            else if (parametro != null && posicao == 0)
            {
                valor = parametro;
            }

            if (valor == null || valor.Type == JTokenType.Null)
            {
                return null;
            }

            return valor.Type == JTokenType.String ? ((string)valor).Trim() : valor.ToString(Formatting.None);
        }

        /// <summary>
        /// Um valor numérico do parâmetro (ver <see cref="Valor"/>), ou null quando falta ou não é número.
        /// </summary>
        public static long? Numero(JToken parametro, int posicao, params string[] nomes)
        {
            long numero;
            string valor = Valor(parametro, posicao, nomes);
            return long.TryParse(valor, NumberStyles.Integer, CultureInfo.InvariantCulture, out numero) ? numero : (long?)null;
        }

        /// <summary>
        /// O texto escapado para HTML (só &amp;, &lt;, &gt; e aspas; a página é UTF-8).
        /// </summary>
        public static string Html(string texto)
        {
            return (texto ?? string.Empty).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&#39;");
        }

        /// <summary>
        /// Troca {Login}, {Matricula}, {CodigoPessoa}, {Email}, {Nome} e {Origem} pelos dados do usuário e
        /// as demais {chaves} pelos valores dados; num endereço, os valores vão escapados.
        /// </summary>
        public static string Preencher(string modelo, Usuario usuario, IDictionary<string, string> valores = null, bool endereco = true)
        {
            if (string.IsNullOrEmpty(modelo))
            {
                return modelo;
            }

            Dictionary<string, string> campos = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                { "Login", usuario?.Login },
                { "Matricula", usuario?.Matricula },
                { "CodigoPessoa", usuario?.CodigoPessoa.ToString(CultureInfo.InvariantCulture) },
                { "Email", usuario?.Email },
                { "Nome", usuario?.Nome },
                { "Origem", usuario?.Origem.ToString(CultureInfo.InvariantCulture) }
            };

            if (valores != null)
            {
                foreach (KeyValuePair<string, string> valor in valores)
                {
                    campos[valor.Key] = valor.Value;
                }
            }

            string texto = modelo;
            foreach (KeyValuePair<string, string> campo in campos)
            {
                texto = texto.Replace("{" + campo.Key + "}", endereco ? Uri.EscapeDataString(campo.Value ?? string.Empty) : campo.Value ?? string.Empty, StringComparison.OrdinalIgnoreCase);
            }

            return texto;
        }

        #endregion
    }
}
