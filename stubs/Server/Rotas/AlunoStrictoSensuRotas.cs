// Stand-in for the institution's web APIs: the stricto sensu WebApi (alunoStrictoSensu,
// turmaStrictoSensu), as 011's AlunoStrictoSensuService and TurmaStrictoSensuService call it with the
// paths of Settings: the student by SAS user, institutions and vínculos, the student of a vínculo,
// academic cycles, classes, a class's grade record, the history, the timeline, material and files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using Server.Comum;
using Server.Modelos.Aluno;

namespace Server.Rotas
{
    /// <summary>
    /// Rotas do aluno stricto sensu. O SeqVinculo é também o SeqPessoaAtuacao e o Seq do aluno no vínculo.
    /// </summary>
    public static class AlunoStrictoSensuRotas
    {
        #region [ Constantes ]

        /// <summary>
        /// Caminhos dos controladores.
        /// </summary>
        public const string URL_ALUNO = AlunoAcesso.URL_STRICTO + "/alunoStrictoSensu";
        public const string URL_TURMA = AlunoAcesso.URL_STRICTO + "/turmaStrictoSensu";

        /// <summary>
        /// TipoMaterial de uma pasta (o aplicativo trata 3 como pasta e os demais como arquivo).
        /// </summary>
        public const int TIPO_PASTA = 3;

        /// <summary>
        /// Situação de uma turma ainda em curso.
        /// </summary>
        public const string SITUACAO_CURSANDO = "Cursando";

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Mapeia as rotas.
        /// </summary>
        public static void Mapear(WebApplication app, Dados dados)
        {
            app.MapGet(URL_ALUNO + "/BuscarDadosAlunoPeloSeqUsuarioSAS/{p}", (HttpRequest request, string p) => BuscarDadosAlunoPeloSeqUsuarioSAS(dados, request, p));
            app.MapGet(URL_ALUNO + "/BuscarInstituicoesEnsino/{p}", (HttpRequest request, string p) => BuscarInstituicoesEnsino(dados, request, p));
            app.MapGet(URL_ALUNO + "/RecuperarAluno/{p}", (HttpRequest request, string p) => RecuperarAluno(dados, request, p));
            app.MapGet(URL_TURMA + "/BuscarCiclosLetivos/{p}", (HttpRequest request, string p) => BuscarCiclosLetivos(dados, request, p));
            app.MapGet(URL_TURMA + "/BuscarTurmas/{p}", (HttpRequest request, string p) => BuscarTurmas(dados, request, p));
            app.MapGet(URL_TURMA + "/BuscarHistoricoEscolar/{p}", (HttpRequest request, string p) => BuscarHistoricoEscolar(dados, request, p));
            app.MapGet(URL_TURMA + "/BuscarLinhaDoTempo/{p}", (HttpRequest request, string p) => BuscarLinhaDoTempo(dados, request, p));
            app.MapGet(URL_ALUNO + "/BuscarMaterialDidatico/{p}", (HttpRequest request, string p) => BuscarMaterialDidatico(dados, request, p));
            app.MapGet(URL_ALUNO + "/BuscarArquivo/{p}", (HttpRequest request, string p) => BuscarArquivo(dados, request, p));
            app.MapGet(URL_ALUNO + "/ConsultarNotasFrequencias", (HttpRequest request) => ConsultarNotasFrequencias(dados, request));
            app.MapGet(URL_ALUNO + "/ConsultarNotasFrequencias/{p}", (HttpRequest request) => ConsultarNotasFrequencias(dados, request));
        }

        /// <summary>
        /// GET BuscarDadosAlunoPeloSeqUsuarioSAS/{seqUsuarioSAS}: os dados pessoais do aluno stricto sensu do
        /// token, quando o SAS é o dele.
        /// </summary>
        private static IResult BuscarDadosAlunoPeloSeqUsuarioSAS(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                long? seqUsuarioSas = AlunoAcesso.Numero(AlunoAcesso.Parametro(p), 0, "seqUsuarioSAS");
                if (seqUsuarioSas != contexto.Usuario.SeqUsuarioSAS || contexto.Aluno.Instituicoes.Count == 0)
                {
                    return Resposta.Falha("Aluno stricto sensu não encontrado para o usuário.");
                }

                return Resposta.Sucesso(new
                {
                    NumeroIdentidade = contexto.Aluno.Rg,
                    NomeSocial = (string)null,
                    contexto.Usuario.Nome,
                    contexto.Aluno.DataNascimento,
                    contexto.Aluno.Cpf,
                    SeqUsuarioSAS = (long?)contexto.Usuario.SeqUsuarioSAS,
                    CodPessoa = contexto.Usuario.CodigoPessoa
                });
            }
        }

        /// <summary>
        /// GET BuscarInstituicoesEnsino/{seqPessoa}: as instituições do aluno do token com os vínculos dele.
        /// </summary>
        private static IResult BuscarInstituicoesEnsino(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                long? seqPessoa = AlunoAcesso.Numero(AlunoAcesso.Parametro(p), 0, "seqPessoa");
                if (seqPessoa != null && seqPessoa != 0 && seqPessoa != contexto.Usuario.CodigoPessoa)
                {
                    return Resposta.Falha("Pessoa não encontrada para o usuário.");
                }

                return Resposta.Sucesso(contexto.Aluno.Instituicoes.Select(i => new
                {
                    i.Seq,
                    i.Descricao,
                    VinculoList = i.Vinculos.Select(v => new { v.Seq, v.Descricao }).ToList()
                }).ToList());
            }
        }

        /// <summary>
        /// GET RecuperarAluno/{ {seqPessoa, seqVinculo} }: o aluno no vínculo.
        /// </summary>
        private static IResult RecuperarAluno(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                InstituicaoAluno instituicao;
                VinculoAluno vinculo = Vinculo(contexto, AlunoAcesso.Numero(AlunoAcesso.Parametro(p), 1, "seqVinculo", "seqPessoaAtuacao"), out instituicao);
                if (vinculo == null)
                {
                    return Resposta.Falha("Vínculo não encontrado para o aluno.");
                }

                return Resposta.Sucesso(new
                {
                    vinculo.NumeroRegistroAcademico,
                    vinculo.SeqTipoVinculoAluno,
                    DataExclusao = (DateTime?)null,
                    CodigoAlunoMigracao = (int?)null,
                    vinculo.Descricao,
                    vinculo.Seq,
                    SeqInstituicaoEnsino = instituicao.Seq,
                    SeqPessoa = contexto.Usuario.CodigoPessoa,
                    SeqPessoaDadosPessoais = contexto.Usuario.CodigoPessoa,
                    SeqUsuarioSAS = (long?)contexto.Usuario.SeqUsuarioSAS,
                    SeqArquivoFoto = (long?)null,
                    contexto.Usuario.Nome,
                    NomeSocial = (string)null,
                    CodigoPessoa = contexto.Usuario.CodigoPessoa.ToString(CultureInfo.InvariantCulture)
                });
            }
        }

        /// <summary>
        /// GET BuscarCiclosLetivos/{seqPessoaAtuacao}: os ciclos letivos do vínculo.
        /// </summary>
        private static IResult BuscarCiclosLetivos(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                InstituicaoAluno instituicao;
                VinculoAluno vinculo = Vinculo(contexto, AlunoAcesso.Numero(AlunoAcesso.Parametro(p), 0, "seqPessoaAtuacao", "seqVinculo"), out instituicao);
                if (vinculo == null)
                {
                    return Resposta.Falha("Vínculo não encontrado para o aluno.");
                }

                return Resposta.Sucesso(vinculo.Ciclos.Select(c => new { c.Seq, c.Descricao, SeqPessoaAtuacao = vinculo.Seq, SeqCodigoMigracao = 0L }).ToList());
            }
        }

        /// <summary>
        /// GET BuscarTurmas/{ {seqPessoaAtuacao, seqCicloLetivo, isMaterialDidatico} }: as turmas do vínculo
        /// (no ciclo, quando dado); para o material didático, só as que têm material.
        /// </summary>
        private static IResult BuscarTurmas(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                JToken parametro = AlunoAcesso.Parametro(p);
                InstituicaoAluno instituicao;
                VinculoAluno vinculo = Vinculo(contexto, AlunoAcesso.Numero(parametro, 0, "seqPessoaAtuacao", "seqVinculo"), out instituicao);
                if (vinculo == null)
                {
                    return Resposta.Falha("Vínculo não encontrado para o aluno.");
                }

                long ciclo = AlunoAcesso.Numero(parametro, 1, "seqCicloLetivo") ?? 0;
                bool material = string.Equals(AlunoAcesso.Valor(parametro, 2, "isMaterialDidatico"), "true", StringComparison.OrdinalIgnoreCase);

                return Resposta.Sucesso(vinculo.Turmas
                    .Where(t => ciclo == 0 || t.SeqCicloLetivo == ciclo)
                    .Where(t => !material || vinculo.Materiais.Any(m => m.SeqOrigemMaterial == t.SeqOrigemMaterial))
                    .OrderByDescending(t => t.SeqCicloLetivo)
                    .ThenBy(t => t.Descricao, StringComparer.CurrentCulture)
                    .Select(t => CriarTurma(vinculo, t))
                    .ToList());
            }
        }

        /// <summary>
        /// GET BuscarHistoricoEscolar/{ {seqPessoaAtuacao, seqTurma} }: o resultado do aluno na turma.
        /// </summary>
        private static IResult BuscarHistoricoEscolar(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                JToken parametro = AlunoAcesso.Parametro(p);
                InstituicaoAluno instituicao;
                VinculoAluno vinculo = Vinculo(contexto, AlunoAcesso.Numero(parametro, 0, "seqPessoaAtuacao", "seqVinculo"), out instituicao);
                long? seqTurma = AlunoAcesso.Numero(parametro, 1, "seqTurma");
                TurmaStricto turma = vinculo?.Turmas.FirstOrDefault(t => t.Seq == seqTurma);
                if (turma == null)
                {
                    return Resposta.Falha("Turma não encontrada para o aluno.");
                }

                ResultadoTurma resultado = turma.Resultado ?? new ResultadoTurma { Situacao = SITUACAO_CURSANDO };
                CicloLetivoAluno ciclo = vinculo.Ciclos.FirstOrDefault(c => c.Seq == turma.SeqCicloLetivo);

                return Resposta.Sucesso(new
                {
                    ExibirApuracao = !string.IsNullOrEmpty(resultado.Conceito),
                    Apuracao = resultado.Conceito,
                    DescricaoTurma = turma.Descricao,
                    DescricaoCicloLetivo = ciclo?.Descricao,
                    RegistroAcademico = vinculo.NumeroRegistroAcademico,
                    DescricaoAluno = contexto.Usuario.Nome,
                    DescricaoOferta = turma.Codigo.ToString(CultureInfo.InvariantCulture) + "." + turma.Numero.ToString(CultureInfo.InvariantCulture) + " - " + turma.Descricao,
                    SeqTurma = turma.Seq,
                    SituacaoFinal = resultado.Situacao,
                    SeqCriterioAprovacao = (long?)null,
                    SeqAluno = vinculo.Seq,
                    ExibirNota = resultado.Nota != null,
                    SeqComponenteCurricularAssunto = (long?)null,
                    Optativa = false,
                    Credito = (short?)turma.Credito,
                    CargaHorariaRealizada = (short?)turma.CargaHoraria,
                    resultado.PercentualFrequencia,
                    resultado.Faltas,
                    resultado.Nota,
                    SeqEscalaApuracaoItem = (long?)null,
                    SeqOrigemAvaliacao = (long?)turma.SeqOrigemMaterial,
                    turma.SeqCicloLetivo,
                    SeqAlunoHistorico = vinculo.Seq,
                    Seq = turma.Seq,
                    SeqComponenteCurricular = (long)turma.Codigo,
                    ExibirFaltas = resultado.Faltas != null
                });
            }
        }

        /// <summary>
        /// GET BuscarLinhaDoTempo/{seqPessoaAtuacao}: os eventos da linha do tempo do vínculo, do mais novo ao
        /// mais antigo.
        /// </summary>
        private static IResult BuscarLinhaDoTempo(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                InstituicaoAluno instituicao;
                VinculoAluno vinculo = Vinculo(contexto, AlunoAcesso.Numero(AlunoAcesso.Parametro(p), 0, "seqPessoaAtuacao", "seqVinculo"), out instituicao);
                if (vinculo == null)
                {
                    return Resposta.Falha("Vínculo não encontrado para o aluno.");
                }

                return Resposta.Sucesso(vinculo.LinhaDoTempo
                    .OrderByDescending(e => e.DataInicioVigencia)
                    .Select(e => new { e.Seq, e.DescricaoTipoMensagem, e.Mensagem, e.DataInicioVigencia, e.ClasseCss, e.CadastroManual, e.UsuarioInclusao })
                    .ToList());
            }
        }

        /// <summary>
        /// GET BuscarMaterialDidatico/{ {seqAluno, seqOrigemMaterial} }: as pastas e arquivos do material da
        /// turma (origem do material) no vínculo.
        /// </summary>
        private static IResult BuscarMaterialDidatico(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                JToken parametro = AlunoAcesso.Parametro(p);
                InstituicaoAluno instituicao;
                VinculoAluno vinculo = Vinculo(contexto, AlunoAcesso.Numero(parametro, 0, "seqAluno", "seqPessoaAtuacao"), out instituicao);
                long? origem = AlunoAcesso.Numero(parametro, 1, "seqOrigemMaterial");
                if (vinculo == null)
                {
                    return Resposta.Falha("Vínculo não encontrado para o aluno.");
                }

                return Resposta.Sucesso(vinculo.Materiais
                    .Where(m => m.SeqOrigemMaterial == origem)
                    .OrderBy(m => m.TipoMaterial == TIPO_PASTA ? 0 : 1)
                    .ThenBy(m => m.Descricao, StringComparer.CurrentCulture)
                    .Select(m => new
                    {
                        m.Seq,
                        m.SeqOrigemMaterial,
                        m.SeqSuperior,
                        m.Descricao,
                        m.NomePasta,
                        m.Observacao,
                        SeqArquivoAnexado = m.NomeArquivo == null ? (long?)null : m.Seq,
                        m.UrlLink,
                        ExibeVisualizacoes = false,
                        DescricaoOrigem = vinculo.Turmas.FirstOrDefault(t => t.SeqOrigemMaterial == m.SeqOrigemMaterial)?.Descricao,
                        SeqOrigem = (long?)m.SeqOrigemMaterial,
                        m.DataInclusao,
                        DataAlteracao = (DateTime?)null,
                        m.TipoMaterial
                    })
                    .ToList());
            }
        }

        /// <summary>
        /// GET BuscarArquivo/{seqMaterial}: o arquivo anexado a um material do aluno (conteúdo em base 64 no JSON).
        /// </summary>
        private static IResult BuscarArquivo(Dados dados, HttpRequest request, string p)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                long? seqMaterial = AlunoAcesso.Numero(AlunoAcesso.Parametro(p), 0, "seqMaterial");
                MaterialStricto material = Vinculos(contexto).SelectMany(v => v.Materiais).FirstOrDefault(m => m.Seq == seqMaterial && m.NomeArquivo != null);
                if (material == null)
                {
                    return Resposta.Falha("Arquivo não encontrado para o aluno.");
                }

                bool pdf = material.NomeArquivo.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase);
                byte[] conteudo = pdf
                    ? AlunoDocumentoPdf.Gerar(material.NomeArquivo, (material.Conteudo ?? string.Empty).Split('\n'))
                    : Encoding.UTF8.GetBytes(material.Conteudo ?? string.Empty);

                return Resposta.Sucesso(new
                {
                    material.Seq,
                    Nome = material.NomeArquivo,
                    material.Descricao,
                    Tipo = pdf ? "application/pdf" : "text/plain",
                    Conteudo = conteudo,
                    Tamanho = conteudo.Length,
                    material.DataInclusao,
                    material.UsuarioInclusao,
                    UsuarioAlteracao = (string)null
                });
            }
        }

        /// <summary>
        /// GET ConsultarNotasFrequencias: o histórico (componentes cursados e em curso) do vínculo do token,
        /// ou de todos os vínculos do aluno quando o token não nomeia um.
        /// </summary>
        private static IResult ConsultarNotasFrequencias(Dados dados, HttpRequest request)
        {
            lock (dados.Trava)
            {
                ContextoAluno contexto = AlunoAcesso.Contexto(request, dados);
                if (contexto == null || contexto.Aluno == null)
                {
                    return AlunoAcesso.Recusar();
                }

                var componentes = Vinculos(contexto)
                    .SelectMany(v => v.Turmas.Select(t => new { Vinculo = v, Turma = t }))
                    .OrderBy(vt => vt.Turma.SeqCicloLetivo)
                    .Select(vt =>
                    {
                        TurmaStricto turma = vt.Turma;
                        ResultadoTurma resultado = turma.Resultado ?? new ResultadoTurma { Situacao = SITUACAO_CURSANDO };
                        bool cursando = string.Equals(resultado.Situacao, SITUACAO_CURSANDO, StringComparison.OrdinalIgnoreCase);
                        return new
                        {
                            turma.Seq,
                            SemAnoCicloLetivo = vt.Vinculo.Ciclos.FirstOrDefault(c => c.Seq == turma.SeqCicloLetivo)?.Descricao,
                            DescricaoComponente = turma.Descricao,
                            DescricaoComponenteAssunto = turma.Descricao,
                            ListaProfessores = turma.Professores,
                            Nota = resultado.Nota == null ? null : resultado.Nota.Value.ToString(CultureInfo.InvariantCulture) + " : " + resultado.Conceito + " : " + (cursando ? "N" : "S"),
                            DescricaoEscalaApuracaoItem = resultado.Conceito,
                            turma.CargaHoraria,
                            turma.Credito,
                            resultado.Faltas,
                            PercentualFalta = PercentualFalta(resultado.PercentualFrequencia),
                            DescricaoSituacaoHistoricoEscolar = resultado.Situacao,
                            DescricaoTipoConclusao = cursando ? "Componentes em curso" : "Componentes cursados",
                            resultado.DataExame,
                            Observacao = vt.Vinculo.Descricao,
                            TipoConclusao = cursando ? "EC" : "CU",
                            PermitirCredito = !cursando
                        };
                    })
                    .ToList();

                return Resposta.Sucesso(componentes);
            }
        }

        /// <summary>
        /// O TurmaStrictoSensuDTO de uma turma do vínculo.
        /// </summary>
        private static object CriarTurma(VinculoAluno vinculo, TurmaStricto turma)
        {
            CicloLetivoAluno ciclo = vinculo.Ciclos.FirstOrDefault(c => c.Seq == turma.SeqCicloLetivo);
            string cursoLocalidadeTurno = vinculo.DescricaoCurso + " - " + vinculo.DescricaoLocalidade + " - " + vinculo.DescricaoTurno;

            return new
            {
                Key = ciclo?.Descricao,
                DescricaoVinculo = ciclo?.Descricao,
                SeqPessoaAtuacao = vinculo.Seq.ToString(CultureInfo.InvariantCulture),
                SeqVinculo = vinculo.Seq.ToString(CultureInfo.InvariantCulture),
                DescricaoCursoLocalidadeTurno = cursoLocalidadeTurno,
                vinculo.DescricaoCurso,
                SeqCurso = vinculo.SeqTipoVinculoAluno,
                vinculo.DescricaoTurno,
                SeqTurno = 0L,
                vinculo.DescricaoLocalidade,
                SeqLocalidade = 0L,
                SituacaoJustificativa = (string)null,
                SeqCicloLetivoInicio = turma.SeqCicloLetivo,
                DescricaoCicloLetivoFim = ciclo?.Descricao,
                DescricaoCicloLetivoInicio = ciclo?.Descricao,
                DivisaoTurmaRelatorioDescricao = turma.Descricao,
                DescricaoConfiguracaoComponente = turma.Descricao,
                turma.Numero,
                turma.Codigo,
                SeqNivelEnsino = vinculo.SeqTipoVinculoAluno,
                turma.Seq,
                SeqCicloLetivoFim = turma.SeqCicloLetivo,
                turma.DiarioFechado,
                SeqAluno = vinculo.Seq,
                turma.IsAtividadeAcademica,
                TurmaDivisoes = new[]
                {
                    new
                    {
                        Seq = turma.Seq,
                        SeqTurma = turma.Seq,
                        SeqOrigemMaterial = (long?)turma.SeqOrigemMaterial,
                        SeqDivisaoComponente = turma.Seq,
                        DivisaoComponenteDescricao = "Teórica",
                        PermitirGrupo = false,
                        GerarOrientacao = false,
                        DivisaoTurmaRelatorioDescricao = turma.Descricao,
                        CriterioAprovacaoFrequencia = true,
                        TurmaDiarioAberto = !turma.DiarioFechado,
                        TurmaCancelada = false,
                        DescricaoCursoLocalidadeTurno = cursoLocalidadeTurno
                    }
                }
            };
        }

        /// <summary>
        /// O vínculo pedido: com vínculo no token, só ele (o parâmetro, se dado, tem de ser o mesmo); sem,
        /// o vínculo do aluno com este sequencial. Null quando não é do aluno.
        /// </summary>
        private static VinculoAluno Vinculo(ContextoAluno contexto, long? seqVinculo, out InstituicaoAluno instituicao)
        {
            instituicao = null;
            long? seq = seqVinculo ?? contexto.Vinculo?.Seq;
            if (seq == null || (contexto.Vinculo != null && contexto.Vinculo.Seq != seq))
            {
                return null;
            }

            foreach (InstituicaoAluno candidata in contexto.Aluno.Instituicoes)
            {
                VinculoAluno vinculo = candidata.Vinculos.FirstOrDefault(v => v.Seq == seq);
                if (vinculo != null)
                {
                    instituicao = candidata;
                    return vinculo;
                }
            }

            return null;
        }

        /// <summary>
        /// O percentual de faltas ("3,3%") que completa o de frequência ("96,7%"); null sem frequência.
        /// </summary>
        private static string PercentualFalta(string percentualFrequencia)
        {
            CultureInfo cultura = CultureInfo.GetCultureInfo("pt-BR");
            decimal frequencia;
            if (!decimal.TryParse(percentualFrequencia?.TrimEnd('%'), NumberStyles.Number, cultura, out frequencia))
            {
                return null;
            }

            return (100m - frequencia).ToString("0.0", cultura) + "%";
        }

        /// <summary>
        /// Os vínculos do contexto: o do token, ou todos os do aluno.
        /// </summary>
        private static IEnumerable<VinculoAluno> Vinculos(ContextoAluno contexto)
        {
            return contexto.Vinculo != null
                ? new[] { contexto.Vinculo }
                : contexto.Aluno.Instituicoes.SelectMany(i => i.Vinculos);
        }

        #endregion
    }
}
