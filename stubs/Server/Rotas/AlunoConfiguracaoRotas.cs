// Stand-in for the institution's web APIs: the app's remote configuration and links, as 011's
// UrlAplicativoService and QuestionarioService call them (and the CPA banners 010's CPAPage loads):
// the configuration items, the portal links built for the user, the questionnaires and the stricto
// sensu CPA evaluation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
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
    /// Rotas de configuração do aplicativo, links dos portais e questionários.
    /// </summary>
    public static class AlunoConfiguracaoRotas
    {
        #region [ Constantes ]

        /// <summary>
        /// Perfil do usuário professor (Dados/usuarios.json).
        /// </summary>
        public const string PERFIL_PROFESSOR = "Professor";

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Mapeia as rotas.
        /// </summary>
        public static void Mapear(WebApplication app, Dados dados)
        {
            AlunoAcesso.MapearGet(app, "toggleFeature/RecuperarConfiguracaoApp", () => RecuperarConfiguracaoApp(dados));
            MapearLink(app, dados, "RecuperarUrlCancelarFormaDeEnvioDoBoleto", "CancelarEnvioBoleto");
            MapearLink(app, dados, "RecuperarNegociacaoDeParcelasComCartao", "NegociacaoCartao");
            MapearLink(app, dados, "RecuperarPortalCarreiras", "PortalCarreiras");
            AlunoAcesso.MapearGet(app, "urlAplicativo/RecuperarUrlSuporteTecnico/{p}", (HttpRequest request, string p) => RecuperarLink(dados, request, "SuporteTecnico", p));
            AlunoAcesso.MapearGet(app, "urlAplicativo/RecuperarUrlEspelhoDePonto/{p}", (HttpRequest request, string p) => RecuperarUrlEspelhoDePonto(dados, request, p));
            AlunoAcesso.MapearGet(app, "urlAplicativo/RecuperarAlunoImagemCPA", (HttpRequest request) => Results.Bytes(ImagemPng.GerarParaNome("cpa-aluno-" + request.Query["origem"]), "image/png"));
            AlunoAcesso.MapearGet(app, "urlAplicativo/RecuperarProfessorImagemCPA", () => Results.Bytes(ImagemPng.GerarParaNome("cpa-professor"), "image/png"));
            AlunoAcesso.MapearPost(app, "dinamico/BuscarQuestionarios", (HttpRequest request) => BuscarQuestionarios(dados, request));
            AlunoAcesso.MapearPost(app, "dinamico/BuscarQuestionarioCPAStricto", (HttpRequest request) => BuscarQuestionarioCPAStricto(dados, request));
        }

        /// <summary>
        /// GET RecuperarConfiguracaoApp (sem token; o aplicativo a pede ao iniciar): o JSON da configuração
        /// {"Item":[{Type, Parent, Order, TextoLabel, Url, IsVisible}]} como texto, que o aplicativo guarda como veio.
        /// </summary>
        private static IResult RecuperarConfiguracaoApp(Dados dados)
        {
            lock (dados.Trava)
            {
                var configuracao = new
                {
                    Item = dados.Aluno.Configuracao.Select(i => new { i.Type, i.Parent, i.Order, i.TextoLabel, i.Url, i.IsVisible }).ToList()
                };

                return Resposta.Sucesso(JsonConvert.SerializeObject(configuracao));
            }
        }

        /// <summary>
        /// Mapeia um link de urlAplicativo com e sem o parâmetro (seqOrigem) na URL.
        /// </summary>
        private static void MapearLink(WebApplication app, Dados dados, string acao, string link)
        {
            AlunoAcesso.MapearGet(app, "urlAplicativo/" + acao, (HttpRequest request) => RecuperarLink(dados, request, link, null));
            AlunoAcesso.MapearGet(app, "urlAplicativo/" + acao + "/{p}", (HttpRequest request, string p) => RecuperarLink(dados, request, link, p));
        }

        /// <summary>
        /// GET de um link de urlAplicativo: o endereço do portal (Links da semente) preenchido com os dados
        /// do usuário do token e o parâmetro ({Parametro}: seqOrigem ou tipoAplicacao).
        /// </summary>
        private static IResult RecuperarLink(Dados dados, HttpRequest request, string link, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                string modelo;
                if (!dados.Aluno.Links.TryGetValue(link, out modelo))
                {
                    return Resposta.Falha("Endereço não configurado.");
                }

                string parametro = p == null ? request.Query["seqOrigem"].ToString() : AlunoAcesso.Valor(AlunoAcesso.Parametro(p), 0, "seqOrigem", "tipoAplicacao");

                return Resposta.Sucesso(AlunoAcesso.Preencher(modelo, contexto.Usuario, new Dictionary<string, string>
                {
                    { "Parametro", parametro },
                    { "Perfil", contexto.Usuario.Perfil }
                }));
            }
        }

        /// <summary>
        /// GET RecuperarUrlEspelhoDePonto/{ {ano, mes} }: o endereço do espelho de ponto do professor do token
        /// no mês.
        /// </summary>
        private static IResult RecuperarUrlEspelhoDePonto(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                if (!string.Equals(contexto.Usuario.Perfil, PERFIL_PROFESSOR, StringComparison.OrdinalIgnoreCase))
                {
                    return Resposta.Falha("O espelho de ponto é só de professores.");
                }

                JToken parametro = AlunoAcesso.Parametro(p);
                long? ano = AlunoAcesso.Numero(parametro, 0, "ano");
                long? mes = AlunoAcesso.Numero(parametro, 1, "mes");
                string modelo;
                if (ano == null || mes == null || mes < 1 || mes > 12 || !dados.Aluno.Links.TryGetValue("EspelhoDePonto", out modelo))
                {
                    return Resposta.Falha("Mês inválido.");
                }

                return Resposta.Sucesso(AlunoAcesso.Preencher(modelo, contexto.Usuario, new Dictionary<string, string>
                {
                    { "Ano", ano.Value.ToString(CultureInfo.InvariantCulture) },
                    { "Mes", mes.Value.ToString("D2", CultureInfo.InvariantCulture) }
                }));
            }
        }

        /// <summary>
        /// POST BuscarQuestionarios (UsuarioQuestionarioDTO): os questionários do perfil e da origem do
        /// usuário do token, com o que ele já respondeu, como lista JSON encriptada. Sem token nenhum (a
        /// página do stricto sensu chama com token vazio), o usuário é o CodigoPessoa do corpo.
        /// </summary>
        private static async Task<IResult> BuscarQuestionarios(Dados dados, HttpRequest request)
        {
            JToken corpo = AlunoAcesso.LerJson(await Parametros.LerCorpo(request));

            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.SemToken(request)
                    ? AlunoAcesso.ContextoPorCodigoPessoa(AlunoAcesso.Numero(corpo, 0, "CodigoPessoa"), dados)
                    : AlunoAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    return AlunoAcesso.Recusar();
                }

                Usuario usuario = contexto.Usuario;
                var questionarios = dados.Aluno.Questionarios
                    .Where(q => q.Perfis.Contains(usuario.Perfil, StringComparer.OrdinalIgnoreCase))
                    .Where(q => q.Origens.Count == 0 || q.Origens.Contains(usuario.Origem))
                    .Select(q => new
                    {
                        q.CodigoAvaliacao,
                        Respondido = q.RespondidoPor.Contains(usuario.Login, StringComparer.OrdinalIgnoreCase),
                        UrlPesquisa = AlunoAcesso.Preencher(q.UrlPesquisa, usuario),
                        q.UrlImagem,
                        q.Obrigatorio
                    })
                    .ToList();

                return Resposta.Sucesso(SELLEZOSecTokenHelper.EncryptForURL(JsonConvert.SerializeObject(questionarios)));
            }
        }

        /// <summary>
        /// POST BuscarQuestionarioCPAStricto ({CodigoPessoa, ...}; o aplicativo não manda token; o stricto e o
        /// lato sensu a chamam): a avaliação CPA pendente do aluno da pessoa, como JSON {UrlAvaliacaoCPA} em
        /// texto; Valor null quando não há.
        /// </summary>
        private static async Task<IResult> BuscarQuestionarioCPAStricto(Dados dados, HttpRequest request)
        {
            JToken corpo = AlunoAcesso.LerJson(await Parametros.LerCorpo(request));
            long? codigoPessoa = AlunoAcesso.Numero(corpo, 0, "CodigoPessoa");

            lock (dados.Trava)
            {
                Usuario usuario = dados.Usuarios.Usuarios.FirstOrDefault(u => u.CodigoPessoa == codigoPessoa);
                AlunoCadastro aluno = usuario == null ? null : dados.Aluno.AlunoPorLogin(usuario.Login);

                if (aluno == null || !aluno.AvaliacaoCPA)
                {
                    return Resposta.Sucesso(null);
                }

                return Resposta.Sucesso(JsonConvert.SerializeObject(new { UrlAvaliacaoCPA = AlunoAcesso.Preencher(aluno.UrlAvaliacaoCPA, usuario) }));
            }
        }

        #endregion
    }
}
