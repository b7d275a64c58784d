extern alias servidor;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Calendars;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.ValsaZo.Aluno.Application;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.IoC;
using SELLEZO.ValsaZo.Aluno.Application.Page;
using SELLEZO.ValsaZo.Aluno.Application.Page.Graduacao.CPA;
using SELLEZO.ValsaZo.Aluno.Application.Page.Graduacao.Notas;
using SELLEZO.ValsaZo.Aluno.Application.Page.Graduacao.RetificacaoFalta;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.ValsaZo.Aluno.Application.Factory;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Application;
using SELLEZO.ValsaZo.Host;
using Xamarin.Forms;
using Xunit;
using AlunoCadastro = servidor::Server.Modelos.Aluno.AlunoCadastro;
using DispositivoAluno = servidor::Server.Modelos.Aluno.DispositivoAluno;
using FaltaAluno = servidor::Server.Modelos.Aluno.FaltaAluno;
using NoticiaAluno = servidor::Server.Modelos.Aluno.NoticiaAluno;
using NotificacaoAluno = servidor::Server.Modelos.Aluno.NotificacaoAluno;
using static SELLEZO.ValsaZo.Tests.AjudaTeste;
using static SELLEZO.ValsaZo.Tests.TelaTeste;

namespace SELLEZO.ValsaZo.Tests
{
    /// <summary>
    /// The student app's first half (jobs A1-A10 and A23 of JOBS.md) through its pages, with the
    /// host's finger and screen: each step is a host command on the element the screen shows, as a user
    /// types it at ./start.sh. Seed student: Mariana (graduação, 1234567).
    /// </summary>
    [Collection(ColecaoApp.Nome)]
    public class AlunoPaginasTeste : IDisposable
    {
        private const string Matricula = "1234567";
        private const string Senha = "aluno@2025";

        /// <summary>
        /// Looked up again on each access, so it always reflects the current seed object; tests
        /// touch it inside Ler, so the read runs under the data lock.
        /// </summary>
        private static AlunoCadastro Mariana => Dados.Aluno.AlunoPorLogin(Matricula);

        /// <summary>
        /// xUnit builds one instance per test and disposes it afterwards, so the stored login never
        /// carries over into the next test's start.
        /// </summary>
        public void Dispose()
        {
            ApplicationAlunoProperties.ClearAllProperties();
        }

        [Fact]
        public void Login_GraduacaoMantendoConectado_EntraNasAbasEAProximaAberturaJaEntra()
        {
            AbrirLogin();
            Entrar("Graduação", Matricula, Senha, manter: true);

            Assert.IsType<AlunoTabbedPage>(Principal);
            Assert.Equal("Mariana Costa Ribeiro", ApplicationAlunoProperties.NomeAluno);
            Assert.Equal("810101", ApplicationAlunoProperties.CodigoPessoa);

            // A second start with no login page in between: the kept credentials alone take the
            // app straight back to the student tabs.
            Iniciar();
            Assert.IsType<AlunoTabbedPage>(Principal);
        }

        [Fact]
        public void Login_CamposVaziosESenhaErradaRecusados_LatoEStrictoEntramNasSuasAbas()
        {
            AbrirLogin();
            Fazer("escolher", "seletor \"Selecione a origem\"", Opcao("Graduação"));
            Fazer("digitar", "entrada \"Matrícula\"", Matricula);
            // With only the matrícula filled, Entrar stays disabled; it is still disabled when the
            // password is filled and the matrícula is cleared, so both fields are needed.
            Assert.False(TelaHost.Habilitado(Elemento("botão \"Entrar\"").Alvo));
            Fazer("digitar", "entrada \"Senha\"", "senha-errada");
            Fazer("digitar", "entrada \"Matrícula\"", string.Empty);
            Assert.False(TelaHost.Habilitado(Elemento("botão \"Entrar\"").Alvo));

            Fazer("digitar", "entrada \"Matrícula\"", Matricula);
            Fazer("tocar", "botão \"Entrar\"");
            // A wrong password gives the error alert. Answering its first button leaves the login
            // page on screen with no user name stored.
            Assert.Equal("Erro de login", AlertasHost.Atual?.Mensagem);
            Fazer("responder", resto: "1");
            Assert.IsType<LoginAlunoPage>(Pagina);
            Assert.Equal(string.Empty, ApplicationAlunoProperties.UserNameAluno);

            AbrirLogin();
            Entrar("IEC - Pós-graduação lato sensu", "2203302", "especial2025", manter: false);
            Assert.IsType<AlunoLatoSensuTabbedPage>(Principal);
            Assert.Equal("Rafael Gomes Pereira", ApplicationAlunoProperties.NomeAluno);

            // Each origin lands in its own tabbed page, so the same login page is checked three
            // times with different origins.
            AbrirLogin();
            // No teacher's token still valid on the phone: the student's SAS sign-in would reuse it.
            ApplicationPropertiesProfessor.Token = string.Empty;
            Entrar("Pós-graduação stricto sensu", "carla.mendes@aluno.zenderen.example", "mestrado@2025", manter: false);
            Assert.IsType<AlunoStrictoSensuTabbedPage>(Principal);
            Assert.Equal("830301", ApplicationAlunoProperties.CodigoPessoa);
        }

        [Fact]
        public void Inicio_AtualizarTrazAsNovas_OitoPorVez_MaisNoticiasEAbrirUma()
        {
            // Six news items dated from yesterday back to six days ago, so "Aviso do curso 1" is
            // the newest of them; the 9000 range keeps their Seq apart from the seed's.
            var novas = Enumerable.Range(1, 6).Select(i => new NoticiaAluno { Seq = 9000 + i, Titulo = "Aviso do curso " + i, Data = DateTime.Today.AddDays(-i), DescricaoResumida = "Resumo " + i, Conteudo = "Conteúdo do aviso " + i, Url = string.Empty, Origens = new List<int> { 1 } }).ToList();
            Abrir();

            try
            {
                // The count before the news is added is the baseline for the "Mais notícias" check
                // below.
                var antes = Linhas(Fazer("atualizar", "lista (puxar para atualizar)"));
                Ler(d => { d.Aluno.Noticias.AddRange(novas); return true; });

                var tela = Fazer("atualizar", "lista (puxar para atualizar)");
                // Only the second column (the title) is compared. The five newest lines are
                // expected to be the first five added items, in date order.
                Assert.Equal(novas.Select(n => n.Titulo).Take(5), Linhas(tela).Take(5).Select(l => l.Split(" | ")[1]));
                // A load shows at most eight lines even though more are now available.
                Assert.Equal(8, Linhas(tela).Count);

                tela = Fazer("tocar", "botão \"Mais notícias\"");
                // For example, with 4 seed lines before, a refresh after adding shows 8, and "Mais
                // notícias" brings the total to 4 + 6 = 10.
                Assert.Equal(antes.Count + novas.Count, Linhas(tela).Count);

                tela = Fazer("linha", "Aviso do curso 3");
                Assert.IsType<DetalheNoticiaPage>(Pagina);
                Assert.Contains("Conteúdo do aviso 3", tela.Texto);
            }
            finally
            {
                // Removes the very objects added (Contains compares them by reference), so the
                // seed list is as it was for the next test.
                Ler(d => d.Aluno.Noticias.RemoveAll(novas.Contains));
            }
        }

        [Fact]
        public void Notificacoes_ListaDaSecretariaEODetalheDeUma()
        {
            Abrir();
            // The expected order is newest first, as the list page shows it.
            var notificacoes = Ler(d => Mariana.Notificacoes.OrderByDescending(n => n.Data).ToList());

            var tela = Fazer("tocar", "barra \"Notificacões\"");
            Assert.Equal(notificacoes.Select(n => n.Descricao), Linhas(tela).Select(l => l.Split(" | ")[1]));

            // The second notification is opened so the check is not satisfied merely by the first
            // row.
            tela = Fazer("linha", notificacoes[1].Descricao);
            Assert.Contains("Rementente : " + notificacoes[1].Responsavel, tela.Texto);

            // Puxar a lista a carrega de novo, com a que chegou depois, e termina.
            var nova = new NotificacaoAluno { Data = DateTime.Now, Responsavel = "Secretaria", Descricao = "Segunda chamada da prova marcada." };
            try
            {
                Fazer("voltar");
                // Added after the list has already been loaded, so only the pull-to-refresh below
                // can bring it onto the screen.
                Ler(d => { Mariana.Notificacoes.Add(nova); return true; });
                tela = Fazer("atualizar", "lista (puxar para atualizar)");
                // Being the newest, the added notification must come first, and the busy marker
                // must be gone once the refresh ends.
                Assert.Equal(nova.Descricao, Linhas(tela)[0].Split(" | ")[1]);
                Assert.DoesNotContain("(atualizando)", tela.Texto);
            }
            finally
            {
                Ler(d => Mariana.Notificacoes.Remove(nova));
            }
        }

        [Fact]
        public void Push_AoEntrarSimRegistraOAparelhoNoServidor_NaoODeixaSemNotificacoes()
        {
            foreach (var resposta in new[] { "Sim", "Não" })
            {
                // Dropping the host's device entry makes each round register from scratch, so the
                // round with "Não" cannot inherit the first round's flag.
                Ler(d => d.Aluno.Dispositivos.Remove(MensageriaHost.TokenDispositivo));
                // With an answer given, Abrir stores ReceberNotificacoesAluno as false, so the app
                // asks the question and the answer is given to it.
                Abrir(resposta);

                // Either answer registers the device under the student's login; only the
                // notification flag differs.
                Assert.Equal(Matricula, Dispositivo()?.Login);
                Assert.Equal(resposta == "Sim", Dispositivo().NotificacoesSGA);
                Assert.Equal(resposta == "Sim", ApplicationAlunoProperties.ReceberNotificacoesAluno);
            }
        }

        [Fact]
        public void NotaEFrequencia_DisciplinasEAsNotasEFaltasDeUma()
        {
            Abrir();
            var disciplinas = Ler(d => Mariana.Disciplinas.ToList());

            var tela = Fazer("aba", "aba \"Nota e Frequência\"");
            // Rows are expected sorted by the displayed class code and written as name and code.
            Assert.Equal(disciplinas.OrderBy(d => d.CodTurmaExibicao).Select(d => d.NomeDisciplina + " | " + d.CodTurmaExibicao), Linhas(tela));

            var aed = disciplinas[0];
            tela = Fazer("linha", aed.NomeDisciplina);
            // As 2 faltas de 20/10, com a retificação deferida, saem do total (6) e do percentual.
            Assert.True(tela.Texto.Contains("Faltas: 4") && tela.Texto.Contains("Percentual de faltas: 5,6%"), tela.Texto);
            Assert.Contains("Total de aulas: " + aed.TotalAulas, tela.Texto);
            // Nota and valor are formatted in pt-BR, so decimals use a comma; the trim drops the
            // padding left when the nota is empty.
            Assert.Equal(aed.Atividades.Select(a => a.Nome + " | " + string.Format(PtBr, "Nota: {0}", a.Nota).Trim() + " | " + string.Format(PtBr, "Valor: {0}", a.Valor)), Linhas(tela));
        }

        [Fact]
        public void NotaEFrequencia_AtividadeAbaixoDaAprovacaoEmDestaque()
        {
            // Half of the value is below the 60% that approves.
            Assert.Equal(Color.FromHex("#ed4902"), new Atividade { Nota = 5, Valor = 10 }.Create().StatusNotaCor);
            // Six of ten is exactly 60%, which counts as approved, so the threshold is inclusive.
            Assert.Equal(Color.FromHex("#38baa2"), new Atividade { Nota = 6, Valor = 10 }.Create().StatusNotaCor);
        }

        [Fact]
        public void RetificacaoDeFalta_JustificativaEnviadaFicaAguardandoParecer()
        {
            var falta = Falta(9100101);
            // The original request and deadline are saved as a tuple and put back in the finally
            // block.
            var original = (falta.Retificacao, falta.LimiteSolicitacao);

            try
            {
                // With no request on record and a deadline thirty days away, the absence is open
                // for a new request.
                Ler(d => { falta.Retificacao = null; falta.LimiteSolicitacao = DateTime.Today.AddDays(30); return true; });
                AbrirFaltas();

                Fazer("linha", "15/09/2026");
                Assert.IsType<RetificacaoDeFaltaPage>(Pagina);
                Fazer("digitar", "editor", "Atestado médico entregue na secretaria.");
                Fazer("tocar", "botão \"Enviar\"");
                Assert.Equal("Retificação enviada com sucesso.", AlertasHost.Atual?.Mensagem);

                // Answering OK on the success alert goes back to the list, which now shows the
                // request waiting.
                var tela = Fazer("responder", resto: "OK");
                Assert.IsType<ListaDeFaltasRetificacaoPage>(Pagina);
                Assert.Contains("15/09/2026 | 19:00 | 20:40 | Faltas: 2 | Aguardando parecer", tela.Texto);
                Assert.Equal("Atestado médico entregue na secretaria.", Ler(d => falta.Retificacao?.Justificativa));
            }
            finally
            {
                Ler(d => (falta.Retificacao, falta.LimiteSolicitacao) = original);
            }
        }

        [Fact]
        public void RetificacaoDeFalta_PrazoVencidoSoAvisa_PedidoFeitoSoSeLe_SemJustificativaNadaSeEnvia()
        {
            var vencida = Falta(9100101);
            var aberta = Falta(9100103);
            var originais = new[] { (vencida.Retificacao, vencida.LimiteSolicitacao), (aberta.Retificacao, aberta.LimiteSolicitacao) };

            try
            {
                // One absence's deadline ended yesterday and the other's is thirty days away; both
                // have no request on record, so only the date decides what each row does.
                Ler(d => { vencida.Retificacao = null; vencida.LimiteSolicitacao = DateTime.Today.AddDays(-1); aberta.Retificacao = null; aberta.LimiteSolicitacao = DateTime.Today.AddDays(30); return true; });
                AbrirFaltas();

                Fazer("linha", "15/09/2026");
                // The message carries the deadline in dd/MM/yyyy; here that is yesterday.
                Assert.Equal("O prazo para pedir a retificação desta falta terminou em " + DateTime.Today.AddDays(-1).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + ".", AlertasHost.Atual?.Mensagem);
                Fazer("responder", resto: "OK");
                Assert.IsType<ListaDeFaltasRetificacaoPage>(Pagina);

                // The 20/10 absence already has a request, so its page only shows it: the editor
                // is disabled and there is no Enviar button.
                var tela = Fazer("linha", "20/10/2026");
                Assert.False(TelaHost.Habilitado(Elemento("editor").Alvo));
                Assert.Contains("Consulta médica no horário da aula", tela.Texto);
                Assert.DoesNotContain("botão \"Enviar\"", tela.Texto);
                Fazer("tocar", "botão \"Fechar\"");

                Fazer("linha", "24/11/2026");
                Fazer("tocar", "botão \"Enviar\"");
                Assert.Null(AlertasHost.Atual);
                Assert.IsType<RetificacaoDeFaltaPage>(Pagina);
                Assert.Null(Ler(d => aberta.Retificacao));
            }
            finally
            {
                Ler(d => { (vencida.Retificacao, vencida.LimiteSolicitacao) = originais[0]; (aberta.Retificacao, aberta.LimiteSolicitacao) = originais[1]; return true; });
            }
        }

        [Fact]
        public void Horarios_FiltroOfereceCincoSemanasDeDomingoASabado_AEscolhidaMostraAsAulasDela()
        {
            Abrir();
            Fazer("aba", "aba \"Horários\"");
            var hoje = DateTime.Now;
            // The next four Sundays after this week. For example, on a Wednesday (DayOfWeek 3) the
            // first is today + 4 days; on a Sunday, 7 − 0 gives the following Sunday, not today.
            var semanas = Enumerable.Range(1, 4).Select(i => hoje.Date.AddDays(7 - (int)hoje.DayOfWeek + 7 * (i - 1))).ToList();

            Fazer("tocar", "barra \"imagem IconFiltro.png\"");
            // The filter offers "Atual", then the four weeks as Sunday-to-Saturday ranges, then
            // "Cancelar".
            Assert.Equal(new[] { "Atual" }.Concat(semanas.Select(s => "De " + s.ToString("dd/MM", PtBr) + " à " + s.AddDays(6).ToString("dd/MM", PtBr))).Concat(new[] { "Cancelar" }), AlertasHost.Atual.Botoes);

            // Buttons are answered by their 1-based position, so "2" is the first week after
            // "Atual", semanas[0].
            var tela = Fazer("responder", resto: "2");
            // Só os dias do período letivo têm aulas; numa semana fora dele a página avisa que não há horários.
            var aulas = Ler(d => Mariana.Disciplinas.SelectMany(c => c.Horarios.Select(h => (Dia: semanas[0].AddDays((int)h.DiaSemana), Texto: c.NomeDisciplina + " | " + h.HoraInicio + " | " + h.HoraFim + " | " + h.LocalAula)))
                .Where(a => a.Dia >= d.Aluno.InicioPeriodoLetivo && a.Dia <= d.Aluno.FimPeriodoLetivo).ToList());
            Assert.Contains("texto \"De " + semanas[0].ToString("dd/MM", PtBr), tela.Texto);
            Assert.Equal(aulas.Count == 0, tela.Texto.Contains("Não há horários para o período."));
            // Rows are sorted by day and then by start time; the last column is cut off before
            // comparing, so only the first four columns count.
            Assert.Equal(aulas.OrderBy(a => a.Dia).ThenBy(a => a.Texto.Split(" | ")[1]).Select(a => a.Texto + " | "), Linhas(tela).Select(l => l.Substring(0, l.LastIndexOf(" | ") + 3)));
            Assert.All(aulas, a => Assert.Contains(" - " + a.Dia.Day + " de ", tela.Texto));

            // A week chosen while another week loads is left aside: the load keeps its busy state and its week.
            var horario = (HorarioListViewModel)Pagina.BindingContext;
            var mostrada = horario.SelectedWeek;
            var escolhida = "De " + semanas[1].ToString("dd/MM", PtBr) + " à " + semanas[1].AddDays(6).ToString("dd/MM", PtBr);
            // The next steps rely on the data lock being held here to keep the first chosen week's
            // load from finishing while the second choice is made; the finally block releases it
            // whatever happens.
            Monitor.Enter(Dados.Trava);

            try
            {
                NaFila(async () =>
                {
                    // Button 2 is the week already shown and button 3 the next one. Each answer
                    // waits for the filter dialog to appear, and the short pause lets the choice
                    // take effect before the next one.
                    foreach (var botao in new[] { 2, 3 })
                    {
                        // The returned task is discarded: the dialog it opens is what the loop
                        // waits on and answers.
                        _ = horario.ShowFiltroPeriodos();
                        await Esperar(() => AlertasHost.Atual != null);
                        AlertasHost.Atual.Responder(botao);
                        await Task.Delay(200);
                    }
                });

                // While the lock is still held, the view model stays busy and still reports the
                // week that was shown.
                Assert.True(horario.IsBusy);
                Assert.Equal(mostrada, horario.SelectedWeek);
            }
            finally
            {
                Monitor.Exit(Dados.Trava);
            }

            // Once the lock is released, the load finishes and the week chosen last is the one
            // selected.
            NaFila(() => Esperar(() => !horario.IsBusy));
            Assert.Equal(escolhida, horario.SelectedWeek);
        }

        [Fact]
        public void Calendario_EventosDoSemestrePorMes_SincronizarDuasVezesDeixaUmCalendarioComEles()
        {
            Abrir();
            Fazer("aba", "aba \"Calendário\"");
            var tela = Fazer("atualizar", "lista (puxar para atualizar)");
            // Events of the current semester: same year, and the same half of it (January to June,
            // or July to December). In March, for example, only the year's January to June events
            // count.
            var eventos = Ler(d => Mariana.Calendario.Where(e => e.Data.Year == DateTime.Now.Year && e.Data.Month > 6 == DateTime.Now.Month > 6).OrderBy(e => e.Data).ToList());
            // Month names in pt-BR with the first letter upper-cased, as the group headers show
            // them.
            var meses = eventos.Select(e => e.Data.ToString("MMMM", PtBr)).Distinct().Select(m => "grupo \"" + char.ToUpper(m[0]) + m.Substring(1) + "\"");

            Assert.Equal(meses, tela.Texto.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("grupo ")));
            // Each row is expected to start with the event's day of the month.
            Assert.Equal(eventos.Select(e => e.Data.Day + " | "), Linhas(tela).Select(l => l.Substring(0, l.IndexOf(" | ") + 3)));

            // Syncing twice checks that a second sync neither adds a calendar nor repeats events.
            for (var vez = 0; vez < 2; vez++)
            {
                Fazer("tocar", "barra \"imagem sincronizarcalendario.png\"");
                Fazer("responder", resto: "Sim");
                Assert.Equal("Calendário sincronizado!", AlertasHost.Atual?.Mensagem);
                Fazer("responder", resto: "OK");
            }

            // Exactly one calendar with that name exists after two syncs.
            var calendario = Assert.Single(Executar(() => CrossCalendars.Current.GetCalendarsAsync()), c => c.Name == "ZENDEREN Calendário");
            var noAparelho = Executar(() => CrossCalendars.Current.GetEventsAsync(calendario, DateTime.MinValue, DateTime.MaxValue));
            // The device events match the semester's events in order, each starting at 07:00 on
            // its date.
            Assert.Equal(eventos.Select(e => (e.Titulo, e.NomeDisciplina, e.Data.AddHours(7))), noAparelho.Select(e => (e.Name, e.Description, e.Start)));
            // Each event has a single reminder, sixteen hours before its start.
            Assert.All(noAparelho, e => Assert.Equal(TimeSpan.FromHours(16), Assert.Single(e.Reminders).TimeBefore));
        }

        [Fact]
        public void Material_DisciplinaMostraSeuNivelDeCima_ArquivoBaixadoAbertoEApagado_PastaAbreOSeuComOCaminho()
        {
            Abrir();
            var aed = Ler(d => Mariana.Disciplinas[0]);
            Fazer("aba", "aba \"Mais\"");
            Fazer("linha", "Material didático");

            var tela = Fazer("linha", aed.NomeDisciplina);
            // The first level holds only the materials with no CodSuperior.
            Assert.Equal(aed.Materiais.Where(m => m.CodSuperior == null).Select(m => m.Titulo), Linhas(tela));

            var arquivo = Path.Combine(PlataformaHost.PastaDados, "viewdirectory", "Cronograma AED II 2026-2.txt");
            // Deleting the file first means the download below is what creates it.
            File.Delete(arquivo);
            Fazer("tocar", "IconDownload");
            // The file downloaded is expected to be the discipline's last material, written with
            // its Conteudo.
            Assert.Equal(Ler(d => aed.Materiais.Last().Conteudo), File.ReadAllText(arquivo));
            Fazer("tocar", "IconView");
            Assert.Equal(arquivo, PlataformaHost.Servicos.EnderecosAbertos.Last().LocalPath);
            // After the trash icon, the row offers the download again and the file is gone.
            Assert.Contains("IconDownload", Fazer("tocar", "IconTrash").Texto);
            Assert.False(File.Exists(arquivo));

            // The first material with Tipo 0 is opened as a folder here.
            var pasta = aed.Materiais.First(m => m.Tipo == 0);
            tela = Fazer("linha", pasta.Titulo);
            // The header shows the path from the discipline down to the folder, and the rows are
            // the folder's direct children.
            Assert.Contains("texto \"" + aed.NomeDisciplina + " >> " + pasta.Titulo + "\"", tela.Texto);
            Assert.Equal(aed.Materiais.Where(m => m.CodSuperior == pasta.CodMaterial).Select(m => m.Titulo), Linhas(tela));
        }

        [Fact]
        public void PlanoDeEnsino_DisciplinaAbreOPlanoNoNavegador()
        {
            Abrir();
            var bd = Ler(d => Mariana.Disciplinas[1]);
            Fazer("aba", "aba \"Mais\"");
            Fazer("linha", "Plano de Ensino");

            // Counting before the tap isolates the address this tap opens from those opened by
            // earlier tests.
            var antes = PlataformaHost.Servicos.EnderecosAbertos.Count;
            Fazer("linha", bd.NomeDisciplina);

            // Exactly one address is opened, and it ends with the discipline's plan Seq.
            Assert.EndsWith("/aluno/PlanoEnsino/" + bd.SeqPlano, PlataformaHost.Servicos.EnderecosAbertos.Skip(antes).Single().OriginalString);

            // Sem plano (Estatística) não abre nada: avisa que o plano não está disponível.
            Fazer("linha", Ler(d => Mariana.Disciplinas.Single(c => c.Plano == null).NomeDisciplina));
            Assert.Equal("O plano de ensino desta disciplina não está disponível.", AlertasHost.Atual?.Mensagem);
            // A discipline without a plan adds no address; the count stays at one more than
            // before.
            Assert.Equal(antes + 1, PlataformaHost.Servicos.EnderecosAbertos.Count);
        }

        [Fact]
        public void Sair_DesconectarDesregistraEApagaOLogin_InstitucionalETrocarPerfilOGuardam()
        {
            Abrir();
            // Abrir without an answer keeps notifications on, so the device is registered with
            // them enabled.
            Assert.True(Dispositivo()?.NotificacoesSGA);
            Fazer("aba", "aba \"Mais\"");
            Fazer("linha", "Sair e Desconectar");
            Fazer("responder", resto: "Sim");

            Assert.IsType<Institucional.Application.Page.InstitucionalTabbedPage>(Principal);
            Assert.False(Dispositivo().NotificacoesSGA);
            Assert.False(ApplicationAlunoProperties.KeepConnectedAluno);
            // Signing out turns the device's notifications off and drops the kept login and the
            // password.
            Assert.Equal(string.Empty, ApplicationAlunoProperties.PasswordAluno);

            Abrir();
            Fazer("tocar", "barra \"imagem IconInsti\"");
            Assert.IsType<Institucional.Application.Page.InstitucionalTabbedPage>(Principal);
            // Going to the institutional app from the bar keeps the login kept.
            Assert.True(ApplicationAlunoProperties.KeepConnectedAluno);

            Abrir();
            Fazer("aba", "aba \"Mais\"");
            Fazer("tocar", "botão \"Trocar perfil\"");
            Assert.IsType<SelecionarLoginPage>(Principal);
            // Switching profile also keeps it.
            Assert.True(ApplicationAlunoProperties.KeepConnectedAluno);
        }

        #region Ajuda

        /// <summary>
        /// Used to format expected texts as the app shows them: comma decimals and Portuguese month
        /// names.
        /// </summary>
        private static readonly CultureInfo PtBr = CultureInfo.GetCultureInfo("pt-BR");

        private static DispositivoAluno Dispositivo() => Ler(d => d.Aluno.Dispositivos.TryGetValue(MensageriaHost.TokenDispositivo, out var dispositivo) ? dispositivo : null);

        /// <summary>
        /// Single throws if the seq is missing or repeated across the disciplines' absences.
        /// </summary>
        private static FaltaAluno Falta(long seqAula) => Ler(d => Mariana.Disciplinas.SelectMany(c => c.Faltas).Single(f => f.SeqAula == seqAula));

        /// <summary>
        /// Starts the app (as the phone does) and waits until its first page is on screen. The program
        /// before ends first: its open dialogs close (as the back key), its pages leave the screen, and
        /// the pages pushed and opened over it go (the container and its singletons live as long as the
        /// process).
        /// </summary>
        private static void Iniciar(Action antes = null)
        {
            // Up to five rounds: each closes the pending dialogs newest first, as the back key
            // would, and then lets the screen settle; it stops early once no dialog remains.
            for (var volta = 0; volta < 5 && AlertasHost.Atual != null; volta++)
            {
                NaFila(() =>
                {
                    foreach (var alerta in AlertasHost.Pendentes.Reverse())
                    {
                        alerta.Fechar();
                    }

                    return Task.CompletedTask;
                });
                Fazer("mostrar");
            }

            NaFila(async () =>
            {
                foreach (var pagina in PaginasVisiveisHost.Visiveis.Reverse())
                {
                    // In reverse order, so the pages are told they disappear from the top down.
                    pagina.SendDisappearing();
                }

                if (Principal != null)
                {
                    // Every NavigationPage under the main page and its modal pages is collected
                    // first (ToList), because popping changes the tree being walked; each is
                    // popped to its root without animation.
                    foreach (var navegacao in Principal.Navigation.ModalStack.Prepend(Principal).SelectMany(p => ((IElementController)p).Descendants().Prepend(p)).OfType<NavigationPage>().ToList())
                    {
                        await navegacao.PopToRootAsync(false);
                    }

                    // Then the modal pages are removed one by one, as many as were stacked.
                    for (var modais = Principal.Navigation.ModalStack.Count; modais > 0; modais--)
                    {
                        await Principal.Navigation.PopModalAsync(false);
                    }
                }

                // The singleton pages these jobs open may still be pushed or opened in an app started
                // before (by any test): they go with it.
                foreach (var pagina in new[] { typeof(IBannerPage), typeof(INotasFrequenciaPage), typeof(Aluno.Application.Interface.IListaDeFaltasRetificacaoPage), typeof(IRetificacaoDeFaltaPage), typeof(IDetalheNoticiaPage), typeof(INotificacaoListPage), typeof(IDetalheDaNotificacaoPage) }.Select(t => (Page)AlunoApplicationModule.Container.Create(t)))
                {
                    // A singleton page still pushed in a previous app is popped off its navigation
                    // first.
                    if (pagina.Parent is NavigationPage navegacao)
                    {
                        await navegacao.PopToRootAsync(false);
                    }

                    // Its Parent is cleared so that the new start does not find it still attached
                    // to the old app's page tree.
                    pagina.Parent = null;
                }

                // The caller's reset runs after the teardown and before the new start, so it sees
                // the state the start will use.
                antes?.Invoke();
                AmbienteTeste.IniciarApp();
            });
            // Lets the screen settle so the first page is shown before the caller acts on it.
            Fazer("mostrar");
        }

        /// <summary>
        /// A start with Mariana's login kept (as "Manter conectado" leaves it), as a fresh process runs it
        /// (Início's first load): answers the notification question and closes the questionnaire banner and
        /// the CPA page that open over Início.
        /// </summary>
        private static void Abrir(string respostaNotificacao = null)
        {
            ApplicationAlunoProperties.KeepConnectedAluno = true;
            ApplicationAlunoProperties.UserNameAluno = Matricula;
            ApplicationAlunoProperties.PasswordAluno = Senha;
            ApplicationAlunoProperties.Origem = "1";
            ApplicationAlunoProperties.CodigoPessoa = "810101";
            // True when no answer is given, so the app does not ask about notifications; false
            // makes it ask, and the loop below answers.
            ApplicationAlunoProperties.ReceberNotificacoesAluno = respostaNotificacao == null;

            // A fresh process: Início's view model (a singleton here) starts with its first load to do
            // and not busy (a dialog another test dropped can leave it waiting, busy, for good).
            Iniciar(() =>
            {
                InicioViewModel.IsFirstLoading = true;
                ((InicioViewModel)AlunoApplicationModule.Container.Create(typeof(IInicioViewModel))).IsPullToRefreshBusy = false;
            });

            // Up to ten rounds while the first load is pending or a dialog, the banner or the CPA
            // page is up. A dialog is answered with the given answer, and the banner or CPA page
            // is closed; otherwise the screen is left to settle so the load can go on.
            for (var volta = 0; volta < 10 && (InicioViewModel.IsFirstLoading || AlertasHost.Atual != null || Pagina is BannerPage || Pagina is CPAPage); volta++)
            {
                if (AlertasHost.Atual != null)
                {
                    Fazer("responder", resto: respostaNotificacao);
                }
                else
                {
                    Fazer(Pagina is BannerPage || Pagina is CPAPage ? "tocar" : "mostrar", Pagina is BannerPage || Pagina is CPAPage ? "botão \"Fechar\"" : null);
                }
            }

            Assert.IsType<InicioPage>(Pagina);
        }

        /// <summary>
        /// No login kept: the institutional app, its Login tab, the student's login.
        /// </summary>
        private static void AbrirLogin()
        {
            // With no stored login the app starts in the institutional tabs, where the student
            // login is reached.
            ApplicationAlunoProperties.ClearAllProperties();
            Iniciar();
            Fazer("aba", "aba \"Login\"");
            Fazer("tocar", "img_logo_sga_aluno");
            Assert.IsType<LoginAlunoPage>(Pagina);
        }

        private static void Entrar(string origem, string usuario, string senha, bool manter)
        {
            Fazer("escolher", "seletor \"Selecione a origem\"", Opcao(origem));
            Fazer("digitar", "entrada \"Matrícula\"", usuario);
            Fazer("digitar", "entrada \"Senha\"", senha);

            // The switch is toggled only when its state differs from the one wanted, so its
            // starting state does not matter.
            if (((Switch)Elemento("chave").Alvo).IsToggled != manter)
            {
                Fazer("alternar", "chave");
            }

            Fazer("tocar", "botão \"Entrar\"");
            // The choice of keeping the login is what the app stored.
            Assert.Equal(manter, ApplicationAlunoProperties.KeepConnectedAluno);
        }

        /// <summary>
        /// The origin's 1-based position in the picker, as the "escolher" answer; for example, the
        /// third item gives "3", and an origin not listed gives "0".
        /// </summary>
        private static string Opcao(string origem) => (((Picker)Elemento("seletor \"Selecione a origem\"").Alvo).Items.IndexOf(origem) + 1).ToString();

        private static void AbrirFaltas()
        {
            // The absences list is reached through the first discipline's detail page.
            Abrir();
            Fazer("aba", "aba \"Nota e Frequência\"");
            Fazer("linha", "Algoritmos e Estruturas de Dados II");
            Fazer("tocar", "botão \"Retificação de Faltas\"");
            Assert.IsType<ListaDeFaltasRetificacaoPage>(Pagina);
        }

        #endregion
    }
}
