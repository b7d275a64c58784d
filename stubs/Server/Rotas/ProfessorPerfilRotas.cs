// Stand-in for the institution's web APIs: the teacher's own routes of part 022 (ProfessorService,
// NoticiaService, NotificacoesService): term, profile, ID card, timesheet mirror and its PDF, the CPA
// sample check, the class follow-up diary and its PDF, the news, and the push registration.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using SELLEZO.Framework.Security.Portable;
using Server.Comum;
using Server.Modelos;
using Server.Modelos.Professor;

namespace Server.Rotas
{
    /// <summary>
    /// Rotas professor/*, comunicacao/RecuperarNoticias e aluno/AtualizarNotificacoes do professor.
    /// </summary>
    public static class ProfessorPerfilRotas
    {
        #region [ Constantes ]

        /// <summary>
        /// Área das notícias que o aplicativo do professor pede.
        /// </summary>
        public const int AREA_PROFESSOR = 2;

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Mapeia as rotas do professor.
        /// </summary>
        public static void Mapear(WebApplication app, Dados dados)
        {
            ProfessorAcesso.MapearGet(app, "professor/BuscarSemestreAno", (HttpRequest request) => Consultar(dados, request, BuscarSemestreAno));
            ProfessorAcesso.MapearGet(app, "professor/BuscarDadosProfessor/{p}", (HttpRequest request, string p) => Consultar(dados, request, c => BuscarDadosProfessor(c, p)));
            ProfessorAcesso.MapearGet(app, "professor/BuscarCarteirinhaProfessor", (HttpRequest request) => Consultar(dados, request, BuscarCarteirinhaProfessor));
            ProfessorAcesso.MapearGet(app, "professor/BuscarPontosAutorizados", (HttpRequest request) => Consultar(dados, request, c => BuscarPontosAutorizados(dados, c)));
            ProfessorAcesso.MapearGet(app, "professor/EspelhoDePonto/{ano}/{mes}", (HttpRequest request, int ano, int mes) => Consultar(dados, request, c => EspelhoDePonto(dados, c, ano, mes)));
            ProfessorAcesso.MapearGet(app, "professor/VerificarAmostraProfessor/{p}", (HttpRequest request, string p) => Consultar(dados, request, c => VerificarAmostraProfessor(c, p)));
            ProfessorAcesso.MapearGet(app, "professor/DiarioDeAcompanhamento/{p}", (HttpRequest request, string p) => Consultar(dados, request, c => DiarioDeAcompanhamento(c, p)));
            ProfessorAcesso.MapearGet(app, "professor/DiarioDeAcompanhamentoPdf/{seqTurma}", (HttpRequest request, long seqTurma) => Consultar(dados, request, c => DiarioDeAcompanhamentoPdf(c, seqTurma)));

            ProfessorAcesso.MapearPost(app, "comunicacao/RecuperarNoticias", (HttpRequest request) => RecuperarNoticias(dados, request), ProfessorAcesso.URLS_API_PROFESSOR);
            ProfessorAcesso.MapearPost(app, "aluno/AtualizarNotificacoes", (HttpRequest request) => AtualizarNotificacoes(dados, request), ProfessorAcesso.URLS_API_PROFESSOR);
        }

        /// <summary>
        /// Se o código dado (código de pessoa, login ou matrícula) é o do professor do token.
        /// </summary>
        public static bool EhOProfessor(ProfessorContexto contexto, string codigo)
        {
            codigo = (codigo ?? string.Empty).Trim().Trim('"');
            return codigo.Length > 0
                && (codigo == contexto.Usuario.CodigoPessoa.ToString(CultureInfo.InvariantCulture)
                    || string.Equals(codigo, contexto.Usuario.Login, StringComparison.OrdinalIgnoreCase)
                    || codigo == contexto.Usuario.Matricula);
        }

        private static IResult Consultar(Dados dados, HttpRequest request, Func<ProfessorContexto, IResult> consulta)
        {
            lock (dados.Trava)
            {
                ProfessorContexto contexto = ProfessorAcesso.Contexto(request, dados);
                return contexto == null ? ProfessorAcesso.Recusar() : consulta(contexto);
            }
        }

        /// <summary>
        /// GET BuscarSemestreAno: {Ano, Semestre} corrente do professor, em texto e sem envelope.
        /// </summary>
        private static IResult BuscarSemestreAno(ProfessorContexto contexto)
        {
            return Resposta.Json(new
            {
                Ano = contexto.Professor.Ano.ToString(CultureInfo.InvariantCulture),
                Semestre = contexto.Professor.Semestre.ToString(CultureInfo.InvariantCulture)
            });
        }

        /// <summary>
        /// GET BuscarDadosProfessor/{codigo}: o perfil (sem envelope) do professor do token; o código
        /// enviado (o login digitado) tem de ser o dele.
        /// </summary>
        private static IResult BuscarDadosProfessor(ProfessorContexto contexto, string p)
        {
            if (!EhOProfessor(contexto, Parametros.Decriptar(p)))
            {
                return Results.NotFound();
            }

            return Resposta.Json(new
            {
                contexto.Professor.CodigoProfessor,
                contexto.Usuario.Nome,
                NumeroMatricula = contexto.Usuario.Matricula,
                Imagem = (string)null
            });
        }

        /// <summary>
        /// GET BuscarCarteirinhaProfessor: a carteirinha virtual em HTML, que o aplicativo mostra como veio.
        /// </summary>
        private static IResult BuscarCarteirinhaProfessor(ProfessorContexto contexto)
        {
            ProfessorCadastro professor = contexto.Professor;
            DateTime validade = new DateTime(DateTime.Today.Year, 12, 31);

            StringBuilder html = new StringBuilder();
            html.Append("<!DOCTYPE html><html><head><meta charset=\"utf-8\"/><meta name=\"viewport\" content=\"width=device-width, initial-scale=1\"/>");
            html.Append("<title>Carteirinha do Professor</title><style>body{font-family:sans-serif;background:#eee;margin:0;padding:16px}");
            html.Append(".cartao{background:#fff;border-radius:12px;padding:16px;text-align:center;border-top:8px solid #1a3e72}");
            html.Append(".cartao img{width:96px;height:96px;border-radius:48px}.rotulo{color:#666;font-size:12px;margin:8px 0 0}.valor{font-size:16px;margin:0}</style></head><body>");
            html.Append("<div class=\"cartao\"><h3>ZENDEREN Minas</h3>");
            html.Append("<img alt=\"Foto\" src=\"data:image/png;base64,").Append(ProfessorAcesso.Foto(contexto.Usuario.CodigoPessoa)).Append("\"/>");
            html.Append("<h2>").Append(WebUtility.HtmlEncode(contexto.Usuario.Nome)).Append("</h2>");
            Campo(html, "Cargo", professor.Cargo);
            Campo(html, "Titulação", professor.Titulacao);
            Campo(html, "Matrícula", contexto.Usuario.Matricula);
            Campo(html, "Departamento", professor.Departamento);
            Campo(html, "Unidade", professor.UnidadeLotacao);
            Campo(html, "Validade", validade.ToString("dd/MM/yyyy", ProfessorAcesso.Cultura));
            html.Append("</div></body></html>");

            return Results.Text(html.ToString(), "text/html", Encoding.UTF8);
        }

        /// <summary>
        /// GET BuscarPontosAutorizados: os meses do espelho de ponto, lista sem envelope.
        /// </summary>
        private static IResult BuscarPontosAutorizados(Dados dados, ProfessorContexto contexto)
        {
            DateTime mesCorrente = new DateTime(dados.Professor.Hoje.Year, dados.Professor.Hoje.Month, 1);

            return Resposta.Json(contexto.Professor.EspelhoDePonto
                .OrderBy(e => e.MesesAtras)
                .Select(e =>
                {
                    DateTime mes = mesCorrente.AddMonths(-e.MesesAtras);
                    return new
                    {
                        Ano = (short)mes.Year,
                        Mes = mes.Month,
                        DescricaoMesAno = ProfessorAcesso.Cultura.TextInfo.ToTitleCase(mes.ToString("MMMM", ProfessorAcesso.Cultura)) + "/" + mes.Year.ToString(CultureInfo.InvariantCulture),
                        e.Disponivel
                    };
                })
                .ToList());
        }

        /// <summary>
        /// GET EspelhoDePonto/{ano}/{mes}: o PDF do espelho de ponto de um mês liberado, com as aulas
        /// dadas pelo professor no mês (token no cabeçalho ou em sellezo_token2).
        /// </summary>
        private static IResult EspelhoDePonto(Dados dados, ProfessorContexto contexto, int ano, int mes)
        {
            DateTime mesCorrente = new DateTime(dados.Professor.Hoje.Year, dados.Professor.Hoje.Month, 1);
            bool disponivel = contexto.Professor.EspelhoDePonto.Any(e => e.Disponivel
                && mesCorrente.AddMonths(-e.MesesAtras).Year == ano && mesCorrente.AddMonths(-e.MesesAtras).Month == mes);
            if (!disponivel)
            {
                return Results.NotFound();
            }

            var aulas = contexto.Professor.Turmas
                .SelectMany(t => t.Aulas.Select(a => new { Turma = t, Aula = a }))
                .Where(x => x.Aula.DataAula.Year == ano && x.Aula.DataAula.Month == mes && x.Aula.Situacao == ProfessorSituacaoAula.Executada)
                .OrderBy(x => x.Aula.Inicio)
                .ToList();

            List<string> linhas = new List<string>
            {
                contexto.Usuario.Nome + " - matrícula " + contexto.Usuario.Matricula,
                "Período: " + new DateTime(ano, mes, 1).ToString("MMMM 'de' yyyy", ProfessorAcesso.Cultura),
                string.Empty
            };

            foreach (var x in aulas)
            {
                linhas.Add(x.Aula.DataAula.ToString("dd/MM/yyyy ddd", ProfessorAcesso.Cultura) + "   " + x.Aula.HoraAula + "   "
                    + x.Turma.DescricaoMnemonico + " " + x.Turma.NumeroFormatado + "   " + x.Aula.QuantidadeAulas + " aula(s)   " + x.Aula.LocalFolhaPonto);
            }

            TimeSpan horas = TimeSpan.FromTicks(aulas.Sum(x => (x.Aula.Fim - x.Aula.Inicio).Ticks));
            linhas.Add(string.Empty);
            linhas.Add(aulas.Count == 0 ? "Nenhum registro de aula no período." : "Total: " + aulas.Sum(x => x.Aula.QuantidadeAulas) + " aulas em "
                + aulas.Count + " encontros (" + ((int)horas.TotalHours).ToString(CultureInfo.InvariantCulture) + "h" + horas.Minutes.ToString("00", CultureInfo.InvariantCulture) + ").");

            return Results.Bytes(AlunoDocumentoPdf.Gerar("Espelho de Ponto", linhas), "application/pdf");
        }

        /// <summary>
        /// GET VerificarAmostraProfessor/{codigoPessoa}: se o professor está na amostra da CPA e o endereço do questionário.
        /// </summary>
        private static IResult VerificarAmostraProfessor(ProfessorContexto contexto, string p)
        {
            bool amostra = EhOProfessor(contexto, Parametros.Decriptar(p)) && contexto.Professor.IsAmostra;
            return Resposta.Json(new { IsAmostra = amostra, UrlAmostra = amostra ? contexto.Professor.UrlAmostra : null });
        }

        /// <summary>
        /// GET DiarioDeAcompanhamento (TurmaParametroDTO): string JSON com o endereço do PDF do diário da turma.
        /// </summary>
        private static IResult DiarioDeAcompanhamento(ProfessorContexto contexto, string p)
        {
            long? seqTurma = ProfessorAcesso.Numero(ProfessorAcesso.Objeto(p), "SeqTurma");
            if (!seqTurma.HasValue || contexto.Professor.Turma(seqTurma.Value) == null)
            {
                return Results.NotFound();
            }

            return Resposta.Json(ProfessorAcesso.URL_ACADEMICO + "/professor/DiarioDeAcompanhamentoPdf/" + seqTurma.Value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// GET DiarioDeAcompanhamentoPdf/{seqTurma}: o diário de acompanhamento da turma (alunos e faltas,
        /// avaliações, aulas) em PDF.
        /// </summary>
        private static IResult DiarioDeAcompanhamentoPdf(ProfessorContexto contexto, long seqTurma)
        {
            ProfessorTurma turma = contexto.Professor.Turma(seqTurma);
            if (turma == null)
            {
                return Results.NotFound();
            }

            List<string> linhas = new List<string>
            {
                turma.NomeDisciplina + " - " + turma.NumeroFormatado + " (" + turma.Ano + "/" + turma.Semestre + ")",
                turma.NomeCurso + " - " + turma.DescricaoUnidade + " - " + turma.Turno,
                "Professor: " + contexto.Usuario.Nome + (turma.DiarioFechado ? "   Diário fechado" : "   Diário aberto"),
                string.Empty,
                "Avaliações:"
            };

            foreach (ProfessorAvaliacao avaliacao in turma.Avaliacoes.OrderBy(a => a.SeqAvaliacao))
            {
                int apurados = turma.Alunos.Count(a => avaliacao.Nota(a.CodigoAluno)?.Comparecimento != null);
                linhas.Add("  " + avaliacao.Sigla + " - " + avaliacao.Descricao + " - " + avaliacao.DataAvaliacao?.ToString("dd/MM/yyyy", ProfessorAcesso.Cultura)
                    + " - " + ProfessorAcesso.Formatar(avaliacao.Valor) + " pts - apurados " + apurados + "/" + turma.Alunos.Count);
            }

            linhas.Add(string.Empty);
            linhas.Add("Alunos (pontos / faltas):");
            foreach (ProfessorAlunoTurma aluno in turma.Alunos.OrderBy(a => a.Nome))
            {
                decimal pontos = turma.Avaliacoes.Sum(a => a.Nota(aluno.CodigoAluno)?.Nota ?? 0);
                linhas.Add("  " + aluno.CodigoAluno + "  " + aluno.Nome + "  " + ProfessorAcesso.Formatar(pontos) + " pts  "
                    + turma.TotalFaltas(aluno) + " faltas (" + turma.PercentualFaltas(aluno).ToString("0.##", ProfessorAcesso.Cultura) + "%)");
            }

            linhas.Add(string.Empty);
            linhas.Add("Aulas:");
            foreach (ProfessorAula aula in turma.Aulas.OrderBy(a => a.Inicio))
            {
                linhas.Add("  " + aula.DataAula.ToString("dd/MM/yyyy", ProfessorAcesso.Cultura) + " " + aula.HoraAula + "  " + aula.Descricao + "  ("
                    + SituacaoTexto(aula) + ")");
            }

            return Results.Bytes(AlunoDocumentoPdf.Gerar("Diário de Acompanhamento", linhas), "application/pdf");
        }

        /// <summary>
        /// POST RecuperarNoticias (corpo: "área,pessoa" encriptado): as notícias da área para o professor do token.
        /// </summary>
        private static async Task<IResult> RecuperarNoticias(Dados dados, HttpRequest request)
        {
            string parametro = await ProfessorAcesso.CorpoDecriptado(request);

            lock (dados.Trava)
            {
                ProfessorContexto contexto = ProfessorAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    return ProfessorAcesso.Recusar();
                }

                string[] partes = (parametro ?? string.Empty).Split(',');
                int area;
                if (partes.Length != 2 || !int.TryParse(partes[0].Trim(), out area))
                {
                    return Resposta.Falha("Parâmetro inválido.");
                }

                long codigoPessoa = contexto.Usuario.CodigoPessoa;
                return Resposta.Sucesso(dados.Professor.Noticias
                    .Where(n => n.Area == area && (n.Destinatarios.Count == 0 || n.Destinatarios.Contains(codigoPessoa)))
                    .OrderByDescending(n => n.Data)
                    .Select(n => new
                    {
                        n.Seq,
                        n.Titulo,
                        n.Data,
                        DescricaoResumida = n.Conteudo.Length > 120 ? n.Conteudo.Substring(0, 117) + "..." : n.Conteudo,
                        n.Conteudo,
                        n.Url
                    })
                    .ToList());
            }
        }

        /// <summary>
        /// POST AtualizarNotificacoes (JSON: Token, TokenNotificacao, TokenFirebase, os três
        /// indicadores, NomeDispositivo): guarda a escolha do dispositivo do professor. Vale o token do
        /// cabeçalho ou o do corpo.
        /// </summary>
        private static async Task<IResult> AtualizarNotificacoes(Dados dados, HttpRequest request)
        {
            JObject corpo = ProfessorAcesso.ComoObjeto(await Parametros.LerCorpo(request));

            lock (dados.Trava)
            {
                ProfessorContexto contexto = ProfessorAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    SELLEZOSecToken token = Autenticacao.DecriptarToken(ProfessorAcesso.Texto(corpo, "Token"));
                    bool valido = token != null && SELLEZOSecTokenHelper.ValidateToken(token, DateTime.UtcNow.Subtract(Autenticacao.TOLERANCIA_TOKEN));
                    contexto = valido ? ProfessorAcesso.Contexto(dados.Usuarios.PorCredenciais(token.Login, token.Password), dados) : null;
                }

                if (contexto == null)
                {
                    return ProfessorAcesso.Recusar();
                }

                if (corpo == null)
                {
                    return Results.BadRequest();
                }

                ProfessorDispositivo dispositivo = new ProfessorDispositivo
                {
                    CodigoPessoa = contexto.Usuario.CodigoPessoa,
                    TokenNotificacao = ProfessorAcesso.Texto(corpo, "TokenNotificacao"),
                    TokenFirebase = ProfessorAcesso.Texto(corpo, "TokenFirebase"),
                    PermiteNotificacoes = ProfessorAcesso.Logico(corpo, "PermiteNotificacoes") ?? false,
                    NotificacoesGerais = ProfessorAcesso.Logico(corpo, "NotificacoesGerais") ?? false,
                    NotificacoesSGA = ProfessorAcesso.Logico(corpo, "NotificacoesSGA") ?? false,
                    NomeDispositivo = ProfessorAcesso.Texto(corpo, "NomeDispositivo"),
                    DataAtualizacao = DateTime.Now
                };

                string chave = !string.IsNullOrEmpty(dispositivo.TokenFirebase) ? dispositivo.TokenFirebase : dispositivo.TokenNotificacao;
                if (string.IsNullOrEmpty(chave))
                {
                    return Results.BadRequest();
                }

                dados.Professor.Dispositivos[chave] = dispositivo;
                return Resposta.Json(true);
            }
        }

        private static void Campo(StringBuilder html, string rotulo, string valor)
        {
            if (!string.IsNullOrEmpty(valor))
            {
                html.Append("<p class=\"rotulo\">").Append(WebUtility.HtmlEncode(rotulo)).Append("</p><p class=\"valor\">").Append(WebUtility.HtmlEncode(valor)).Append("</p>");
            }
        }

        private static string SituacaoTexto(ProfessorAula aula)
        {
            switch (aula.Situacao)
            {
                case ProfessorSituacaoAula.Executada:
                    return "chamada encerrada";
                case ProfessorSituacaoAula.NaoExecutada:
                    return "não executada";
                default:
                    return aula.Inicio > DateTime.Now ? "prevista" : "chamada pendente";
            }
        }

        #endregion
    }
}
