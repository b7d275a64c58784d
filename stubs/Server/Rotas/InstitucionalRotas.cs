// Stand-in for the institution's web APIs: the institutional routes that part 016's services call
// (InstitucionalServices, NotificacoesService), with paths as they build them from 016 Settings.
// No token: the institutional services send none (E1-E4 use a bare client; E5 sends "Token" with an
// empty value; E6 sends the shared client's headers and tokenInstitucional null in the body).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Server.Comum;
using Server.Modelos;

namespace Server.Rotas
{
    /// <summary>
    /// Rotas institucionais: conteúdo e suas imagens, notícias, versão do aplicativo e registro de notificações.
    /// </summary>
    public static class InstitucionalRotas
    {
        #region [ Constantes ]

        /// <summary>
        /// Nome da área (Dados/institucional.json).
        /// </summary>
        public const string AREA = "institucional";

        /// <summary>
        /// Caminho de Settings.UrlInstitucional; VerificarAtualizacoes e BuscarAlteracoes juntam-se a ele.
        /// </summary>
        public const string URL_INSTITUCIONAL = "/ValsaZo/Institucional/v2/InstitucionalService.svc";

        /// <summary>
        /// Caminho das imagens que o conteúdo nomeia no campo Img.
        /// </summary>
        public const string URL_IMAGENS = "/ValsaZo/Institucional/Imagens";

        /// <summary>
        /// Caminho da WebApi de Settings.BuscarNoticiasRss, AtualizarNotificacoes e ValidarVersaoGlobalDoAplicativo.
        /// </summary>
        public const string URL_WEBAPI = "/ValsaZo.WebApi/v4";

        /// <summary>
        /// Cabeçalho com a versão do aplicativo (HeaderHelper: "2.3.04").
        /// </summary>
        public const string CABECALHO_VERSAO = "X-ZENDEREN-Mobile-Ver";

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Mapeia as rotas institucionais.
        /// </summary>
        public static void Mapear(WebApplication app, Dados dados)
        {
            InstitucionalDados institucional = dados.Area<InstitucionalDados>(AREA);
            // VALSAZO_MIN_VERSION (que start.sh repassa), quando dada, troca a versão mínima da semente.
            string versaoMinima = Environment.GetEnvironmentVariable("VALSAZO_MIN_VERSION");
            if (!string.IsNullOrEmpty(versaoMinima))
            {
                institucional.VersaoMinimaAceita = versaoMinima;
            }

            Dictionary<string, byte[]> imagens = GerarImagens(institucional);

            app.MapGet(URL_INSTITUCIONAL + "/VerificarAtualizacoes", () => VerificarAtualizacoes(dados, institucional));
            app.MapGet(URL_INSTITUCIONAL + "/BuscarAlteracoes", (HttpRequest request) => BuscarAlteracoes(dados, institucional, request));
            app.MapGet(URL_IMAGENS + "/{nome}", (string nome) => BuscarImagem(imagens, nome));
            app.MapGet(URL_WEBAPI + "/aluno/BuscarNoticiasInstitucional", () => BuscarNoticiasInstitucional(dados, institucional));
            app.MapGet(URL_WEBAPI + "/Nota/ValidarVersaoGlobalDoAplicativo", (HttpRequest request) => ValidarVersaoGlobalDoAplicativo(institucional, request));
            app.MapPost(URL_WEBAPI + "/aluno/AtualizarNotificacoes", (HttpRequest request) => AtualizarNotificacoes(dados, institucional, request));
        }

        /// <summary>
        /// GET VerificarAtualizacoes: [{DataAtualizacao, NomeConteudo}] de cada conteúdo.
        /// </summary>
        private static IResult VerificarAtualizacoes(Dados dados, InstitucionalDados institucional)
        {
            lock (dados.Trava)
            {
                return Resposta.Json(institucional.Conteudos
                    .Select(c => new { c.DataAtualizacao, c.NomeConteudo })
                    .ToList());
            }
        }

        /// <summary>
        /// GET BuscarAlteracoes?conteudo=Nome: o JSON do conteúdo, que o aplicativo guarda como veio.
        /// </summary>
        private static IResult BuscarAlteracoes(Dados dados, InstitucionalDados institucional, HttpRequest request)
        {
            string nome = request.Query["conteudo"].ToString();
            if (string.IsNullOrWhiteSpace(nome))
            {
                return Results.BadRequest();
            }

            lock (dados.Trava)
            {
                ConteudoInstitucional conteudo = institucional.Conteudo(nome);
                if (conteudo == null || conteudo.Conteudo == null)
                {
                    return Results.NotFound();
                }

                return Results.Text(conteudo.Conteudo.ToString(Formatting.None), "application/json", System.Text.Encoding.UTF8);
            }
        }

        /// <summary>
        /// GET de uma imagem nomeada no campo Img de um conteúdo.
        /// </summary>
        private static IResult BuscarImagem(Dictionary<string, byte[]> imagens, string nome)
        {
            byte[] imagem;
            if (!imagens.TryGetValue(nome, out imagem))
            {
                return Results.NotFound();
            }

            return Results.Bytes(imagem, "image/png");
        }

        /// <summary>
        /// GET BuscarNoticiasInstitucional: a lista de notícias, da mais nova para a mais antiga.
        /// </summary>
        private static IResult BuscarNoticiasInstitucional(Dados dados, InstitucionalDados institucional)
        {
            lock (dados.Trava)
            {
                return Resposta.Json(institucional.Noticias.OrderByDescending(n => n.DataOrdenacao).ToList());
            }
        }

        /// <summary>
        /// GET ValidarVersaoGlobalDoAplicativo: string JSON vazia para versão aceita, o aviso para as demais.
        /// </summary>
        private static IResult ValidarVersaoGlobalDoAplicativo(InstitucionalDados institucional, HttpRequest request)
        {
            string versaoAplicativo = request.Headers[CABECALHO_VERSAO].ToString();

            Version versao;
            Version versaoMinima;
            bool aceita = Version.TryParse(versaoAplicativo.Trim(), out versao)
                && Version.TryParse(institucional.VersaoMinimaAceita, out versaoMinima)
                && versao >= versaoMinima;

            return Resposta.Json(aceita ? string.Empty : institucional.AvisoVersaoNaoSuportada);
        }

        /// <summary>
        /// POST AtualizarNotificacoes: guarda a escolha do dispositivo (chave: tokenFirebase, ou tokenNotificacao).
        /// </summary>
        private static async Task<IResult> AtualizarNotificacoes(Dados dados, InstitucionalDados institucional, HttpRequest request)
        {
            JObject corpo;
            try
            {
                corpo = JObject.Parse(await Parametros.LerCorpo(request));
            }
            catch (JsonException)
            {
                return Results.BadRequest();
            }

            RegistroNotificacao registro = new RegistroNotificacao
            {
                TokenInstitucional = Texto(corpo, "tokenInstitucional"),
                TokenNotificacao = Texto(corpo, "tokenNotificacao"),
                TokenFirebase = Texto(corpo, "tokenFirebase"),
                PermiteNotificacoes = Logico(corpo, "permiteNotificacoes"),
                NotificacoesGerais = Logico(corpo, "notificacoesGerais"),
                NotificacoesSGA = Logico(corpo, "notificacoesSGA"),
                NomeDispositivo = Texto(corpo, "nomeDispositivo"),
                DataAtualizacao = DateTime.Now
            };

            string chave = !string.IsNullOrEmpty(registro.TokenFirebase) ? registro.TokenFirebase : registro.TokenNotificacao;
            if (string.IsNullOrEmpty(chave))
            {
                return Results.BadRequest();
            }

            lock (dados.Trava)
            {
                institucional.Dispositivos[chave] = registro;
            }

            return Resposta.Json(true);
        }

        /// <summary>
        /// Uma imagem PNG para cada endereço Img dos conteúdos que aponta para <see cref="URL_IMAGENS"/>, pelo nome do arquivo.
        /// </summary>
        private static Dictionary<string, byte[]> GerarImagens(InstitucionalDados institucional)
        {
            Dictionary<string, byte[]> imagens = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

            IEnumerable<JProperty> campos = institucional.Conteudos
                .Select(c => c.Conteudo as JContainer)
                .Where(c => c != null)
                .SelectMany(c => c.Descendants().OfType<JProperty>())
                .Where(p => p.Name == "Img" && p.Value.Type == JTokenType.String);

            foreach (JProperty campo in campos)
            {
                Uri endereco;
                if (!Uri.TryCreate((string)campo.Value, UriKind.Absolute, out endereco))
                {
                    continue;
                }

                string caminho = endereco.AbsolutePath;
                if (!caminho.StartsWith(URL_IMAGENS + "/", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                string nome = caminho.Substring(URL_IMAGENS.Length + 1);
                if (nome.Length > 0 && !nome.Contains('/') && !imagens.ContainsKey(nome))
                {
                    imagens[nome] = ImagemPng.GerarParaNome(nome);
                }
            }

            return imagens;
        }

        private static string Texto(JObject corpo, string nome)
        {
            JToken valor = corpo.GetValue(nome, StringComparison.OrdinalIgnoreCase);
            return valor == null || valor.Type == JTokenType.Null ? null : valor.ToString();
        }

        private static bool Logico(JObject corpo, string nome)
        {
            JToken valor = corpo.GetValue(nome, StringComparison.OrdinalIgnoreCase);
            return valor != null && valor.Type == JTokenType.Boolean && (bool)valor;
        }

        #endregion
    }
}
