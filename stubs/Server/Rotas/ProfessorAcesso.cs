// Stand-in for the institution's web APIs: what the teacher routes share: the API paths under which
// part 022 names the same controllers (academico.example /Mobile.WebApi/v4, api.universidade.example
// /AppMobile.WebApi/v4, the Settings host /CampusMobile.WebApi/v4), who the token names, and the
// encrypted parameters and bodies (ParametersHelper of 022).
using System;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Server.Comum;
using Server.Modelos;
using Server.Modelos.Professor;

namespace Server.Rotas
{
    /// <summary>
    /// Mapeamento das rotas do professor nos caminhos das APIs, identificação do professor pelo token e
    /// leitura dos parâmetros.
    /// </summary>
    public static class ProfessorAcesso
    {
        #region [ Constantes ]

        /// <summary>
        /// Caminhos das WebApis em que 022 chama os controladores Nota, professor e frequencia.
        /// </summary>
        public static readonly string[] URLS_API = { "/Mobile.WebApi/v4", "/AppMobile.WebApi/v4", "/CampusMobile.WebApi/v4" };

        /// <summary>
        /// Caminhos das notícias e do registro de notificações do professor (Settings de 022); o caminho
        /// /Mobile.WebApi/v4 desses controladores é o do aluno.
        /// </summary>
        public static readonly string[] URLS_API_PROFESSOR = { "/AppMobile.WebApi/v4", "/CampusMobile.WebApi/v4" };

        /// <summary>
        /// Endereço da API acadêmica que os serviços do professor usam (links de documentos).
        /// </summary>
        public const string URL_ACADEMICO = "https://academico.example/Mobile.WebApi/v4";

        public const string PERFIL_PROFESSOR = "Professor";

        #endregion

        #region [ Atributos ]

        /// <summary>
        /// Cultura do aplicativo, para números e datas em texto.
        /// </summary>
        public static readonly CultureInfo Cultura = CultureInfo.GetCultureInfo("pt-BR");

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Mapeia um GET em cada caminho dado (por omissão <see cref="URLS_API"/>).
        /// </summary>
        public static void MapearGet(WebApplication app, string caminho, Delegate rota, string[] urls = null)
        {
            foreach (string url in urls ?? URLS_API)
            {
                app.MapGet(url + "/" + caminho, rota);
            }
        }

        /// <summary>
        /// Mapeia um POST em cada caminho dado (por omissão <see cref="URLS_API"/>).
        /// </summary>
        public static void MapearPost(WebApplication app, string caminho, Delegate rota, string[] urls = null)
        {
            foreach (string url in urls ?? URLS_API)
            {
                app.MapPost(url + "/" + caminho, rota);
            }
        }

        /// <summary>
        /// O professor que o token da requisição nomeia, ou null quando falta o token, ele não vale ou
        /// não é de um professor com dados.
        /// </summary>
        public static ProfessorContexto Contexto(HttpRequest request, Dados dados)
        {
            return Contexto(Autenticacao.Validar(request, dados), dados);
        }

        /// <summary>
        /// O contexto do usuário dado, se ele é um professor com dados; senão null.
        /// </summary>
        public static ProfessorContexto Contexto(Usuario usuario, Dados dados)
        {
            if (usuario == null || !string.Equals(usuario.Perfil, PERFIL_PROFESSOR, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            ProfessorCadastro professor = dados.Professor.PorCodigoPessoa(usuario.CodigoPessoa);
            return professor == null ? null : new ProfessorContexto { Usuario = usuario, Professor = professor };
        }

        /// <summary>
        /// Resposta a quem não tem um token válido de professor.
        /// </summary>
        public static IResult Recusar()
        {
            return Results.StatusCode(StatusCodes.Status401Unauthorized);
        }

        /// <summary>
        /// Envelope de falha com a mensagem também em Valor: os serviços de 022 que devolvem texto
        /// (AtualizarNotas, SalvarAvaliacao, ExcluirAvaliacao, AtualizarEAD, SalvarFrequenciaAluno,
        /// EncerrarChamada) mostram Valor.
        /// </summary>
        public static IResult FalhaComValor(string mensagem)
        {
            return Resposta.Json(new
            {
                Resultado = new { Sucesso = false, Mensagem = mensagem, DescricaoErro = (string)null },
                Valor = mensagem
            });
        }

        /// <summary>
        /// O parâmetro da URL decriptado como objeto JSON, ou null.
        /// </summary>
        public static JObject Objeto(string parametro)
        {
            return ComoObjeto(Parametros.Decriptar(parametro));
        }

        /// <summary>
        /// O corpo encriptado da requisição (PostAsyncEncrypt), decriptado; null quando não decripta.
        /// </summary>
        public static async Task<string> CorpoDecriptado(HttpRequest request)
        {
            string corpo = (await Parametros.LerCorpo(request)).Trim();
            if (corpo.Length >= 2 && corpo[0] == '"' && corpo[corpo.Length - 1] == '"')
            {
                corpo = corpo.Substring(1, corpo.Length - 2);
            }

            return Parametros.Decriptar(corpo);
        }

        /// <summary>
        /// O texto como objeto JSON, ou null.
        /// </summary>
        public static JObject ComoObjeto(string texto)
        {
            return Ler(texto) as JObject;
        }

        /// <summary>
        /// O texto como JSON, ou null quando não é JSON.
        /// </summary>
        public static JToken Ler(string texto)
        {
            if (string.IsNullOrWhiteSpace(texto))
            {
                return null;
            }

            try
            {
                return JsonConvert.DeserializeObject<JToken>(texto, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
            }
            catch (JsonException)
            {
                return null;
            }
        }

        /// <summary>
        /// O campo (sem diferenciar maiúsculas) como texto, ou null.
        /// </summary>
        public static string Texto(JObject objeto, string nome)
        {
            JToken valor = objeto?.GetValue(nome, StringComparison.OrdinalIgnoreCase);
            return valor == null || valor.Type == JTokenType.Null ? null : valor.ToString().Trim();
        }

        /// <summary>
        /// O campo como número inteiro (número ou texto numérico), ou null.
        /// </summary>
        public static long? Numero(JObject objeto, string nome)
        {
            long numero;
            return long.TryParse(Texto(objeto, nome), NumberStyles.Integer, CultureInfo.InvariantCulture, out numero) ? numero : (long?)null;
        }

        /// <summary>
        /// O campo como decimal (número JSON ou texto com ponto ou vírgula), ou null.
        /// </summary>
        public static decimal? Decimal(JObject objeto, string nome)
        {
            JToken valor = objeto?.GetValue(nome, StringComparison.OrdinalIgnoreCase);
            if (valor == null || valor.Type == JTokenType.Null)
            {
                return null;
            }

            if (valor.Type == JTokenType.Integer || valor.Type == JTokenType.Float)
            {
                return valor.Value<decimal>();
            }

            decimal numero;
            string texto = valor.ToString().Trim().Replace(',', '.');
            return decimal.TryParse(texto, NumberStyles.Number, CultureInfo.InvariantCulture, out numero) ? numero : (decimal?)null;
        }

        /// <summary>
        /// O campo como lógico, ou null.
        /// </summary>
        public static bool? Logico(JObject objeto, string nome)
        {
            bool logico;
            return bool.TryParse(Texto(objeto, nome), out logico) ? logico : (bool?)null;
        }

        /// <summary>
        /// O campo como data (ISO, como o Newtonsoft do aplicativo escreve), ou null.
        /// </summary>
        public static DateTime? Data(JObject objeto, string nome)
        {
            DateTime data;
            string texto = Texto(objeto, nome);
            if (texto != null && DateTime.TryParse(texto, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out data))
            {
                return data.Kind == DateTimeKind.Utc ? data.ToLocalTime() : DateTime.SpecifyKind(data, DateTimeKind.Unspecified);
            }

            return null;
        }

        /// <summary>
        /// Número como o aplicativo o mostra ("18,5", "25").
        /// </summary>
        public static string Formatar(decimal valor)
        {
            return valor.ToString("0.##", Cultura);
        }

        /// <summary>
        /// A foto da pessoa: PNG gerado a partir do código, em base64.
        /// </summary>
        public static string Foto(long codigoPessoa)
        {
            return Convert.ToBase64String(ImagemPng.GerarParaNome("pessoa-" + codigoPessoa.ToString(CultureInfo.InvariantCulture)));
        }

        #endregion
    }
}
