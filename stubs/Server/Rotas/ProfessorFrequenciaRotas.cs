// Stand-in for the institution's web APIs: the attendance routes of part 022 (FrequenciaService):
// the teacher's classes, lessons, their flags and roll-call deadlines (computed against the clock at
// each request), the students of each lesson with their absences, and the calls that save absences
// and close a roll call. Lessons and students are matched by the class sequence (SeqTurma), which the
// app keeps as the class's Codigo.
using System;
using System.Collections.Generic;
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
    /// Rotas frequencia/* do professor.
    /// </summary>
    public static class ProfessorFrequenciaRotas
    {
        #region [ Métodos ]

        /// <summary>
        /// Mapeia as rotas frequencia/*.
        /// </summary>
        public static void Mapear(WebApplication app, Dados dados)
        {
            ProfessorAcesso.MapearGet(app, "frequencia/BuscarTurmasFrequencia/{p}", (HttpRequest request, string p) => Consultar(dados, request, BuscarTurmasFrequencia));
            ProfessorAcesso.MapearGet(app, "frequencia/BuscarApuracaoFrequenciaAula/{p}", (HttpRequest request, string p) => Consultar(dados, request, c => BuscarApuracaoFrequenciaAula(c, p)));
            ProfessorAcesso.MapearGet(app, "frequencia/BuscarAulasTurma/{p}", (HttpRequest request, string p) => Consultar(dados, request, c => BuscarAulasTurma(c, p, false)));
            ProfessorAcesso.MapearGet(app, "frequencia/BuscarAulasTurmaPermiteLancamento/{p}", (HttpRequest request, string p) => Consultar(dados, request, c => BuscarAulasTurma(c, p, true)));
            ProfessorAcesso.MapearGet(app, "frequencia/BuscarDadosFrequencia/{p}", (HttpRequest request, string p) => Consultar(dados, request, c => BuscarDadosFrequencia(c, p)));
            ProfessorAcesso.MapearGet(app, "frequencia/BuscarAulasTurmaFlags/{p}", (HttpRequest request, string p) => Consultar(dados, request, c => BuscarAulasTurmaFlags(c, p)));

            // O aplicativo pede a data do servidor com token vazio (FrequenciaService.BuscarDataServidor).
            ProfessorAcesso.MapearGet(app, "frequencia/DataServidor", () => Resposta.Json(DateTime.Now));

            ProfessorAcesso.MapearPost(app, "frequencia/SalvarFrequenciaAluno", (HttpRequest request) => Alterar(dados, request, SalvarFrequenciaAluno));
            ProfessorAcesso.MapearPost(app, "frequencia/EncerrarChamada", (HttpRequest request) => Alterar(dados, request, EncerrarChamada));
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
        /// Confere o token, lê o corpo JSON (estes POSTs não são encriptados) e altera sob a trava.
        /// </summary>
        private static async Task<IResult> Alterar(Dados dados, HttpRequest request, Func<ProfessorContexto, JToken, IResult> alteracao)
        {
            JToken corpo = ProfessorAcesso.Ler(await Parametros.LerCorpo(request));

            lock (dados.Trava)
            {
                ProfessorContexto contexto = ProfessorAcesso.Contexto(request, dados);
                if (contexto == null)
                {
                    return ProfessorAcesso.Recusar();
                }

                return corpo == null ? ProfessorAcesso.FalhaComValor("Parâmetro inválido.") : alteracao(contexto, corpo);
            }
        }

        /// <summary>
        /// GET BuscarTurmasFrequencia/{codigoProfessor}: as turmas do professor, lista sem envelope.
        /// </summary>
        private static IResult BuscarTurmasFrequencia(ProfessorContexto contexto)
        {
            return Resposta.Json(contexto.Professor.Turmas.Select(t => Turma(contexto, t)).ToList());
        }

        /// <summary>
        /// GET BuscarApuracaoFrequenciaAula/{seqAula}: os alunos da aula com as faltas, lista sem envelope.
        /// </summary>
        private static IResult BuscarApuracaoFrequenciaAula(ProfessorContexto contexto, string p)
        {
            long seqAula;
            ProfessorTurma turma = long.TryParse(Parametros.Decriptar(p), out seqAula) ? contexto.Professor.TurmaDaAula(seqAula) : null;
            if (turma == null)
            {
                return Results.NotFound();
            }

            return Resposta.Json(AlunosDaAula(turma, turma.Aula(seqAula), DateTime.Now).ToList());
        }

        /// <summary>
        /// GET BuscarAulasTurma e BuscarAulasTurmaPermiteLancamento (AulasTurmaParametroDTO): as aulas
        /// da turma (todas, ou só as que aceitam lançamento agora), lista sem envelope.
        /// </summary>
        private static IResult BuscarAulasTurma(ProfessorContexto contexto, string p, bool somentePermiteLancamento)
        {
            ProfessorTurma turma = Turma(contexto, ProfessorAcesso.Objeto(p));
            if (turma == null)
            {
                return Results.NotFound();
            }

            DateTime agora = DateTime.Now;
            return Resposta.Json(turma.Aulas
                .Where(a => !somentePermiteLancamento || a.PermiteLancamento(agora))
                .OrderBy(a => a.Inicio)
                .Select(a => Aula(contexto, turma, a, agora))
                .ToList());
        }

        /// <summary>
        /// GET BuscarDadosFrequencia (ApuracaoFrequenciaAulaFiltroDTO): turmas, aulas (a partir de
        /// DataInicial, quando vem) e os alunos de cada aula.
        /// </summary>
        private static IResult BuscarDadosFrequencia(ProfessorContexto contexto, string p)
        {
            JObject parametro = ProfessorAcesso.Objeto(p);
            if (parametro == null)
            {
                return Resposta.Falha("Parâmetro inválido.");
            }

            DateTime? dataInicial = ProfessorAcesso.Data(parametro, "DataInicial")?.Date;
            DateTime agora = DateTime.Now;

            var aulas = contexto.Professor.Turmas
                .SelectMany(t => t.Aulas.Select(a => new { Turma = t, Aula = a }))
                .Where(x => dataInicial == null || x.Aula.DataAula >= dataInicial)
                .OrderBy(x => x.Aula.Inicio)
                .ToList();

            return Resposta.Sucesso(new
            {
                Turmas = contexto.Professor.Turmas.Select(t => Turma(contexto, t)).ToList(),
                Aulas = aulas.Select(x => Aula(contexto, x.Turma, x.Aula, agora)).ToList(),
                AlunosAula = aulas.SelectMany(x => AlunosDaAula(x.Turma, x.Aula, agora)).ToList()
            });
        }

        /// <summary>
        /// GET BuscarAulasTurmaFlags (AulaTurmaDTO): as indicações e o prazo de cada aula da turma.
        /// </summary>
        private static IResult BuscarAulasTurmaFlags(ProfessorContexto contexto, string p)
        {
            ProfessorTurma turma = Turma(contexto, ProfessorAcesso.Objeto(p));
            if (turma == null)
            {
                return Resposta.Falha("Turma não encontrada para o professor.");
            }

            DateTime agora = DateTime.Now;
            return Resposta.Sucesso(turma.Aulas
                .OrderBy(a => a.Inicio)
                .Select(a => new
                {
                    PermiteEncerrarChamada = a.PermiteEncerrar(agora, turma.Alunos),
                    PermiteLancamentoFrequencia = a.PermiteLancamento(agora),
                    a.SeqAula,
                    SituacaoExecucaoAula = (int)a.Situacao,
                    a.DataLimiteChamada
                })
                .ToList());
        }

        /// <summary>
        /// POST SalvarFrequenciaAluno (lista de {SeqAula, CodAluno, NumFaltas, CodPessoaProfessor}):
        /// confere cada falta e grava; uma inválida recusa a lista.
        /// </summary>
        private static IResult SalvarFrequenciaAluno(ProfessorContexto contexto, JToken corpo)
        {
            JArray lista = corpo as JArray;
            if (lista == null || !lista.Any())
            {
                return ProfessorAcesso.FalhaComValor("Nenhuma frequência enviada.");
            }

            DateTime agora = DateTime.Now;
            List<Tuple<ProfessorAula, long, short>> faltas = new List<Tuple<ProfessorAula, long, short>>();
            foreach (JObject item in lista.OfType<JObject>())
            {
                long? seqAula = ProfessorAcesso.Numero(item, "SeqAula");
                ProfessorTurma turma = seqAula.HasValue ? contexto.Professor.TurmaDaAula(seqAula.Value) : null;
                if (turma == null)
                {
                    return ProfessorAcesso.FalhaComValor("Aula não encontrada para o professor.");
                }

                ProfessorAula aula = turma.Aula(seqAula.Value);
                string erro = ConferirLancamento(aula, agora);
                if (erro != null)
                {
                    return ProfessorAcesso.FalhaComValor(erro);
                }

                long? codigoAluno = ProfessorAcesso.Numero(item, "CodAluno");
                ProfessorAlunoTurma aluno = codigoAluno.HasValue ? turma.Aluno(codigoAluno.Value) : null;
                if (aluno == null)
                {
                    return ProfessorAcesso.FalhaComValor("Aluno " + ProfessorAcesso.Texto(item, "CodAluno") + " não está matriculado na turma.");
                }

                long numFaltas = ProfessorAcesso.Numero(item, "NumFaltas") ?? -1;
                if (numFaltas < 0 || numFaltas > aula.QuantidadeAulas)
                {
                    return ProfessorAcesso.FalhaComValor("As faltas de " + aluno.Nome + " devem estar entre 0 e " + aula.QuantidadeAulas + ".");
                }

                faltas.Add(Tuple.Create(aula, aluno.CodigoAluno, (short)numFaltas));
            }

            foreach (Tuple<ProfessorAula, long, short> falta in faltas)
            {
                falta.Item1.Faltas[falta.Item2] = falta.Item3;
            }

            return Resposta.Sucesso(string.Empty);
        }

        /// <summary>
        /// POST EncerrarChamada ({SeqAula, CodPessoaProfessor}): encerra a chamada quando todos os alunos
        /// têm a frequência lançada e o prazo não passou.
        /// </summary>
        private static IResult EncerrarChamada(ProfessorContexto contexto, JToken corpo)
        {
            long? seqAula = ProfessorAcesso.Numero(corpo as JObject, "SeqAula");
            ProfessorTurma turma = seqAula.HasValue ? contexto.Professor.TurmaDaAula(seqAula.Value) : null;
            if (turma == null)
            {
                return ProfessorAcesso.FalhaComValor("Aula não encontrada para o professor.");
            }

            ProfessorAula aula = turma.Aula(seqAula.Value);
            DateTime agora = DateTime.Now;
            string erro = ConferirLancamento(aula, agora);
            if (erro != null)
            {
                return ProfessorAcesso.FalhaComValor(erro);
            }

            if (!aula.PermiteEncerrar(agora, turma.Alunos))
            {
                return ProfessorAcesso.FalhaComValor("Lance a frequência de todos os alunos antes de encerrar a chamada.");
            }

            aula.Situacao = ProfessorSituacaoAula.Executada;
            aula.Lancada = true;
            return Resposta.Sucesso(string.Empty);
        }

        /// <summary>
        /// Por que a aula não aceita lançamento agora, ou null quando aceita.
        /// </summary>
        private static string ConferirLancamento(ProfessorAula aula, DateTime agora)
        {
            if (aula.Situacao == ProfessorSituacaoAula.Executada)
            {
                return "A chamada desta aula já foi encerrada.";
            }

            if (aula.Situacao == ProfessorSituacaoAula.NaoExecutada)
            {
                return "Esta aula não foi executada.";
            }

            if (agora < aula.Inicio)
            {
                return "A aula ainda não começou; a frequência pode ser lançada a partir de " + aula.Inicio.ToString("dd/MM/yyyy HH:mm", ProfessorAcesso.Cultura) + ".";
            }

            if (agora > aula.DataLimiteChamada)
            {
                return "O prazo para lançar a frequência desta aula terminou em " + aula.DataLimiteChamada.ToString("dd/MM/yyyy HH:mm", ProfessorAcesso.Cultura) + ".";
            }

            return null;
        }

        private static ProfessorTurma Turma(ProfessorContexto contexto, JObject parametro)
        {
            long? seqTurma = ProfessorAcesso.Numero(parametro, "SequencialTurma");
            return seqTurma.HasValue ? contexto.Professor.Turma(seqTurma.Value) : null;
        }

        /// <summary>
        /// A turma como TurmaFrequenciaModel: Codigo é o SeqTurma das aulas, SequencialTurma o número formatado.
        /// </summary>
        private static object Turma(ProfessorContexto contexto, ProfessorTurma t)
        {
            return new
            {
                Codigo = t.SeqTurma,
                SequencialTurma = t.NumeroFormatado,
                Ano = (short)t.Ano,
                SemestreTurma = (short)t.Semestre,
                t.NomeDisciplina,
                t.Turno,
                t.NomeCurso,
                NomeUnidade = t.DescricaoUnidade,
                CodigoProfessor = contexto.NumeroMatricula
            };
        }

        /// <summary>
        /// A aula como AulaFrequenciaModel, com as indicações calculadas agora.
        /// </summary>
        private static object Aula(ProfessorContexto contexto, ProfessorTurma turma, ProfessorAula a, DateTime agora)
        {
            return new
            {
                CodigoProfessor = contexto.NumeroMatricula,
                a.DataAula,
                a.DataLimiteChamada,
                DescricaoAula = a.Descricao,
                a.HoraAula,
                LocalAula = a.Local,
                a.LocalFolhaPonto,
                PermiteEncerrarChamada = a.PermiteEncerrar(agora, turma.Alunos),
                PermiteLancamentoFrequencia = a.PermiteLancamento(agora),
                a.SeqAula,
                SeqTurma = turma.SeqTurma,
                SituacaoExecucaoAula = (int)a.Situacao,
                SalvoSomenteLocal = false
            };
        }

        /// <summary>
        /// Os alunos da aula como AlunoAulaFrequenciaModel, com os totais do semestre.
        /// </summary>
        private static IEnumerable<object> AlunosDaAula(ProfessorTurma turma, ProfessorAula aula, DateTime agora)
        {
            bool impedeAlteracao = !aula.PermiteLancamento(agora);
            return turma.Alunos
                .OrderBy(a => a.Nome)
                .Select(a => (object)new
                {
                    aula.SeqAula,
                    a.CodigoAluno,
                    NomeAluno = a.Nome,
                    TotalAulasSemetre = turma.TotalAulasSemestre,
                    TotalFaltasAluno = turma.TotalFaltas(a),
                    PercentualFaltasAluno = turma.PercentualFaltas(a).ToString("0.##", ProfessorAcesso.Cultura),
                    QuantidadeFaltaPermitida = aula.QuantidadeAulas,
                    QuantidadeFaltaAluno = aula.Falta(a.CodigoAluno),
                    a.CodigoPessoa,
                    ImpedeAlteracao = impedeAlteracao
                });
        }

        #endregion
    }
}
