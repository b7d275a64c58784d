/*
 * Drives the teacher app's pages through the host's screen commands (`Fazer` with a command, an
 * element description and a value). It checks page names, alert texts, screen text and the
 * server's data. Each test calls `Abrir`, which collapses what earlier tests left open, enters
 * with the kept login or through the login page, and runs `Fechar` until the tabs are idle on the
 * news list. The static `_logado` records whose login is kept between tests; `Dispose` collapses
 * the tabs and clears the kept-login flag after each test. Tests that change server data capture
 * it first, through `GuardarNotas`, `GuardarAula` or a tuple, and restore it in finally.
 */
extern alias servidor;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.SGAProfessor.Application.ViewModel.Noticias;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.ValsaZo.Aluno.Application;
using SELLEZO.ValsaZo.Host;
using Xamarin.Forms;
using Xunit;
using ProfessorAula = servidor::Server.Modelos.Professor.ProfessorAula;
using ProfessorAvaliacao = servidor::Server.Modelos.Professor.ProfessorAvaliacao;
using ProfessorNota = servidor::Server.Modelos.Professor.ProfessorNota;
using ProfessorTurma = servidor::Server.Modelos.Professor.ProfessorTurma;
using static SELLEZO.ValsaZo.Tests.AjudaTeste;
using static SELLEZO.ValsaZo.Tests.TelaTeste;

namespace SELLEZO.ValsaZo.Tests
{
    /// <summary>
    /// The teacher app's jobs (P1-P22 of JOBS.md) through its pages and view models, with the
    /// host's finger and screen: each step is a host command on the element the screen shows, as a user
    /// types it at ./start.sh. Seed teachers: Marcos (840101, matrícula 40101) and Fernanda (840102).
    /// The stand-in's data a test changes is put back at its end (ProfessorServicosTeste shares it).
    /// </summary>
    [Collection(ColecaoApp.Nome)]
    public class ProfessorPaginasTeste : IDisposable
    {
        /// <summary>
        /// Logins of the two seeded teachers. `Turma` parses them as person codes, so each is also
        /// the teacher's code.
        /// </summary>
        private const string Marcos = "840101";
        private const string Fernanda = "840102";

        /// <summary>
        /// The password `Entrar` types for each login.
        /// </summary>
        private static readonly Dictionary<string, string> _senhas = new Dictionary<string, string> { { Marcos, "professor@2025" }, { Fernanda, "docente2025" } };

        /// <summary>
        /// The teacher whose login these tests made through the login page (the kept login is his).
        /// </summary>
        private static string _logado;

        /// <summary>
        /// xUnit calls this after each test in the class.
        /// </summary>
        public void Dispose()
        {
            // Leaves every tab at its first page and no modal open.
            Recolher();
            // With the flag off, a later start does not enter on its own unless `Abrir` sets the
            // flag again.
            ApplicationPropertiesProfessor.KeepConnected = false;
        }

        /// <summary>
        /// Login through the login page: a wrong password is refused, then a kept login enters, and
        /// a restart enters directly.
        /// </summary>
        [Fact]
        public void Login_SenhaErradaRecusada_ManterConectadoEntraEAProximaAberturaJaEntra()
        {
            AbrirLogin();
            // A wrong password with the keep-connected switch off.
            Entrar(Marcos, "senha-errada", manter: false);
            Assert.Equal("Erro de login", AlertasHost.Atual?.Mensagem);
            Fazer("responder", resto: "1");
            // After the alert is answered, the login page is still showing.
            Assert.Equal("LoginPage", NomePagina);

            // The right password with the switch on; `Fechar` then settles the tabs.
            Entrar(Marcos, _senhas[Marcos], manter: true);
            Fechar();
            // Recording the login lets later calls to `Abrir` start with it instead of logging in
            // again.
            _logado = Marcos;
            // The stored person code, registration number and keep-connected flag.
            Assert.Equal(("840101", "40101", true), (ApplicationPropertiesProfessor.CodigoPessoa, ApplicationPropertiesProfessor.NumeroMatricula, ApplicationPropertiesProfessor.KeepConnected));

            // A restart with the kept login opens the teacher's tabs directly.
            Iniciar();
            Assert.Equal("ProfessorTabbedPage", Principal.GetType().Name);
        }

        /// <summary>
        /// Offline login: the credentials stored by an earlier online login let the right password
        /// in, and a wrong one is still refused.
        /// </summary>
        [Fact]
        public void LoginSemConexao_CredenciaisGuardadasEntram_OutraSenhaRecusada()
        {
            // `Abrir` ensures at least one online login has been made before the host goes
            // offline.
            Abrir();
            AbrirLogin();

            try
            {
                // From here the host reports no network, until the finally block.
                Fazer("offline");
                Entrar(Marcos, "senha-errada", manter: false);
                Assert.Equal("Erro de login", AlertasHost.Atual?.Mensagem);
                Fazer("responder", resto: "1");

                Entrar(Marcos, _senhas[Marcos], manter: false);
                Assert.Equal("ProfessorTabbedPage", Principal.GetType().Name);
            }
            finally
            {
                // In finally, so later tests are not left offline.
                Fazer("online");
            }
        }

        [Fact]
        public void Noticias_AmostraAbreACpa_AtualizarEAbrirUmaNoticia()
        {
            // Among the alerts and pages `Fechar` met on the way in is the CPA page.
            Assert.Contains("CPAPage", Abrir());

            // Pulling the list refreshes the news from the server.
            var tela = Fazer("atualizar", "lista (puxar para atualizar)");
            // One seeded item must be listed and another must not.
            Assert.Contains(Linhas(tela), l => l.StartsWith("Reunião do colegiado de Engenharia Civil"));
            Assert.DoesNotContain(Linhas(tela), l => l.StartsWith("Semana de Psicologia"));

            // A news item without a link opens its detail page with the full text.
            tela = Fazer("linha", "Reunião do colegiado");
            Assert.Equal("DetalhesNoticiaPage", NomePagina);
            Assert.Contains("sala 101 do prédio 3", tela.Texto);

            Fazer("voltar");
            // A news item with a link opens it in the host's browser instead, recorded as the last
            // address opened.
            Fazer("linha", "Calendário de lançamento de notas");
            Assert.Equal("https://www.zenderen.example/graduacao/calendario-academico", PlataformaHost.Servicos.EnderecosAbertos.Last().ToString());
        }

        /// <summary>
        /// Clearing the last sync date makes the Frequência tab offer an update, which brings the
        /// class the server renamed.
        /// </summary>
        [Fact]
        public void Frequencia_TurmasDoBanco_AtualizacaoDoDiaTrazOQueOServidorMudou()
        {
            // A class of the first teacher, whose name is saved for the restore.
            var turma = Turma(Marcos, 310103);
            var nome = Ler(d => turma.NomeDisciplina);
            Abrir();

            try
            {
                // Renamed on the server only, so the new name can reach the app only through the
                // update.
                Ler(d => turma.NomeDisciplina = "Cálculo Numérico Aplicado");
                // An empty date makes opening the tab ask whether to update.
                ApplicationPropertiesProfessor.DataUltimoSincronismo = string.Empty;
                Fazer("aba", "aba \"Frequência\"");
                Assert.Equal("Deseja atualizar suas aulas?", AlertasHost.Atual?.Mensagem);

                // Answering "Sim" runs the update; the tab lists three classes, one with the new
                // name.
                var linhas = Linhas(Fazer("responder", resto: "Sim"));
                Assert.Equal(3, linhas.Count);
                Assert.Contains(linhas, l => l.StartsWith("CIV.4.T.A - Cálculo Numérico Aplicado"));
            }
            finally
            {
                // Puts the server's class name back.
                Ler(d => turma.NomeDisciplina = nome);
            }
        }

        [Fact]
        public void Aulas_DaTurma_ForaDoPrazoSoLeitura_FuturaNaoAbre()
        {
            // 5101008: a week ago, closed, its deadline (3 days) over; 5101011: in a week. No test changes them.
            Abrir();
            // The class's lessons list includes the lesson whose description is read from the
            // server.
            var tela = AbrirAulas("CIV.1.N.A");
            Assert.Contains(Linhas(tela), l => l.Contains(Ler(d => Aula(5101009).Descricao)));

            // A lesson whose deadline is over opens read-only: the closed-deadline text shows and
            // no save button.
            tela = Fazer("linha", "linha \"" + Dia(5101008));
            Assert.Equal("ApuracaoFrequenciaListPage", NomePagina);
            Assert.True(tela.Texto.Contains("Prazo de lançamento da frequência encerrado."), tela.Texto);
            Assert.DoesNotContain("botão \"Salvar\"", tela.Texto);

            Fazer("voltar");
            // Tapping a future lesson opens nothing, and the lessons page stays.
            Fazer("linha", "linha \"" + Dia(5101011));
            Assert.Equal("AulasTurmaListPage", NomePagina);
        }

        /// <summary>
        /// A roll call saved online reaches the server; the lesson's ratings open; closing the roll
        /// call marks the lesson as done.
        /// </summary>
        [Fact]
        public void Chamada_FaltasNoServidor_AvaliacoesDaAula_ChamadaEncerrada()
        {
            // Captures the lesson's roll call so the finally block can put it back.
            var restaurar = GuardarAula(5102008);
            Abrir();

            try
            {
                AbrirAulas("PRO.1.M.B");
                Fazer("linha", "linha \"" + Dia(5102008));
                // A tap on the roll-call control changes the student's state; `Faltas` then reads
                // the count shown.
                Fazer("tocar", "toque");
                var faltas = Faltas();
                Fazer("tocar", "botão \"Salvar\"");
                Assert.Equal("Frequência salva com sucesso.", AlertasHost.Atual?.Mensagem);
                Fazer("responder", resto: "1");
                // The server holds the same absence count for that student.
                Assert.Equal(faltas, Ler(d => Aula(5102008).Falta(1235021)));

                // The ratings button opens a non-empty ratings list.
                Assert.NotEmpty(Linhas(Fazer("tocar", "botão \"Avaliações da aula\"")));
                Assert.Equal("RatingListPage", NomePagina);
                Fazer("voltar");

                // Closing the roll call asks for confirmation, then returns to the lessons page
                // with the lesson marked Executada on the server.
                Fazer("tocar", "botão \"Encerrar chamada\"");
                Fazer("responder", resto: "Sim");
                Assert.Equal("Chamada encerrada com sucesso.", AlertasHost.Atual?.Mensagem);
                Fazer("responder", resto: "1");
                Assert.Equal("AulasTurmaListPage", NomePagina);
                Assert.Equal("Executada", Ler(d => Aula(5102008).Situacao.ToString()));
            }
            finally
            {
                // Puts the lesson's status, flag and absences back on the server.
                restaurar();
            }
        }

        /// <summary>
        /// A roll call saved offline stays on the device and is sent once it is saved again with
        /// the network back.
        /// </summary>
        [Fact]
        public void ChamadaSemConexao_FicaNoAparelho_SalvarComConexaoEnvia()
        {
            var restaurar = GuardarAula(5101009);
            Abrir();

            try
            {
                AbrirAulas("CIV.1.N.A");
                Fazer("linha", "linha \"" + Dia(5101009));
                // The host goes offline after the lesson page opens, so only the save meets the
                // missing network.
                Fazer("offline");
                Fazer("tocar", "toque");
                var faltas = Faltas();
                Fazer("tocar", "botão \"Salvar\"");
                Assert.StartsWith("A frequência não foi enviada ao servidor", AlertasHost.Atual?.Mensagem);
                Fazer("responder", resto: "1");
                // Two steps back reach the classes list, where the class's row ends with the note
                // about a roll call saved only on the device.
                Fazer("voltar");
                Assert.Contains(Linhas(Fazer("voltar")), l => l.StartsWith("CIV.1.N.A") && l.EndsWith("Há frequência salva apenas no dispositivo."));
                // Nothing reached the server yet for that student.
                Assert.Null(Ler(d => Aula(5101009).Falta(1235011)));

                // Back online, the same lesson is reopened and saved again, and this time the
                // absences reach the server.
                Fazer("online");
                Fazer("linha", "linha \"CIV.1.N.A");
                Fazer("linha", "linha \"" + Dia(5101009));
                Fazer("tocar", "botão \"Salvar\"");
                Assert.Equal("Frequência salva com sucesso.", AlertasHost.Atual?.Mensagem);
                Fazer("responder", resto: "1");
                Assert.Equal(faltas, Ler(d => Aula(5101009).Falta(1235011)));
            }
            finally
            {
                // In finally, in case the test stopped while offline.
                Fazer("online");
                restaurar();
            }
        }

        [Fact]
        public void Notas_MinhasTurmas_AvaliacoesEAlunosDaTurma_PesquisaPeloNome()
        {
            Abrir();
            var tela = AbrirNotas();
            // Each row's text before " | " is a class name; the three appear in this order.
            Assert.Equal(new[] { "Cálculo Diferencial e Integral I", "Álgebra Linear e Geometria Analítica", "Cálculo Numérico" }, Linhas(tela).Select(l => l.Split(" | ")[0]));

            tela = AbrirTurma("Cálculo Diferencial e Integral I");
            // Each assessment row's second part after " - " is its abbreviation.
            Assert.Equal(new[] { "P1", "T1", "P2" }, Linhas(tela).Select(l => l.Split(" - ")[1]));

            // Segment 2 switches the class page to its six students.
            tela = Fazer("escolher", "segmentos", "2");
            Assert.Equal(6, Linhas(tela).Count);
            // A lowercase search matches one student, so the search ignores case.
            Assert.Equal(new[] { "Mariana Costa Ribeiro | 1234567" }, Linhas(Fazer("digitar", "busca", "mari")));
            // A blank search brings back all six students.
            Assert.Equal(6, Linhas(Fazer("digitar", "busca", " ")).Count);
            // Back to the assessments segment.
            Fazer("escolher", "segmentos", "1");
        }

        /// <summary>
        /// Grades typed for an assessment are saved to the server. For another teacher, a status
        /// assessment stores its status as a grade.
        /// </summary>
        [Fact]
        public void Notas_LancadasNumaAvaliacao_EStatusNaDisciplinaSemNota()
        {
            // Captures the assessment's grades for the restore.
            var restaurar = GuardarNotas(Marcos, 310101, 7001);
            Abrir();

            try
            {
                AbrirNotas();
                AbrirTurma("Cálculo Diferencial e Integral I");
                // The assessment row opens the page that lists its students.
                Fazer("linha", " - P1 - ");
                Assert.Equal("ApuracaoPorListaDeAlunosPage", NomePagina);
                // A lone separator, as while typing, is not a grade yet.
                Fazer("digitar", Apos("Ana Clara Duarte", "entrada"), ",");
                // The dot separator is accepted: the server gets 24.5.
                Fazer("digitar", Apos("Ana Clara Duarte", "entrada"), "24.5");
                // Toggles the attendance box of another student; the server is expected to hold
                // attendance true for that student.
                Fazer("alternar", Apos("Diego Martins Araújo", "caixa"));
                Fazer("tocar", "botão \"Salvar\"");
                Assert.Equal("Notas salvas e sincronizadas com o sistema.", AlertasHost.Atual?.Mensagem);
                Fazer("responder", resto: "1");

                var avaliacao = Turma(Marcos, 310101).Avaliacao(7001);
                // Both effects are read from the server in one tuple.
                Assert.Equal((24.5m, true), Ler(d => (avaliacao.Nota(1235011).Nota, avaliacao.Nota(1235014).Comparecimento == true)));

                // The page left on saving: opened again, its search still filters the list.
                Fazer("linha", " - P1 - ");
                Fazer("tocar", "barra \"Pesquisar\"");
                Assert.StartsWith("Diego Martins Araújo", Assert.Single(Linhas(Fazer("digitar", "busca", "diego"))));
            }
            finally
            {
                restaurar();
            }

            // The second teacher's assessment whose description starts with "Seminário".
            var seminario = Ler(d => Turma(Fernanda, 320201).Avaliacoes.First(a => a.Descricao.StartsWith("Seminário")));
            restaurar = GuardarNotas(Fernanda, 320201, seminario.SeqAvaliacao);
            // A different login from the one kept, so `Abrir` goes through the login page.
            Abrir(Fernanda);

            try
            {
                AbrirNotas();
                AbrirTurma("Metodologia Científica");
                Fazer("linha", "linha \"Seminário");
                // This assessment opens the status page instead of the grades page.
                Assert.Equal("ApuracaoPorListaDeAlunosStatusPage", NomePagina);
                var larissa = Ler(d => Turma(Fernanda, 320201).Alunos.First(a => a.Nome.StartsWith("Larissa")).CodigoAluno);
                // Tapping the student's control shows the "Aprovado" status.
                Assert.Contains("toque \"Aprovado\"", Fazer("tocar", Apos("Larissa", "toque")).Texto);
                Fazer("tocar", "botão \"Salvar\"");
                Fazer("responder", resto: "1");
                // The approved status is stored as the grade 100.
                Assert.Equal(100m, Ler(d => seminario.Nota(larissa)?.Nota));

                Fazer("linha", "linha \"Seminário");
                Fazer("tocar", "barra \"Pesquisar\"");
                Assert.StartsWith("Larissa", Assert.Single(Linhas(Fazer("digitar", "busca", "lari"))));
            }
            finally
            {
                restaurar();
            }
        }

        [Fact]
        public void NotasDeUmAluno_TotalEPercentualDoDistribuido_EditadaESalva()
        {
            // Captures the three assessments' grades; each restore action is run in finally.
            var restaurar = new[] { 7001, 7002, 7003 }.Select(s => GuardarNotas(Marcos, 310101, s)).ToList();
            var turma = Turma(Marcos, 310101);
            Abrir();

            try
            {
                // The student's grades are set to 21 and 14, with none in 7003. The total shown is
                // 35.00, and 50.00% means the distributed value counted is 70.
                DefinirNota(7001, 21m);
                DefinirNota(7002, 14m);
                DefinirNota(7003, null);
                AbrirNotas();
                AbrirTurma("Cálculo Diferencial e Integral I");
                Fazer("escolher", "segmentos", "2");
                Fazer("linha", "Pedro Henrique Alves");
                Fazer("voltar");

                var tela = Fazer("linha", "Mariana Costa Ribeiro");
                Assert.Equal("NotaPorListaDeAvalicaoPage", NomePagina);
                Assert.Contains("texto \"35.00\"\n  texto \"50.00% de aproveitamento\"", tela.Texto);

                // A grade typed next to "Segunda prova"; the final check reads it back from
                // assessment 7003.
                Fazer("digitar", Apos("Segunda prova", "entrada"), "27.5");

                // Refused by the server: the user is told, and the loading message goes.
                Ler(d => turma.PermiteLancamentoNota = false);
                Fazer("tocar", "botão \"Salvar\"");
                Assert.Equal("Esta turma não permite lançamento de notas.", AlertasHost.Atual?.Mensagem);
                Assert.Null(LoadingMessageHost.Mensagem);
                Fazer("responder", resto: "1");
                // Allows grade entry again before the real save.
                Ler(d => turma.PermiteLancamentoNota = true);

                Fazer("tocar", "botão \"Salvar\"");
                // The app shows "Exportando nota(s)" for a second before its alert.
                Fazer("esperar", resto: "1.5");
                Fazer("responder", resto: "1");
                // The grade typed above is now on the server.
                Assert.Equal(27.5m, Ler(d => Turma(Marcos, 310101).Avaliacao(7003).Nota(1234567)?.Nota));
            }
            finally
            {
                // Allows grade entry again even if the test stopped while it was forbidden.
                Ler(d => turma.PermiteLancamentoNota = true);
                restaurar.ForEach(r => r());
            }
        }

        /// <summary>
        /// A new assessment worth more than 100 is refused. One worth 10 is created, then its value
        /// is changed to 12.
        /// </summary>
        [Fact]
        public void Avaliacao_ValorAcimaDe100Recusado_IncluidaEAlterada()
        {
            var turma = Turma(Marcos, 310101);
            Abrir();

            try
            {
                AbrirNotas();
                AbrirTurma("Cálculo Diferencial e Integral I");
                // Opens the new-assessment form from the bar.
                Fazer("tocar", "barra \"Incluir\"");
                Fazer("digitar", "entrada \"Descrição\"", "Seminário de aplicações");
                Fazer("digitar", "entrada \"Sigla\"", "S2");
                Fazer("escolher", "seletor", "3");
                Fazer("digitar", "entrada \"Valor", "150");
                Fazer("tocar", "botão \"Salvar\"");
                // Refused with the limit in the message, and nothing is created on the server.
                Assert.Contains("Valor máximo para a avaliação é 100", AlertasHost.Atual?.Mensagem);
                Fazer("responder", resto: "1");
                Assert.DoesNotContain(Ler(d => turma.Avaliacoes.ToList()), a => a.Sigla == "S2");

                // The same form is still open; only the value changes.
                Fazer("digitar", "entrada \"Valor", "10");
                Fazer("tocar", "botão \"Salvar\"");
                // Trim drops the whitespace around this message before the comparison.
                Assert.Equal("Avaliação enviada com sucesso", AlertasHost.Atual?.Mensagem.Trim());
                // After the alert, the assessment list shows the new row.
                Assert.Contains(Linhas(Fazer("responder", resto: "1")), l => l.StartsWith("Seminário de aplicações - S2"));
                Assert.Equal(10m, Ler(d => turma.Avaliacoes.Single(a => a.Sigla == "S2").Valor));

                // The row's "Alterar" action opens the form filled with the saved values.
                Fazer("tocar", Apos("Seminário de aplicações - S2", "ação \"Alterar\""));
                Assert.Contains("entrada \"Sigla\": \"S2\"", Fazer("digitar", "entrada \"Valor", "12").Texto);
                Fazer("tocar", "botão \"Salvar\"");
                Fazer("responder", resto: "1");
                Assert.Equal(12m, Ler(d => turma.Avaliacoes.Single(a => a.Sigla == "S2").Valor));
            }
            finally
            {
                // Removes every assessment with this abbreviation, whether the test reached the
                // save or not.
                Ler(d => turma.Avaliacoes.RemoveAll(a => a.Sigla == "S2"));
            }
        }

        [Fact]
        public void Avaliacao_ExcluidaPelaAcaoDaLinha()
        {
            var turma = Turma(Marcos, 310101);
            // Adds the assessment straight to the server, with the server's next sequence number
            // and its current date.
            Ler(d =>
            {
                var revisao = new ProfessorAvaliacao { SeqAvaliacao = d.Professor.ProximoSeqAvaliacao(), TipoAvaliacao = 4, Sigla = "S3", Descricao = "Revisão geral", Valor = 5, DiasAvaliacao = 7 };
                revisao.Preparar(d.Professor.Hoje);
                turma.Avaliacoes.Add(revisao);
                return revisao;
            });
            Abrir();

            try
            {
                AbrirNotas();
                AbrirTurma("Cálculo Diferencial e Integral I");
                // The row's "Excluir" action asks for confirmation before deleting.
                Fazer("tocar", Apos("Revisão geral - S3", "ação \"Excluir\""));
                Assert.Equal("Deseja realmente excluir a avaliação?", AlertasHost.Atual?.Mensagem);
                Fazer("responder", resto: "Sim");
                Assert.Equal("Avaliação excluída com sucesso.", AlertasHost.Atual?.Mensagem);
                Assert.DoesNotContain(Linhas(Fazer("responder", resto: "1")), l => l.StartsWith("Revisão geral"));
                // Gone from both the list and the server.
                Assert.DoesNotContain(Ler(d => turma.Avaliacoes.ToList()), a => a.Sigla == "S3");
            }
            finally
            {
                // Clears the assessment if the deletion did not happen.
                Ler(d => turma.Avaliacoes.RemoveAll(a => a.Sigla == "S3"));
            }
        }

        [Fact]
        public void Avaliacao_ReavaliacaoPorModuloAlterada_PesosBloqueados()
        {
            var turma = Turma(Marcos, 310101);
            Ler(d =>
            {
                // Type 7, grouped by module, with both weights at 0.
                var reavaliacao = new ProfessorAvaliacao { SeqAvaliacao = d.Professor.ProximoSeqAvaliacao(), TipoAvaliacao = 7, Sigla = "R1", Descricao = "Reavaliação por módulo", Valor = 10, DiasAvaliacao = 7, PesoReavaliacao = 0, PesoNotaParcial = 0, ReavaliacaoPorModulo = true };
                reavaliacao.Preparar(d.Professor.Hoje);
                turma.Avaliacoes.Add(reavaliacao);
                return reavaliacao;
            });
            Abrir();

            try
            {
                AbrirNotas();
                AbrirTurma("Cálculo Diferencial e Integral I");
                // Refreshing the class page makes it list the assessment added on the server
                // above.
                Fazer("atualizar", "lista (puxar para atualizar)");
                var tela = Fazer("tocar", Apos("Reavaliação por módulo - R1", "ação \"Alterar\""));
                // Both weight entries show 0 and cannot be edited.
                Assert.Contains("entrada \"Peso da nota parcial\": \"0\" (desabilitado)", tela.Texto);
                Assert.Contains("entrada \"Peso da reavaliação\": \"0\" (desabilitado)", tela.Texto);
            }
            finally
            {
                Ler(d => turma.Avaliacoes.RemoveAll(a => a.Sigla == "R1"));
            }
        }

        [Fact]
        public void Diario_FechadoQuandoLiberado()
        {
            var turma = Turma(Fernanda, 320202);
            // All four flags are saved, so the finally block restores them together.
            var antes = Ler(d => (turma.DiarioFechado, turma.PermiteLancamentoNota, turma.PermiteFechamentoDiario, turma.FechaDiarioWeb));
            // Open, with grade entry and closing allowed: the state in which the close button
            // works.
            Ler(d => (turma.DiarioFechado, turma.PermiteLancamentoNota, turma.PermiteFechamentoDiario) = (false, true, true));
            Abrir(Fernanda);

            try
            {
                AbrirNotas();
                AbrirTurma("Psicologia do Desenvolvimento");
                Fazer("tocar", "botão \"Fechar diário\"");
                Fazer("responder", resto: "Sim");
                Assert.Equal("O diario foi fechado com sucesso.", AlertasHost.Atual?.Mensagem);
                Fazer("responder", resto: "1");
                // The server now holds the diary as closed.
                Assert.True(Ler(d => turma.DiarioFechado));
            }
            finally
            {
                Ler(d => (turma.DiarioFechado, turma.PermiteLancamentoNota, turma.PermiteFechamentoDiario, turma.FechaDiarioWeb) = antes);
            }
        }

        [Fact]
        public void NotasEad_AtualizarTrazAsNotasDoAmbienteVirtual()
        {
            var turma = Turma(Marcos, 310102);
            Abrir();
            AbrirNotas();
            AbrirTurma("Álgebra Linear e Geometria Analítica");

            Fazer("tocar", "botão \"Atualizar EAD\"");
            Fazer("responder", resto: "Sim");
            Assert.Equal("EAD atualizado com sucesso.", AlertasHost.Atual?.Mensagem);
            // After the update, the class page shows today's date in dd/MM/yyyy as its EAD update
            // date.
            Assert.Contains("Dt. Atualização EAD:" + DateTime.Now.ToString("dd/MM/yyyy"), Fazer("responder", resto: "1").Texto);
            // Each EAD grade was copied into the same student's grade on the matching assessment.
            Assert.All(Ler(d => turma.NotasEAD.ToList()), n => Assert.Equal(n.Nota, Ler(d => turma.Avaliacao(n.SeqAvaliacao).Nota(n.CodigoAluno)?.Nota)));
        }

        [Fact]
        public void Comunicacao_GruposDoProfessorEMensagensDeUmGrupo()
        {
            Abrir();
            Fazer("aba", "aba \"Mensagens\"");
            // Pulling the list loads the teacher's groups from the server.
            var tela = Fazer("atualizar", "lista (puxar para atualizar)");
            Assert.Contains(Linhas(tela), l => l.StartsWith("AED2-N1"));

            tela = Fazer("linha", "AED2-N1");
            Assert.Equal("HistoricoMensagensPage", NomePagina);
            // Opening a group shows its messages and no alert.
            Assert.Null(AlertasHost.Atual);
            Assert.NotEmpty(Linhas(tela));

            // Uma nova mensagem para um participante do grupo.
            var codigo = Ler(d => d.Aluno.ProximoCodigoMensagem());
            try
            {
                Fazer("tocar", "barra \"Nova\"");
                Fazer("tocar", "botão \"Selecionar destinatários\"");
                Assert.Null(AlertasHost.Atual);
                Fazer("linha", "Mariana Costa Ribeiro");
                Fazer("tocar", "botão \"Confirmar\"");
                Fazer("digitar", "entrada \"Assunto\"", "Prova substitutiva");
                Fazer("digitar", "editor \"Mensagem\"", "A prova substitutiva será na sexta.");
                Fazer("tocar", "barra \"Enviar\"");
                Assert.Equal("Mensagem enviada com sucesso.", AlertasHost.Atual?.Mensagem);
                // The message is on the server with its subject.
                Assert.Contains(Ler(d => d.Aluno.Mensagens.ToList()), m => m.CodigoMensagem >= codigo && m.Assunto == "Prova substitutiva");
            }
            finally
            {
                // Removes every message from that code on, even if sending failed midway.
                Ler(d => d.Aluno.Mensagens.RemoveAll(m => m.CodigoMensagem >= codigo));
            }
        }

        [Fact]
        public void Configuracao_PerfilPermanecerConectadoNotificacoesEDispositivo()
        {
            Abrir();
            var tela = AbrirMais("Configuração");
            Assert.Contains("texto \"Marcos Vinícius Almeida\"", tela.Texto);

            // The switch showing "ligada" is keep-connected; toggling it turns the stored flag
            // off.
            Fazer("alternar", "chave: ligada");
            Assert.False(ApplicationPropertiesProfessor.KeepConnected);

            // The second switch on the screen is notifications. Its new value is the opposite of
            // the stored one.
            var notificacoes = !ApplicationPropertiesProfessor.ReceberNotificacoesProfessor;
            Fazer("alternar", TelaHost.Capturar().Elementos.Where(e => e.Tipo == TipoElementoTelaHost.Chave).ElementAt(1).Numero);
            // The server's record for this device holds the new value.
            Assert.Equal(notificacoes, Ler(d => d.Professor.Dispositivos[CommonProperties.FirebaseToken].NotificacoesSGA));

            // The device details show the app's version.
            Assert.Contains("Versão do aplicativo: v. 2.3.04", Fazer("tocar", "botão \"Detalhes do dispositivo\"").Texto);
        }

        [Fact]
        public void FolhaDoProfessor_CarregadaSemFicarOcupada()
        {
            Abrir();
            var tela = AbrirMais("Folha do Professor");

            Assert.Equal("FolhaDoProfessorPage", NomePagina);
            Assert.Contains("web: https://www.university.example/", tela.Texto);
            // The page must be neither busy nor showing the loading marker.
            Assert.False(Pagina.IsBusy || tela.Texto.Contains("(carregando)"));
        }

        [Fact]
        public void ManualDoProfessor_AbreOPdf()
        {
            Abrir();
            AbrirMais("Manual do Professor");

            // The manual opens as a PDF address in the host's browser.
            Assert.EndsWith("/HELP/help_registro_frequencia.pdf", PlataformaHost.Servicos.EnderecosAbertos.Last().ToString());
        }

        [Fact]
        public void DiarioDeAcompanhamento_PdfDaTurmaBaixado()
        {
            // The file name carries the class code of the first class listed.
            var arquivo = Path.Combine(PlataformaHost.PastaDados, "Downloads", "DiarioDeAcompanhamento_310101.pdf");
            // The folder is created and any old file deleted, so the file existing afterwards
            // comes from this download.
            Directory.CreateDirectory(Path.GetDirectoryName(arquivo));
            File.Delete(arquivo);
            Abrir();
            AbrirMais("Diário de Acompanhamento");

            Fazer("linha", "Cálculo Diferencial e Integral I");
            // The download is asynchronous; the wait runs on the queue until the file exists.
            NaFila(() => Esperar(() => File.Exists(arquivo)));
            // A PDF file starts with the text "%PDF".
            Assert.StartsWith("%PDF", File.ReadAllText(arquivo));
        }

        [Fact]
        public void EspelhoDePonto_MesesLiberados_UmAbertoNoVisualizador()
        {
            Abrir();
            var meses = Linhas(AbrirMais("Espelho de ponto"));
            Assert.NotEmpty(meses);

            // The first released month opens in a web viewer pointed at the month's file.
            var tela = Fazer("linha", meses[0]);
            Assert.Equal("EspelhoDePontoPage", NomePagina);
            Assert.Contains("web: https://docs.google.com/viewer?url=", tela.Texto);
            Assert.Contains("/professor/EspelhoDePonto/", tela.Texto);
            Fazer("voltar");
        }

        [Fact]
        public void CarteirinhaVirtual_DoProfessor()
        {
            Abrir();

            AbrirMais("Carteirinha Virtual");

            // The card is rendered as HTML in the page's one WebView.
            var web = ((IElementController)Pagina).Descendants().OfType<WebView>().Single();
            // The teacher's name appears HTML-encoded, since the name has accented letters.
            Assert.Contains(System.Net.WebUtility.HtmlEncode("Marcos Vinícius Almeida"), ((HtmlWebViewSource)web.Source).Html);
        }

        [Fact]
        public void MaisOpcoes_CredenciaisSuporteQuestionariosELinks()
        {
            Abrir();
            // The credentials row shows the teacher's login as the user name.
            Assert.Contains(Linhas(AbrirMais("Credenciais de acesso")), l => l.StartsWith("SGA Professor") && l.EndsWith("Usuário: 840101"));
            Fazer("voltar");

            var tela = Fazer("linha", "linha \"Suporte técnico");
            // The support page's address carries the profile and user, and the page has finished
            // loading.
            Assert.Contains("perfil=Professor&usuario=840101", tela.Texto);
            Assert.DoesNotContain("(carregando)", tela.Texto);
            Fazer("voltar");

            Fazer("linha", "linha \"Questionários");
            Assert.Equal("CPAPage", NomePagina);
            // The questionnaires page is the CPA page, closed by its own button.
            Fazer("tocar", "botão \"Fechar\"");

            // "Fale conosco" opens its address in the host's browser.
            Fazer("linha", "linha \"Fale conosco");
            Assert.Equal("https://atendimento.zenderen.example/professor", PlataformaHost.Servicos.EnderecosAbertos.Last().ToString());
        }

        [Fact]
        public void Sair_DesconectaEVoltaAoInstitucional()
        {
            Abrir();
            AbrirMais("Sair e Desconectar");
            Assert.Equal("Deseja sair e desconectar?", AlertasHost.Atual?.Mensagem);
            Fazer("responder", resto: "Sim");
            // No login is kept any more, so the next `Abrir` goes through the login page.
            _logado = null;

            Assert.Equal("InstitucionalTabbedPage", Principal.GetType().Name);
            Assert.False(ApplicationPropertiesProfessor.KeepConnected);
            // A restart stays on the institutional app.
            Iniciar();
            Assert.Equal("InstitucionalTabbedPage", Principal.GetType().Name);
        }

        #region Ajuda

        /// <summary>
        /// The login string is parsed as the teacher's person code.
        /// </summary>
        private static ProfessorTurma Turma(string login, long seqTurma) => Ler(d => d.Professor.PorCodigoPessoa(long.Parse(login)).Turma(seqTurma));

        /// <summary>
        /// Lessons are looked up only in the first teacher's classes.
        /// </summary>
        private static ProfessorAula Aula(int seqAula) => Ler(d => d.Professor.PorCodigoPessoa(840101).TurmaDaAula(seqAula).Aula(seqAula));

        /// <summary>
        /// The absences the roll-call control on screen shows ("2 | Ausente"; "Presente" is 0).
        /// </summary>
        private static short Faltas() => short.TryParse(Elemento("toque").Descricao.Split('"')[1].Split(' ')[0], out var faltas) ? faltas : (short)0;

        /// <summary>
        /// How the lesson's row starts on the lessons page ("dd/MM - ").
        /// </summary>
        private static string Dia(int seqAula) => Ler(d => Aula(seqAula).DataAula).ToString("dd/MM") + " - ";

        /// <summary>
        /// Removes student 1234567's grade in the assessment, then adds one with attendance when
        /// `nota` is not null; a null leaves the student without a grade.
        /// </summary>
        private static void DefinirNota(int seqAvaliacao, decimal? nota) => Ler(d =>
        {
            var avaliacao = Turma(Marcos, 310101).Avaliacao(seqAvaliacao);
            avaliacao.Notas.RemoveAll(n => n.CodigoAluno == 1234567);
            avaliacao.Notas.AddRange(nota == null ? new ProfessorNota[0] : new[] { new ProfessorNota { CodigoAluno = 1234567, Nota = nota, Comparecimento = true, DataAlteracao = DateTime.Now } });
            return avaliacao;
        });

        /// <summary>
        /// The assessment's grades on the stand-in as they are now; the action puts them back.
        /// </summary>
        private static Action GuardarNotas(string login, long seqTurma, int seqAvaliacao)
        {
            // The grade objects are copied, so later edits to the server's objects do not change
            // the saved list.
            var avaliacao = Turma(login, seqTurma).Avaliacao(seqAvaliacao);
            var notas = Ler(d => avaliacao.Notas.Select(n => new ProfessorNota { CodigoAluno = n.CodigoAluno, Nota = n.Nota, Comparecimento = n.Comparecimento, DataAlteracao = n.DataAlteracao }).ToList());
            // The restore replaces the whole list with the copies.
            return () => Ler(d => avaliacao.Notas = notas);
        }

        /// <summary>
        /// The lesson's roll call on the stand-in as it is now; the action puts it back.
        /// </summary>
        private static Action GuardarAula(int seqAula)
        {
            // The absences dictionary is copied for the same reason; the restore assigns status,
            // flag and absences together.
            var aula = Aula(seqAula);
            var antes = Ler(d => (aula.Situacao, aula.Lancada, new Dictionary<long, short>(aula.Faltas)));
            return () => Ler(d => (aula.Situacao, aula.Lancada, aula.Faltas) = antes);
        }

        /// <summary>
        /// Starts the app (as the phone does) and waits until its first page is on screen.
        /// </summary>
        private static void Iniciar()
        {
            // Clears alerts left over, so the first alert after the start belongs to this start.
            AlertasHost.Limpar();
            NaFila(() =>
            {
                // Starts the app on the queue.
                AmbienteTeste.IniciarApp();
                return Task.CompletedTask;
            });
            // "mostrar" returns once the first page is on screen.
            Fazer("mostrar");
        }

        /// <summary>
        /// The teacher's tabs on the Notícias tab: a start with his kept login, or his login through the
        /// login page when these tests have not made it yet. Returns what opened over the tabs on the way.
        /// </summary>
        private static List<string> Abrir(string login = Marcos)
        {
            // Collapses what the previous test left open before restarting.
            Recolher();
            // Each start loads the news list as a first load.
            NoticiasListViewModel.IsFirstLoading = true;

            // Logs in through the login page when no login is kept for this teacher, or the stored
            // user name is not the login encrypted the app's way.
            if (_logado != login || ApplicationPropertiesProfessor.UserName != SMCPCLCryto.EncryptForURL(login))
            {
                AbrirLogin();
                Entrar(login, _senhas[login], manter: true);
                _logado = login;
            }
            else
            {
                // Otherwise it clears the properties and sets the keep-connected flag, so the
                // start enters with the kept login.
                ApplicationAlunoProperties.ClearAllProperties();
                ApplicationPropertiesProfessor.KeepConnected = true;
                Iniciar();
            }

            // Either way, the start ends once the tabs are idle on the news list.
            return Fechar();
        }

        /// <summary>
        /// As the user backs out before leaving the app: the modals close and each tab of the teacher's
        /// tabs goes back to its first page (his pages are singletons: one left pushed in a tab could not
        /// be pushed again in the tabs of the next start).
        /// </summary>
        private static void Recolher()
        {
            // Runs on the queue, without animation: all modals first, then each tab back to its
            // first page.
            NaFila(async () =>
            {
                // When there is no main page, the null count makes the comparison false and the
                // loop stops.
                while (Principal?.Navigation.ModalStack.Count > 0)
                {
                    await Principal.Navigation.PopModalAsync(false);
                }

                // A main page that is not the teacher's tabs gives an empty sequence, so nothing
                // is popped.
                foreach (var aba in (Principal as TabbedPage)?.Children.OfType<NavigationPage>() ?? Enumerable.Empty<NavigationPage>())
                {
                    await aba.PopToRootAsync(false);
                }
            });
            // Alerts the collapse may have raised are dropped.
            AlertasHost.Limpar();
        }

        /// <summary>
        /// Until the tabs are idle on Notícias: answers the questions ("Não" to notifications) and closes
        /// the questionnaire banner and the CPA page. Returns the alerts and pages it met.
        /// </summary>
        private static List<string> Fechar()
        {
            var vistas = new List<string>();

            // At most 40 rounds. It stops after the second "pronto", so the tabs must be seen idle
            // twice, 0.2 seconds apart.
            for (var volta = 0; volta < 40 && vistas.Count(v => v == "pronto") < 2; volta++)
            {
                var alerta = AlertasHost.Atual;

                if (alerta != null)
                {
                    vistas.Add(alerta.Mensagem);
                    // Answers "Não" when the alert offers it (the notifications question); any
                    // other alert is answered with "1".
                    Fazer("responder", resto: alerta.Botoes.Contains("Não") ? "Não" : "1");
                }
                else if (NomePagina == "CPAPage" || NomePagina == "BannerPage")
                {
                    vistas.Add(NomePagina);
                    // The CPA page and the questionnaire banner are closed with their "Fechar"
                    // button.
                    Fazer("tocar", "botão \"Fechar\"");
                }
                else
                {
                    // Counts as "pronto" only when the teacher's tabs show the news list and the
                    // screen is not busy.
                    vistas.Add(Principal.GetType().Name == "ProfessorTabbedPage" && NomePagina == "NoticiaListPage" && !TelaHost.Ocupada() ? "pronto" : NomePagina);
                    Fazer("esperar", resto: "0.2");
                }
            }

            // If 40 rounds did not settle the tabs, this fails.
            Assert.Equal("NoticiaListPage", NomePagina);
            return vistas;
        }

        /// <summary>
        /// No login kept: the institutional app, its Login tab, the teacher's login.
        /// </summary>
        private static void AbrirLogin()
        {
            // With no login kept, the start lands on the institutional app.
            ApplicationAlunoProperties.ClearAllProperties();
            ApplicationPropertiesProfessor.KeepConnected = false;
            Iniciar();
            Fazer("aba", "aba \"Login\"");
            // The logo on the Login tab opens the teacher login.
            Fazer("tocar", "img_logo_sga.png");
            Assert.Equal("LoginPage", NomePagina);
        }

        private static void Entrar(string usuario, string senha, bool manter)
        {
            Fazer("digitar", "entrada \"Usuário\"", usuario);
            Fazer("digitar", "entrada \"Senha\"", senha);

            // The switch is toggled only when its state differs from `manter`.
            if (((Switch)Elemento("chave").Alvo).IsToggled != manter)
            {
                Fazer("alternar", "chave");
            }

            Fazer("tocar", "botão \"Conectar\"");
        }

        private static TelaHost AbrirAulas(string turma)
        {
            Fazer("aba", "aba \"Frequência\"");

            // Declines the update question when the tab asks it, so the saved lessons are not
            // updated.
            if (AlertasHost.Atual?.Mensagem == "Deseja atualizar suas aulas?")
            {
                Fazer("responder", resto: "Não");
            }

            var tela = Fazer("linha", "linha \"" + turma);
            Assert.Equal("AulasTurmaListPage", NomePagina);
            return tela;
        }

        /// <summary>
        /// The Notas tab, pulled to refresh (its list is the singleton's, maybe of another teacher).
        /// </summary>
        private static TelaHost AbrirNotas()
        {
            Fazer("aba", "aba \"Notas\"");
            return Fazer("atualizar", "lista (puxar para atualizar)");
        }

        /// <summary>
        /// A class of the Notas tab, on its assessments.
        /// </summary>
        private static TelaHost AbrirTurma(string nome)
        {
            var tela = Fazer("linha", "linha \"" + nome);
            Assert.Equal("AvaliacaoListPage", NomePagina);
            // When the page has segments, the first one is chosen, so the assessments show
            // whatever segment was left open.
            return tela.Elementos.Any(e => e.Tipo == TipoElementoTelaHost.Segmentos) ? Fazer("escolher", "segmentos", "1") : tela;
        }

        private static TelaHost AbrirMais(string item)
        {
            // Every Mais item is reached from the Mais tab's list by its row text.
            Fazer("aba", "aba \"Mais\"");
            return Fazer("linha", "linha \"" + item);
        }

        #endregion
    }
}
