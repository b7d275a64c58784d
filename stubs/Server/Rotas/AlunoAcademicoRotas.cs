// Stand-in for the institution's web APIs: the student's academic routes, as 011's DisciplinaService,
// AlunoTurmaService, HorarioService, CalendarioService and MaterialDidaticoService call them:
// subjects, grades and absences, absence-correction requests, weekly schedule, calendar, teaching
// material (and its files), the teaching plan and the CPA link.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using Server.Comum;
using Server.Modelos.Aluno;

namespace Server.Rotas
{
    /// <summary>
    /// Rotas acadêmicas do aluno de graduação e de lato sensu.
    /// </summary>
    public static class AlunoAcademicoRotas
    {
        #region [ Constantes ]

        /// <summary>
        /// Endereço (host e caminho da WebApi) que as URLs de download e do plano de ensino usam.
        /// </summary>
        public const string URL_PUBLICA = "https://web.campus.example/ValsaZo.WebApi/v4";

        /// <summary>
        /// Tipo do material didático que é uma pasta; os demais são arquivos.
        /// </summary>
        public const int TIPO_PASTA = 0;

        /// <summary>
        /// Situação de uma retificação recém-pedida.
        /// </summary>
        public const string SITUACAO_AGUARDANDO = "Aguardando parecer";

        /// <summary>
        /// Situação do parecer que abona a falta: ela sai do total de faltas.
        /// </summary>
        public const string SITUACAO_DEFERIDA = "Deferida";

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Mapeia as rotas.
        /// </summary>
        public static void Mapear(WebApplication app, Dados dados)
        {
            AlunoAcesso.MapearGet(app, "aluno/BuscarDisciplinas", (HttpRequest request) => BuscarDisciplinas(dados, request));
            AlunoAcesso.MapearGet(app, "aluno/BuscarDadosAlunoTurma/{p}", (HttpRequest request, string p) => BuscarDadosAlunoTurma(dados, request, p));
            AlunoAcesso.MapearGet(app, "aluno/BuscarFaltas/{p}", (HttpRequest request, string p) => BuscarFaltas(dados, request, p));
            AlunoAcesso.MapearPost(app, "aluno/RegistrarRetificacaoDaFalta", (HttpRequest request) => RegistrarRetificacaoDaFalta(dados, request));
            AlunoAcesso.MapearPost(app, "aluno/BuscarDadosHorarios", (HttpRequest request) => BuscarDadosHorarios(dados, request));
            AlunoAcesso.MapearGet(app, "aluno/BuscarDadosCalendario/{p}", (HttpRequest request, string p) => BuscarDadosCalendario(dados, request, p));
            AlunoAcesso.MapearGet(app, "aluno/BuscarListaMateriais/{p}", (HttpRequest request, string p) => BuscarListaMateriais(dados, request, p));
            AlunoAcesso.MapearGet(app, "aluno/ArquivoMaterial/{codMaterial}/{nome}", (long codMaterial, string nome) => BaixarArquivoMaterial(dados, codMaterial));
            AlunoAcesso.MapearGet(app, "aluno/UrlPlanoEnsino/{p}", (HttpRequest request, string p) => UrlPlanoEnsino(dados, request, p));
            AlunoAcesso.MapearGet(app, "aluno/PlanoEnsino/{seqPlano}", (string seqPlano) => PlanoEnsino(dados, seqPlano));
            AlunoAcesso.MapearGet(app, "aluno/UrlAvaliacaoCPA/{p}", (HttpRequest request, string p) => UrlAvaliacaoCPA(dados, request));
        }

        /// <summary>
        /// GET BuscarDisciplinas: as disciplinas do aluno do token.
        /// </summary>
        private static IResult BuscarDisciplinas(Dados dados, HttpRequest request)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                return Resposta.Sucesso(contexto.Aluno.Disciplinas.Select(d => new
                {
                    CodDiciplina = d.CodDisciplina,
                    d.CodTurma,
                    d.CodTurmaExibicao,
                    d.NomeDisciplina,
                    d.SeqPlano,
                    CodigoNomeDisciplina = d.CodDisciplina.ToString(CultureInfo.InvariantCulture) + " - " + d.NomeDisciplina,
                    ExibirRetificacaoDeFaltas = ExibirRetificacao(d),
                    LocalETurnoDaDisciplina = d.LocalETurno
                }).ToList());
            }
        }

        /// <summary>
        /// GET BuscarDadosAlunoTurma/{ {"CODTURMA":n} }: atividades com notas, total de faltas (sem as abonadas) e de aulas.
        /// </summary>
        private static IResult BuscarDadosAlunoTurma(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                long? codTurma = AlunoAcesso.Numero(AlunoAcesso.Parametro(p), 0, "CODTURMA", "codTurma");
                DisciplinaAluno disciplina = contexto.Aluno.Disciplinas.FirstOrDefault(d => d.CodTurma == codTurma);
                if (disciplina == null)
                {
                    return Resposta.Falha("Turma não encontrada para o aluno.");
                }

                return Resposta.Sucesso(new
                {
                    Atividades = disciplina.Atividades.Select(a => new { a.Nome, a.Nota, a.Valor }).ToList(),
                    Faltas = disciplina.Faltas.Where(f => f.Retificacao?.Situacao != SITUACAO_DEFERIDA).Sum(f => (int)f.QuantidadeFaltas),
                    disciplina.NomeDisciplina,
                    PercentualAprovacao = disciplina.Atividades.Sum(a => a.Nota ?? 0m),
                    disciplina.TotalAulas,
                    ExibirRetificacaoDeFaltas = ExibirRetificacao(disciplina)
                });
            }
        }

        /// <summary>
        /// GET BuscarFaltas/{ {codigoAluno, codDisciplina} }: as faltas do aluno na disciplina, com a
        /// retificação pedida e se ainda pode pedir.
        /// </summary>
        private static IResult BuscarFaltas(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                long? codigo = AlunoAcesso.Numero(AlunoAcesso.Parametro(p), 1, "codDisciplina", "CodigoDisciplina");
                DisciplinaAluno disciplina = contexto.Aluno.Disciplinas.FirstOrDefault(d => d.CodDisciplina == codigo || d.CodTurma == codigo);
                if (disciplina == null)
                {
                    return Resposta.Falha("Disciplina não encontrada para o aluno.");
                }

                int codigoAluno;
                int.TryParse(contexto.Usuario.Matricula, NumberStyles.None, CultureInfo.InvariantCulture, out codigoAluno);

                return Resposta.Sucesso(disciplina.Faltas.OrderBy(f => f.DataAula).Select(f => CriarFalta(contexto, disciplina, f, codigoAluno)).ToList());
            }
        }

        /// <summary>
        /// POST RegistrarRetificacaoDaFalta (corpo encriptado {SeqAula, DesJustRetificaFalta}): guarda o
        /// pedido de retificação. Valor "" quando aceito; falha com o motivo quando não. Vale o aluno do
        /// token do cabeçalho quando é válido; sem ele, o aluno a quem a falta (SeqAula) pertence.
        /// </summary>
        private static async Task<IResult> RegistrarRetificacaoDaFalta(Dados dados, HttpRequest request)
        {
            JToken corpo = AlunoAcesso.Parametro(await Parametros.LerCorpo(request));

            lock (dados.Trava)
            {
                long? seqAula = AlunoAcesso.Numero(corpo, 0, "SeqAula");
                string justificativa = AlunoAcesso.Valor(corpo, 1, "DesJustRetificaFalta");

                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                AlunoCadastro aluno = contexto?.Aluno
                    ?? dados.Aluno.Alunos.FirstOrDefault(a => a.Disciplinas.Any(d => d.Faltas.Any(f => f.SeqAula == seqAula)));
                if (aluno == null)
                {
                    return Resposta.Falha("Falta não encontrada.");
                }

                DisciplinaAluno disciplina = aluno.Disciplinas.FirstOrDefault(d => d.Faltas.Any(f => f.SeqAula == seqAula));
                FaltaAluno falta = disciplina?.Faltas.First(f => f.SeqAula == seqAula);
                if (falta == null)
                {
                    return Resposta.Falha("Falta não encontrada para o aluno.");
                }

                string motivo = MotivoSemRetificacao(disciplina, falta);
                if (motivo != null)
                {
                    return Resposta.Falha(motivo);
                }

                if (string.IsNullOrWhiteSpace(justificativa))
                {
                    return Resposta.Falha("Informe a justificativa da retificação.");
                }

                falta.Retificacao = new RetificacaoFalta
                {
                    Justificativa = justificativa.Trim(),
                    DataSolicitacao = DateTime.Now,
                    Situacao = SITUACAO_AGUARDANDO
                };

                return Resposta.Sucesso(string.Empty);
            }
        }

        /// <summary>
        /// POST BuscarDadosHorarios (corpo encriptado {CodigoDoAluno, DiaReferencia "/Date(ms)/"}): as aulas
        /// da semana (domingo a sábado, como o aplicativo as mostra) do dia de referência, pelos horários semanais das disciplinas,
        /// só nos dias do período letivo. O
        /// aluno é o CodigoDoAluno (matrícula) do corpo encriptado.
        /// </summary>
        private static async Task<IResult> BuscarDadosHorarios(Dados dados, HttpRequest request)
        {
            JToken corpo = AlunoAcesso.Parametro(await Parametros.LerCorpo(request));

            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.ContextoPorMatricula(AlunoAcesso.Valor(corpo, 0, "CodigoDoAluno"), dados);
                if (contexto == null)
                {
                    return Resposta.Falha("Aluno não encontrado.");
                }

                DateTime? referencia = LerDataJson(AlunoAcesso.Valor(corpo, 1, "DiaReferencia"));
                if (referencia == null)
                {
                    return Resposta.Falha("Dia de referência inválido.");
                }

                DateTime domingo = referencia.Value.Date.AddDays(-(int)referencia.Value.DayOfWeek);

                var aulas = contexto.Aluno.Disciplinas
                    .SelectMany(d => d.Horarios.Select(h => new { Disciplina = d, Horario = h }))
                    .Select(a =>
                    {
                        DateTime dia = domingo.AddDays((int)a.Horario.DiaSemana);
                        return new
                        {
                            a.Disciplina.CodTurmaExibicao,
                            DataFim = dia.Add(TimeSpan.Parse(a.Horario.HoraFim, CultureInfo.InvariantCulture)),
                            DataInicio = dia.Add(TimeSpan.Parse(a.Horario.HoraInicio, CultureInfo.InvariantCulture)),
                            a.Disciplina.NomeDisciplina,
                            a.Horario.LocalAula
                        };
                    })
                    .Where(a => a.DataInicio.Date >= dados.Aluno.InicioPeriodoLetivo && a.DataInicio.Date <= dados.Aluno.FimPeriodoLetivo)
                    .OrderBy(a => a.DataInicio)
                    .ToList();

                return Resposta.Sucesso(aulas);
            }
        }

        /// <summary>
        /// GET BuscarDadosCalendario/{ {Semestre: 1|7, Ano} }: os eventos do aluno no semestre (1: janeiro
        /// a junho; 7: julho a dezembro).
        /// </summary>
        private static IResult BuscarDadosCalendario(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                JToken parametro = AlunoAcesso.Parametro(p);
                long? mesInicial = AlunoAcesso.Numero(parametro, 0, "Semestre");
                long? ano = AlunoAcesso.Numero(parametro, 1, "Ano");
                if (mesInicial == null || ano == null)
                {
                    return Resposta.Falha("Semestre inválido.");
                }

                int primeiroMes = mesInicial.Value >= 7 ? 7 : 1;

                return Resposta.Sucesso(contexto.Aluno.Calendario
                    .Where(e => e.Data.Year == ano.Value && e.Data.Month >= primeiroMes && e.Data.Month < primeiroMes + 6)
                    .OrderBy(e => e.Data)
                    .Select(e => new { e.Data, e.Titulo, e.NomeDisciplina, e.Valor })
                    .ToList());
            }
        }

        /// <summary>
        /// GET BuscarListaMateriais/{ {codMaterial, codTurma} }: o conteúdo de uma pasta do material da
        /// turma. Como o aplicativo os envia, codMaterial leva o código da turma e codTurma o da pasta
        /// (0 para a raiz).
        /// </summary>
        private static IResult BuscarListaMateriais(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                JToken parametro = AlunoAcesso.Parametro(p);
                long? codTurma = AlunoAcesso.Numero(parametro, 0, "codMaterial");
                long pasta = AlunoAcesso.Numero(parametro, 1, "codTurma") ?? 0;

                DisciplinaAluno disciplina = contexto.Aluno.Disciplinas.FirstOrDefault(d => d.CodTurma == codTurma);
                if (disciplina == null)
                {
                    return Resposta.Falha("Turma não encontrada para o aluno.", "Turma não encontrada para o aluno.");
                }

                return Resposta.Sucesso(disciplina.Materiais
                    .Where(m => (m.CodSuperior ?? 0) == pasta)
                    .OrderBy(m => m.Tipo)
                    .ThenBy(m => m.Titulo, StringComparer.CurrentCulture)
                    .Select(m => new
                    {
                        m.CodMaterial,
                        m.Tipo,
                        m.Titulo,
                        Url = m.Tipo == TIPO_PASTA ? string.Empty : UrlArquivo(m),
                        m.DataMaterial
                    })
                    .ToList());
            }
        }

        /// <summary>
        /// GET ArquivoMaterial/{codMaterial}/{nome} (sem token, como um link de download): o arquivo; um .pdf
        /// vem como PDF do texto, os demais como texto.
        /// </summary>
        private static IResult BaixarArquivoMaterial(Dados dados, long codMaterial)
        {
            lock (dados.Trava)
            {
                MaterialAluno material = dados.Aluno.Alunos
                    .SelectMany(a => a.Disciplinas)
                    .SelectMany(d => d.Materiais)
                    .FirstOrDefault(m => m.CodMaterial == codMaterial && m.Tipo != TIPO_PASTA);

                if (material == null)
                {
                    return Results.NotFound();
                }

                return Arquivo(material.Titulo, material.Conteudo);
            }
        }

        /// <summary>
        /// GET UrlPlanoEnsino/{"seqPlano"}: o endereço do plano de ensino como texto JSON (sem envelope);
        /// null quando o plano não é de uma disciplina do aluno.
        /// </summary>
        private static IResult UrlPlanoEnsino(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                string seqPlano = AlunoAcesso.Valor(AlunoAcesso.Parametro(p), 0, "seqPlano");
                DisciplinaAluno disciplina = contexto.Aluno.Disciplinas.FirstOrDefault(d => d.Plano != null && string.Equals(d.SeqPlano, seqPlano, StringComparison.Ordinal));

                return Resposta.Json(disciplina == null ? null : URL_PUBLICA + "/aluno/PlanoEnsino/" + Uri.EscapeDataString(disciplina.SeqPlano));
            }
        }

        /// <summary>
        /// GET PlanoEnsino/{seqPlano} (sem token, aberto no navegador): a página do plano de ensino.
        /// </summary>
        private static IResult PlanoEnsino(Dados dados, string seqPlano)
        {
            lock (dados.Trava)
            {
                DisciplinaAluno disciplina = dados.Aluno.Alunos
                    .SelectMany(a => a.Disciplinas)
                    .FirstOrDefault(d => d.Plano != null && string.Equals(d.SeqPlano, seqPlano, StringComparison.Ordinal));

                if (disciplina == null)
                {
                    return Results.NotFound();
                }

                StringBuilder html = new StringBuilder();
                html.Append("<!DOCTYPE html><html><head><meta charset='utf-8'><title>Plano de ensino</title></head><body>");
                html.Append("<h1>").Append(AlunoAcesso.Html(disciplina.NomeDisciplina)).Append("</h1>");
                Secao(html, "Ementa", disciplina.Plano.Ementa);
                Secao(html, "Objetivos", disciplina.Plano.Objetivos);
                Secao(html, "Avaliação", disciplina.Plano.Avaliacao);
                Secao(html, "Bibliografia", disciplina.Plano.Bibliografia);
                html.Append("</body></html>");

                return Results.Text(html.ToString(), "text/html", Encoding.UTF8);
            }
        }

        /// <summary>
        /// GET UrlAvaliacaoCPA/{"codigoPessoa"}: o endereço da avaliação CPA do aluno do token como texto JSON
        /// (sem envelope), ou texto vazio quando não há avaliação pendente.
        /// </summary>
        private static IResult UrlAvaliacaoCPA(Dados dados, HttpRequest request)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                return Resposta.Json(contexto.Aluno.AvaliacaoCPA ? contexto.Aluno.UrlAvaliacaoCPA : string.Empty);
            }
        }

        /// <summary>
        /// A resposta de download de um arquivo de texto: PDF quando o nome termina em .pdf.
        /// </summary>
        public static IResult Arquivo(string nome, string conteudo)
        {
            if (nome != null && nome.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase))
            {
                return Results.File(AlunoDocumentoPdf.Gerar(nome, (conteudo ?? string.Empty).Split('\n')), "application/pdf", nome);
            }

            return Results.File(Encoding.UTF8.GetBytes(conteudo ?? string.Empty), "text/plain; charset=utf-8", nome);
        }

        /// <summary>
        /// Se a disciplina mostra a retificação de faltas: aceita pedidos e o aluno tem faltas.
        /// </summary>
        private static bool ExibirRetificacao(DisciplinaAluno disciplina)
        {
            return disciplina.PermiteRetificacao && disciplina.Faltas.Any();
        }

        /// <summary>
        /// Por que a falta não aceita pedido de retificação, ou null quando aceita.
        /// </summary>
        private static string MotivoSemRetificacao(DisciplinaAluno disciplina, FaltaAluno falta)
        {
            if (!disciplina.PermiteRetificacao)
            {
                return "Esta disciplina não aceita pedidos de retificação de falta.";
            }

            if (falta.Retificacao != null)
            {
                return "Já existe um pedido de retificação para esta falta.";
            }

            if (DateTime.Today > falta.LimiteSolicitacao.Date)
            {
                return "O prazo para pedir a retificação desta falta terminou em " + falta.LimiteSolicitacao.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + ".";
            }

            return null;
        }

        /// <summary>
        /// O FaltaDTO de uma falta.
        /// </summary>
        private static object CriarFalta(ContextoAluno contexto, DisciplinaAluno disciplina, FaltaAluno falta, int codigoAluno)
        {
            string motivo = MotivoSemRetificacao(disciplina, falta);
            RetificacaoFalta retificacao = falta.Retificacao;

            return new
            {
                CodigoAluno = codigoAluno,
                SeqTurma = disciplina.CodTurma,
                AnoTurma = (short)falta.DataAula.Year,
                SemestreTurma = (short)(falta.DataAula.Month > 6 ? 2 : 1),
                falta.NumeroAulas,
                DataAula = falta.DataAula.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                CodigoDisciplina = disciplina.CodDisciplina,
                QuantidadeFaltas = (short?)falta.QuantidadeFaltas,
                DescricaoSituacaoFrequencia = retificacao == null ? "Falta" : "Falta com pedido de retificação",
                RetificacaoFalta = retificacao != null,
                falta.SeqAula,
                DataInclusao = (DateTime?)falta.DataLancamento,
                DataFim = (DateTime?)falta.DataAula.Date.Add(TimeSpan.Parse(falta.HoraFim, CultureInfo.InvariantCulture)),
                LimiteSolicitacao = (DateTime?)falta.LimiteSolicitacao,
                LimiteSemestreSolicitacao = (DateTime?)falta.LimiteSolicitacao,
                falta.HoraInicio,
                falta.HoraFim,
                DataLancamentoFalta = (DateTime?)falta.DataLancamento,
                DescricaoSituacaoParecerRetificacao = retificacao?.Situacao,
                ObservacaoParecer = retificacao?.Parecer,
                FaltaRetroativa = false,
                PermiteRegistrarRetificacao = motivo == null,
                CorDoTexto = retificacao == null ? "#ed4902" : "#38baa2",
                MensagemMobileValidacao = motivo,
                ExibirObservacaoParecer = !string.IsNullOrEmpty(retificacao?.Parecer),
                FaltaComRetificacao = retificacao == null ? new List<object>() : new List<object>
                {
                    new
                    {
                        CodigoAluno = (long)codigoAluno,
                        NomePessoa = contexto.Usuario.Nome,
                        disciplina.NomeDisciplina,
                        SeqTurma = disciplina.CodTurma,
                        DataAula = falta.DataAula.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                        QuantidadeFaltas = (short?)falta.QuantidadeFaltas,
                        DescricaoJustificativaRetificacaoFalta = retificacao.Justificativa,
                        contexto.Aluno.NomeCurso,
                        contexto.Aluno.NomeUnidade,
                        falta.SeqAula,
                        RetificacaoFalta = true,
                        DataSolicitacaoRetificacaoFalta = (DateTime?)retificacao.DataSolicitacao,
                        EmailSecretaria = "secretaria@zenderen.example",
                        NomeCursoTurma = contexto.Aluno.NomeCurso,
                        CodigoCursoTurma = disciplina.CodTurma,
                        CursoTurma = disciplina.CodTurmaExibicao,
                        falta.HoraInicio,
                        falta.HoraFim,
                        UnidadeTurma = contexto.Aluno.NomeUnidade,
                        IsPermiteEditarTexto = false
                    }
                }
            };
        }

        /// <summary>
        /// A data de um texto "/Date(ms)/" (milissegundos desde 1970 em UTC), no fuso do servidor; null
        /// quando o texto não é desse formato.
        /// </summary>
        private static DateTime? LerDataJson(string texto)
        {
            if (texto == null || !texto.StartsWith("/Date(", StringComparison.Ordinal) || !texto.EndsWith(")/", StringComparison.Ordinal))
            {
                return null;
            }

            long milissegundos;
            string numero = texto.Substring(6, texto.Length - 8);
            if (!long.TryParse(numero, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out milissegundos))
            {
                return null;
            }

            return DateTimeOffset.FromUnixTimeMilliseconds(milissegundos).LocalDateTime;
        }

        private static string UrlArquivo(MaterialAluno material)
        {
            return URL_PUBLICA + "/aluno/ArquivoMaterial/" + material.CodMaterial.ToString(CultureInfo.InvariantCulture) + "/" + Uri.EscapeDataString(material.Titulo);
        }

        private static void Secao(StringBuilder html, string titulo, string texto)
        {
            if (!string.IsNullOrEmpty(texto))
            {
                html.Append("<h2>").Append(AlunoAcesso.Html(titulo)).Append("</h2><p>").Append(AlunoAcesso.Html(texto)).Append("</p>");
            }
        }

        #endregion
    }
}
