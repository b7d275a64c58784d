// Stand-in for the institution's web APIs: the grade routes of part 022 (ProfessorAcademicoService,
// ProfessorService): the teacher's classes, their students and assessments, grades per assessment
// and per student, photos, and the calls that change them (AtualizarNotas, SalvarAvaliacao,
// ExcluirAvaliacao, FecharDiario, AtualizarEAD). GETs carry the encrypted parameter in the path;
// POSTs carry the encrypted JSON as the body.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using Server.Comum;
using Server.Modelos.Professor;

namespace Server.Rotas
{
    /// <summary>
    /// Rotas Nota/* do professor.
    /// </summary>
    public static class ProfessorNotaRotas
    {
        #region [ Constantes ]

        private const string MENSAGEM_TURMA = "Turma não encontrada para o professor.";

        private const string MENSAGEM_AVALIACAO = "Avaliação não encontrada para o professor.";

        private const string MENSAGEM_PARAMETRO = "Parâmetro inválido.";

        #endregion

        #region [ Métodos ]

        /// <summary>
        /// Mapeia as rotas Nota/*.
        /// </summary>
        public static void Mapear(WebApplication app, Dados dados)
        {
            ProfessorAcesso.MapearGet(app, "Nota/BuscarTurmasProfessor/{p}", (HttpRequest request, string p) => Consultar(dados, request, c => BuscarTurmasProfessor(c, p)));
            ProfessorAcesso.MapearGet(app, "Nota/BuscarAlunosDaTurma/{p}", (HttpRequest request, string p) => Consultar(dados, request, c => BuscarAlunosDaTurma(c, p)));
            ProfessorAcesso.MapearGet(app, "Nota/BuscarAvaliacoesDaTurma/{p}", (HttpRequest request, string p) => Consultar(dados, request, c => BuscarAvaliacoesDaTurma(c, p)));
            ProfessorAcesso.MapearGet(app, "Nota/BuscarApuracaoPorAvaliacao/{p}", (HttpRequest request, string p) => Consultar(dados, request, c => BuscarApuracaoPorAvaliacao(c, p)));
            ProfessorAcesso.MapearGet(app, "Nota/BuscarApuracaoPorAlunoTurma/{p}", (HttpRequest request, string p) => Consultar(dados, request, c => BuscarApuracaoPorAlunoTurma(c, p)));
            ProfessorAcesso.MapearGet(app, "Nota/BuscarImagemPessoa/{p}", (HttpRequest request, string p) => Consultar(dados, request, c => BuscarImagemPessoa(c, p)));

            ProfessorAcesso.MapearPost(app, "Nota/AtualizarNotas", (HttpRequest request) => Alterar(dados, request, AtualizarNotas));
            ProfessorAcesso.MapearPost(app, "Nota/SalvarAvaliacao", (HttpRequest request) => Alterar(dados, request, (c, corpo) => SalvarAvaliacao(dados, c, corpo)));
            ProfessorAcesso.MapearPost(app, "Nota/BuscarAvaliacao", (HttpRequest request) => Alterar(dados, request, BuscarAvaliacao));
            ProfessorAcesso.MapearPost(app, "Nota/ExcluirAvaliacao", (HttpRequest request) => Alterar(dados, request, ExcluirAvaliacao));
            ProfessorAcesso.MapearPost(app, "Nota/FecharDiario", (HttpRequest request) => Alterar(dados, request, FecharDiario));
            ProfessorAcesso.MapearPost(app, "Nota/AtualizarEAD", (HttpRequest request) => Alterar(dados, request, AtualizarEAD));
        }

        /// <summary>
        /// Confere o token e responde a consulta sob a trava dos dados.
        /// </summary>
        private static IResult Consultar(Dados dados, HttpRequest request, Func<ProfessorContexto, IResult> consulta)
        {
            lock (dados.Trava)
            {
                ProfessorContexto contexto = ProfessorAcesso.Contexto(request, dados);
                return contexto == null ? ProfessorAcesso.Recusar() : consulta(contexto);
            }
        }

        /// <summary>
        /// Confere o token, decripta o corpo e executa a alteração sob a trava dos dados.
        /// </summary>
        private static async Task<IResult> Alterar(Dados dados, HttpRequest request, Func<ProfessorContexto, JToken, IResult> alteracao)
        {
            ProfessorContexto contexto;
            lock (dados.Trava)
            {
                contexto = ProfessorAcesso.Contexto(request, dados);
            }

            if (contexto == null)
            {
                return ProfessorAcesso.Recusar();
            }

            JToken corpo = ProfessorAcesso.Ler(await ProfessorAcesso.CorpoDecriptado(request));
            if (corpo == null)
            {
                return ProfessorAcesso.FalhaComValor(MENSAGEM_PARAMETRO);
            }

            lock (dados.Trava)
            {
                return alteracao(contexto, corpo);
            }
        }

        /// <summary>
        /// GET BuscarTurmasProfessor (TodasTurmaDTO): as turmas do professor no ano e semestre pedidos.
        /// </summary>
        private static IResult BuscarTurmasProfessor(ProfessorContexto contexto, string p)
        {
            JObject parametro = ProfessorAcesso.Objeto(p);
            if (parametro == null)
            {
                return Resposta.Falha(MENSAGEM_PARAMETRO);
            }

            long? ano = ProfessorAcesso.Numero(parametro, "Ano");
            long? semestre = ProfessorAcesso.Numero(parametro, "Semestre");
            int codigoProfessor;
            int.TryParse(contexto.Professor.CodigoProfessor, out codigoProfessor);

            return Resposta.Sucesso(contexto.Professor.Turmas
                .Where(t => (ano == null || t.Ano == ano) && (semestre == null || t.Semestre == semestre))
                .OrderBy(t => t.NomeDisciplina)
                .Select(t => new
                {
                    Codigo = t.Codigo.ToString(CultureInfo.InvariantCulture),
                    SeqTurma = t.SeqTurma.ToString(CultureInfo.InvariantCulture),
                    t.NomeDisciplina,
                    t.DescricaoMnemonico,
                    CodigoProfessor = codigoProfessor,
                    AnoTurma = t.Ano,
                    SemestreTurma = t.Semestre,
                    t.CodigoUnidade,
                    t.DescricaoUnidade,
                    t.NomeCurso,
                    t.NumeroFormatado,
                    t.Turno,
                    t.DiarioFechado,
                    t.FechaDiarioWeb,
                    t.DisciplinaSemNota,
                    t.PermiteLancamentoNota,
                    t.PermiteFechamentoDiario,
                    t.SincronizaEAD,
                    DataAtualizacaoEAD = t.DataAtualizacaoEAD?.ToString("dd/MM/yyyy HH:mm", ProfessorAcesso.Cultura),
                    t.ExibeMensagemDisciplinaSemNota
                })
                .ToList());
        }

        /// <summary>
        /// GET BuscarAlunosDaTurma (TurmaParametroDTO): os alunos matriculados, com as faltas do semestre.
        /// </summary>
        private static IResult BuscarAlunosDaTurma(ProfessorContexto contexto, string p)
        {
            ProfessorTurma turma = Turma(contexto, ProfessorAcesso.Objeto(p));
            if (turma == null)
            {
                return Resposta.Falha(MENSAGEM_TURMA);
            }

            return Resposta.Sucesso(turma.Alunos
                .OrderBy(a => a.Nome)
                .Select(a => new
                {
                    a.CodigoAluno,
                    a.CodigoPessoa,
                    AnoTurma = turma.Ano,
                    SemestreTurma = turma.Semestre,
                    a.SeqMatricula,
                    turma.SeqTurma,
                    DataCancelamentoPlano = DateTime.MinValue,
                    DataTrancamentoPlano = DateTime.MinValue,
                    NomeCompleto = a.Nome,
                    DescricaoEmail = a.Email,
                    TotalAulas = turma.TotalAulasSemestre,
                    Faltas = turma.TotalFaltas(a),
                    PorcentagemFaltas = turma.PercentualFaltas(a)
                })
                .ToList());
        }

        /// <summary>
        /// GET BuscarAvaliacoesDaTurma (TurmaParametroDTO): as avaliações da turma, como o AvaliacaoViewModel do aplicativo as lê.
        /// </summary>
        private static IResult BuscarAvaliacoesDaTurma(ProfessorContexto contexto, string p)
        {
            ProfessorTurma turma = Turma(contexto, ProfessorAcesso.Objeto(p));
            if (turma == null)
            {
                return Resposta.Falha(MENSAGEM_TURMA);
            }

            return Resposta.Sucesso(turma.Avaliacoes.OrderBy(a => a.SeqAvaliacao).Select(a => Avaliacao(contexto, turma, a)).ToList());
        }

        /// <summary>
        /// GET BuscarApuracaoPorAvaliacao (ApuracaoParametroDTO.SeqAvaliacao): a apuração de cada aluno da turma na avaliação.
        /// </summary>
        private static IResult BuscarApuracaoPorAvaliacao(ProfessorContexto contexto, string p)
        {
            long? seqAvaliacao = ProfessorAcesso.Numero(ProfessorAcesso.Objeto(p), "SeqAvaliacao");
            ProfessorTurma turma = seqAvaliacao.HasValue ? contexto.Professor.TurmaDaAvaliacao(seqAvaliacao.Value) : null;
            if (turma == null)
            {
                return Resposta.Falha(MENSAGEM_AVALIACAO);
            }

            ProfessorAvaliacao avaliacao = turma.Avaliacao(seqAvaliacao.Value);

            // CodigoAluno vem antes de CodigoPessoa e ValorNota antes de Comparecimento, na ordem em
            // que os setters do NotaViewModel do aplicativo esperam.
            return Resposta.Sucesso(turma.Alunos
                .OrderBy(a => a.Nome)
                .Select(a =>
                {
                    ProfessorNota nota = avaliacao.Nota(a.CodigoAluno);
                    return new
                    {
                        Id = 0,
                        avaliacao.SeqAvaliacao,
                        CodigoAluno = a.CodigoAluno.ToString(CultureInfo.InvariantCulture),
                        CodigoPessoa = a.CodigoPessoa.ToString(CultureInfo.InvariantCulture),
                        NomeAluno = a.Nome,
                        DescricaoAvaliacao = avaliacao.Descricao,
                        ValorAvaliacao = (double)avaliacao.Valor,
                        ValorNota = nota?.Nota == null ? null : ProfessorAcesso.Formatar(nota.Nota.Value),
                        Comparecimento = nota?.Comparecimento,
                        DataAlteracao = nota?.DataAlteracao ?? DateTime.MinValue
                    };
                })
                .ToList());
        }

        /// <summary>
        /// GET BuscarApuracaoPorAlunoTurma (ApuracaoParametroDTO: CodigoAluno, SeqTurma): a apuração do aluno em cada avaliação da turma.
        /// </summary>
        private static IResult BuscarApuracaoPorAlunoTurma(ProfessorContexto contexto, string p)
        {
            JObject parametro = ProfessorAcesso.Objeto(p);
            ProfessorTurma turma = Turma(contexto, parametro);
            long? codigoAluno = ProfessorAcesso.Numero(parametro, "CodigoAluno");
            ProfessorAlunoTurma aluno = turma != null && codigoAluno.HasValue ? turma.Aluno(codigoAluno.Value) : null;
            if (aluno == null)
            {
                return Resposta.Falha(turma == null ? MENSAGEM_TURMA : "Aluno não encontrado na turma.");
            }

            return Resposta.Sucesso(turma.Avaliacoes
                .OrderBy(a => a.SeqAvaliacao)
                .Select(a =>
                {
                    ProfessorNota nota = a.Nota(aluno.CodigoAluno);
                    return new
                    {
                        SeqTurma = turma.SeqTurma,
                        AnoTurma = turma.Ano,
                        SemestreTurma = turma.Semestre,
                        aluno.SeqMatricula,
                        aluno.CodigoAluno,
                        a.SeqAvaliacao,
                        DataAvaliacao = a.DataAvaliacao?.ToString("dd/MM/yyyy", ProfessorAcesso.Cultura),
                        DescricaoAvaliacao = a.Descricao,
                        ValorAvaliacao = (double)a.Valor,
                        TipoAvaliacao = a.TipoAvaliacao,
                        SiglaAvaliacao = a.Sigla,
                        DataInicio = a.DataInicioWeb?.ToString("dd/MM/yyyy HH:mm", ProfessorAcesso.Cultura),
                        DataFim = a.DataFimWeb?.ToString("dd/MM/yyyy HH:mm", ProfessorAcesso.Cultura),
                        ValorNota = nota?.Nota,
                        DataAlteracao = nota?.DataAlteracao.ToString("dd/MM/yyyy HH:mm", ProfessorAcesso.Cultura),
                        Comparecimento = nota?.Comparecimento ?? false,
                        NomeAluno = aluno.Nome
                    };
                })
                .ToList());
        }

        /// <summary>
        /// GET BuscarImagemPessoa (PessoaParametroDTO): a foto do próprio professor ou de um aluno das suas
        /// turmas, como string JSON com o base64.
        /// </summary>
        private static IResult BuscarImagemPessoa(ProfessorContexto contexto, string p)
        {
            string codigo = ProfessorAcesso.Texto(ProfessorAcesso.Objeto(p), "CodigoPessoa");
            if (string.IsNullOrEmpty(codigo))
            {
                return Results.NotFound();
            }

            if (ProfessorPerfilRotas.EhOProfessor(contexto, codigo))
            {
                return Resposta.Json(ProfessorAcesso.Foto(contexto.Usuario.CodigoPessoa));
            }

            long codigoPessoa;
            bool doProfessor = long.TryParse(codigo, out codigoPessoa)
                && contexto.Professor.Turmas.Any(t => t.Alunos.Any(a => a.CodigoPessoa == codigoPessoa));

            return doProfessor ? Resposta.Json(ProfessorAcesso.Foto(codigoPessoa)) : Results.NotFound();
        }

        /// <summary>
        /// POST AtualizarNotas (lista de Apuracao: SeqAvaliacao, CodigoAluno, Nota, Comparecimento): confere
        /// todas e grava; uma inválida recusa o lote.
        /// </summary>
        private static IResult AtualizarNotas(ProfessorContexto contexto, JToken corpo)
        {
            JArray lista = corpo as JArray;
            if (lista == null)
            {
                return ProfessorAcesso.FalhaComValor(MENSAGEM_PARAMETRO);
            }

            List<Tuple<ProfessorAvaliacao, ProfessorAlunoTurma, decimal?, bool?>> apuracoes = new List<Tuple<ProfessorAvaliacao, ProfessorAlunoTurma, decimal?, bool?>>();
            foreach (JObject item in lista.OfType<JObject>())
            {
                long? seqAvaliacao = ProfessorAcesso.Numero(item, "SeqAvaliacao");
                ProfessorTurma turma = seqAvaliacao.HasValue ? contexto.Professor.TurmaDaAvaliacao(seqAvaliacao.Value) : null;
                if (turma == null)
                {
                    return ProfessorAcesso.FalhaComValor(MENSAGEM_AVALIACAO);
                }

                string erroTurma = ConferirLancamento(turma);
                if (erroTurma != null)
                {
                    return ProfessorAcesso.FalhaComValor(erroTurma);
                }

                long? codigoAluno = ProfessorAcesso.Numero(item, "CodigoAluno");
                ProfessorAlunoTurma aluno = codigoAluno.HasValue ? turma.Aluno(codigoAluno.Value) : null;
                if (aluno == null)
                {
                    return ProfessorAcesso.FalhaComValor("Aluno " + ProfessorAcesso.Texto(item, "CodigoAluno") + " não está matriculado na turma.");
                }

                ProfessorAvaliacao avaliacao = turma.Avaliacao(seqAvaliacao.Value);
                bool? comparecimento = ProfessorAcesso.Logico(item, "Comparecimento");
                // Disciplina sem nota: a nota é o status da página de status (100 aprovado, 0 reprovado).
                decimal? nota = ProfessorAcesso.Decimal(item, "Nota");

                if (!turma.DisciplinaSemNota && (nota < 0 || nota > avaliacao.Valor))
                {
                    return ProfessorAcesso.FalhaComValor("A nota de " + aluno.Nome + " (" + ProfessorAcesso.Formatar(nota.Value) + ") deve estar entre 0 e o valor da avaliação (" + ProfessorAcesso.Formatar(avaliacao.Valor) + ").");
                }

                if (comparecimento == false && nota > 0)
                {
                    return ProfessorAcesso.FalhaComValor(aluno.Nome + " não compareceu à avaliação e não pode ter nota.");
                }

                apuracoes.Add(Tuple.Create(avaliacao, aluno, nota, comparecimento));
            }

            foreach (Tuple<ProfessorAvaliacao, ProfessorAlunoTurma, decimal?, bool?> apuracao in apuracoes)
            {
                ProfessorNota nota = apuracao.Item1.Nota(apuracao.Item2.CodigoAluno);
                if (nota == null)
                {
                    nota = new ProfessorNota { CodigoAluno = apuracao.Item2.CodigoAluno };
                    apuracao.Item1.Notas.Add(nota);
                }

                nota.Nota = apuracao.Item3;
                nota.Comparecimento = apuracao.Item4;
                nota.DataAlteracao = DateTime.Now;
            }

            return Resposta.Sucesso(string.Empty);
        }

        /// <summary>
        /// POST SalvarAvaliacao (AvaliacaoCadastroModel): cria a avaliação (SeqAvaliacao vazio ou 0) ou altera a existente.
        /// </summary>
        private static IResult SalvarAvaliacao(Dados dados, ProfessorContexto contexto, JToken corpo)
        {
            JObject campos = corpo as JObject;
            ProfessorTurma turma = Turma(contexto, campos);
            if (turma == null)
            {
                return ProfessorAcesso.FalhaComValor(MENSAGEM_TURMA);
            }

            string erro = ConferirLancamento(turma);
            if (erro != null)
            {
                return ProfessorAcesso.FalhaComValor(erro);
            }

            long seqAvaliacao = ProfessorAcesso.Numero(campos, "SeqAvaliacao") ?? 0;
            ProfessorAvaliacao avaliacao = null;
            if (seqAvaliacao > 0)
            {
                avaliacao = turma.Avaliacao(seqAvaliacao);
                if (avaliacao == null)
                {
                    return ProfessorAcesso.FalhaComValor(MENSAGEM_AVALIACAO);
                }
            }

            string descricao = ProfessorAcesso.Texto(campos, "DescricaoAvaliacao");
            string sigla = ProfessorAcesso.Texto(campos, "SiglaAvaliacao");
            decimal? valor = ProfessorAcesso.Decimal(campos, "ValorAvaliacao");
            int tipo = (int)(ProfessorAcesso.Numero(campos, "TipoAvaliacao") ?? 0);
            bool entregaWeb = ProfessorAcesso.Logico(campos, "EntregaWeb") ?? false;
            DateTime? dataInicioWeb = entregaWeb ? ProfessorAcesso.Data(campos, "DataInicioWeb") : null;
            DateTime? dataFimWeb = entregaWeb ? ProfessorAcesso.Data(campos, "DataFimWeb") : null;
            DateTime? dataAvaliacao = ProfessorAcesso.Data(campos, "DataAvaliacao")?.Date ?? dataFimWeb?.Date;

            if (string.IsNullOrWhiteSpace(descricao) || string.IsNullOrWhiteSpace(sigla))
            {
                return ProfessorAcesso.FalhaComValor("Informe a descrição e a sigla da avaliação.");
            }

            if (tipo < 3 || tipo > ProfessorAvaliacao.TIPO_REAVALIACAO)
            {
                return ProfessorAcesso.FalhaComValor("Informe o tipo da avaliação.");
            }

            if (valor == null || valor <= 0 || valor > 100)
            {
                return ProfessorAcesso.FalhaComValor("O valor da avaliação deve ser maior que 0 e no máximo 100.");
            }

            if (entregaWeb && (dataInicioWeb == null || dataFimWeb == null || dataInicioWeb > dataFimWeb))
            {
                return ProfessorAcesso.FalhaComValor("Informe o início e o fim da entrega pela internet, com o início antes do fim.");
            }

            if (dataAvaliacao == null)
            {
                return ProfessorAcesso.FalhaComValor("Informe a data da avaliação.");
            }

            if (!turma.DisciplinaSemNota && tipo != ProfessorAvaliacao.TIPO_REAVALIACAO
                && turma.TotalDistribuido(avaliacao?.SeqAvaliacao) + valor.Value > 100)
            {
                return ProfessorAcesso.FalhaComValor("A soma dos valores das avaliações da turma passaria de 100 pontos (já distribuídos: "
                    + ProfessorAcesso.Formatar(turma.TotalDistribuido(avaliacao?.SeqAvaliacao)) + ").");
            }

            if (avaliacao != null && avaliacao.Notas.Any(n => n.Nota > valor))
            {
                return ProfessorAcesso.FalhaComValor("Há notas lançadas maiores que o novo valor da avaliação.");
            }

            if (avaliacao == null)
            {
                avaliacao = new ProfessorAvaliacao { SeqAvaliacao = dados.Professor.ProximoSeqAvaliacao() };
                turma.Avaliacoes.Add(avaliacao);
            }

            avaliacao.TipoAvaliacao = tipo;
            avaliacao.Descricao = descricao;
            avaliacao.Sigla = sigla;
            avaliacao.Valor = valor.Value;
            avaliacao.DataAvaliacao = dataAvaliacao;
            avaliacao.DataInicioWeb = dataInicioWeb;
            avaliacao.DataFimWeb = dataFimWeb;
            avaliacao.Observacao = ProfessorAcesso.Texto(campos, "Observacao");
            avaliacao.PesoReavaliacao = (int?)ProfessorAcesso.Numero(campos, "PesoReavaliacao");
            avaliacao.PesoNotaParcial = (int?)ProfessorAcesso.Numero(campos, "PesoNotaParcial");
            avaliacao.NaoSubstituiReavaliacaoSeMenor = ProfessorAcesso.Logico(campos, "NaoSubstituiReavaliacaoSeMenor");
            avaliacao.ReavaliacaoPorModulo = ProfessorAcesso.Logico(campos, "ReavaliacaoPorModulo");

            return Resposta.Sucesso(string.Empty);
        }

        /// <summary>
        /// POST BuscarAvaliacao (AvaliacaoDTO.SeqAvaliacao): a avaliação para edição.
        /// </summary>
        private static IResult BuscarAvaliacao(ProfessorContexto contexto, JToken corpo)
        {
            long? seqAvaliacao = ProfessorAcesso.Numero(corpo as JObject, "SeqAvaliacao");
            ProfessorTurma turma = seqAvaliacao.HasValue ? contexto.Professor.TurmaDaAvaliacao(seqAvaliacao.Value) : null;
            if (turma == null)
            {
                return Resposta.Falha(MENSAGEM_AVALIACAO);
            }

            return Resposta.Sucesso(Avaliacao(contexto, turma, turma.Avaliacao(seqAvaliacao.Value)));
        }

        /// <summary>
        /// POST ExcluirAvaliacao (AvaliacaoDTO: SeqAvaliacao): exclui a avaliação e a sua apuração.
        /// </summary>
        private static IResult ExcluirAvaliacao(ProfessorContexto contexto, JToken corpo)
        {
            long? seqAvaliacao = ProfessorAcesso.Numero(corpo as JObject, "SeqAvaliacao");
            ProfessorTurma turma = seqAvaliacao.HasValue ? contexto.Professor.TurmaDaAvaliacao(seqAvaliacao.Value) : null;
            if (turma == null)
            {
                return ProfessorAcesso.FalhaComValor(MENSAGEM_AVALIACAO);
            }

            string erro = ConferirLancamento(turma);
            if (erro != null)
            {
                return ProfessorAcesso.FalhaComValor(erro);
            }

            turma.Avaliacoes.Remove(turma.Avaliacao(seqAvaliacao.Value));
            turma.NotasEAD.RemoveAll(n => n.SeqAvaliacao == seqAvaliacao.Value);
            return Resposta.Sucesso(string.Empty);
        }

        /// <summary>
        /// POST FecharDiario (FecharDiarioDTO): fecha o diário quando a turma permite e todas as
        /// avaliações já realizadas têm a apuração de todos os alunos.
        /// </summary>
        private static IResult FecharDiario(ProfessorContexto contexto, JToken corpo)
        {
            ProfessorTurma turma = Turma(contexto, corpo as JObject);
            if (turma == null)
            {
                return ProfessorAcesso.FalhaComValor(MENSAGEM_TURMA);
            }

            if (turma.DiarioFechado)
            {
                return ProfessorAcesso.FalhaComValor("O diário desta turma já está fechado.");
            }

            if (!turma.PermiteFechamentoDiario)
            {
                return ProfessorAcesso.FalhaComValor("O fechamento do diário desta turma não está liberado.");
            }

            List<string> pendentes = turma.Avaliacoes
                .Where(a => a.DataAvaliacao <= DateTime.Today && turma.Alunos.Any(al => a.Nota(al.CodigoAluno)?.Comparecimento == null))
                .Select(a => a.Sigla)
                .ToList();
            if (pendentes.Any())
            {
                return ProfessorAcesso.FalhaComValor("Há avaliações sem a apuração de todos os alunos: " + string.Join(", ", pendentes) + ".");
            }

            turma.DiarioFechado = true;
            turma.PermiteLancamentoNota = false;
            turma.PermiteFechamentoDiario = false;
            turma.FechaDiarioWeb = 0;
            return Resposta.Sucesso(string.Empty);
        }

        /// <summary>
        /// POST AtualizarEAD (AvaliacaoDTO: SeqTurma): traz as notas lançadas no EAD para as avaliações da turma.
        /// </summary>
        private static IResult AtualizarEAD(ProfessorContexto contexto, JToken corpo)
        {
            ProfessorTurma turma = Turma(contexto, corpo as JObject);
            if (turma == null)
            {
                return ProfessorAcesso.FalhaComValor(MENSAGEM_TURMA);
            }

            if (!turma.SincronizaEAD)
            {
                return ProfessorAcesso.FalhaComValor("Esta turma não sincroniza notas com o EAD.");
            }

            string erro = ConferirLancamento(turma);
            if (erro != null)
            {
                return ProfessorAcesso.FalhaComValor(erro);
            }

            foreach (ProfessorNotaEAD notaEAD in turma.NotasEAD)
            {
                ProfessorAvaliacao avaliacao = turma.Avaliacao(notaEAD.SeqAvaliacao);
                if (avaliacao == null || turma.Aluno(notaEAD.CodigoAluno) == null)
                {
                    continue;
                }

                ProfessorNota nota = avaliacao.Nota(notaEAD.CodigoAluno);
                if (nota == null)
                {
                    nota = new ProfessorNota { CodigoAluno = notaEAD.CodigoAluno };
                    avaliacao.Notas.Add(nota);
                }

                nota.Nota = Math.Min(notaEAD.Nota, avaliacao.Valor);
                nota.Comparecimento = true;
                nota.DataAlteracao = DateTime.Now;
            }

            turma.NotasEAD.Clear();
            turma.DataAtualizacaoEAD = DateTime.Now;
            return Resposta.Sucesso(string.Empty);
        }

        /// <summary>
        /// A turma do professor nomeada por SeqTurma no parâmetro, ou null.
        /// </summary>
        private static ProfessorTurma Turma(ProfessorContexto contexto, JObject parametro)
        {
            long? seqTurma = ProfessorAcesso.Numero(parametro, "SeqTurma");
            return seqTurma.HasValue ? contexto.Professor.Turma(seqTurma.Value) : null;
        }

        /// <summary>
        /// Por que a turma não aceita lançamento de notas e avaliações, ou null quando aceita.
        /// </summary>
        private static string ConferirLancamento(ProfessorTurma turma)
        {
            if (turma.DiarioFechado)
            {
                return "O diário desta turma está fechado.";
            }

            return turma.PermiteLancamentoNota ? null : "Esta turma não permite lançamento de notas.";
        }

        /// <summary>
        /// A avaliação como o AvaliacaoViewModel do aplicativo a lê (SiglaAvaliacao, ValorAvaliacao em texto, ...).
        /// </summary>
        private static object Avaliacao(ProfessorContexto contexto, ProfessorTurma turma, ProfessorAvaliacao a)
        {
            return new
            {
                Id = 0,
                a.SeqAvaliacao,
                turma.SeqTurma,
                AnoTurma = turma.Ano,
                SemestreTurma = turma.Semestre,
                a.DataAvaliacao,
                a.DataInicioWeb,
                a.DataFimWeb,
                SiglaAvaliacao = a.Sigla,
                ValorAvaliacao = ProfessorAcesso.Formatar(a.Valor),
                DescricaoAvaliacao = a.Descricao,
                a.Observacao,
                PesoReavaliacao = a.PesoReavaliacao?.ToString(CultureInfo.InvariantCulture),
                PesoNotaParcial = a.PesoNotaParcial?.ToString(CultureInfo.InvariantCulture),
                a.NaoSubstituiReavaliacaoSeMenor,
                a.ReavaliacaoPorModulo,
                a.TipoAvaliacao,
                CodPessoaProfessor = contexto.Usuario.CodigoPessoa,
                turma.DisciplinaSemNota
            };
        }

        #endregion
    }
}
