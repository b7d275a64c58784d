/*
 * Tests how the app starts and how users get in. Iniciar starts the App through AmbienteTeste, and
 * Usuario turns a piece of on-screen text into a numbered command for a ComandosHost, so every
 * login goes through the login pages. Dispose clears kept logins and alerts; the constructor calls
 * it, and tests call it again between users. Push hands data to MensageriaHost with
 * NotificacaoPushApp.Receber as its handler, and NovoProcesso resets the private application type
 * by reflection so each push behaves like a fresh process. Ate waits for a condition while
 * answering "Não" to questions on the way.
 */
extern alias servidor;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.Core.Interfaces;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.SGAProfessor.Application.Interface.ViewModel;
using SELLEZO.SGAProfessor.Application.Page;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Core.PushNotification;
using SELLEZO.SGAProfessor.Core.PushNotification.Helpers;
using SELLEZO.ValsaZo.Aluno.Application;
using SELLEZO.ValsaZo.Aluno.Application.Helpers;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Page;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.ValsaZo.Aluno.Application.Resources;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel;
using SELLEZO.ValsaZo.Application;
using SELLEZO.ValsaZo.Application.NotificationCenter;
using SELLEZO.ValsaZo.Host;
using Xamarin.Forms;
using Xunit;
using DestinatarioMensagem = servidor::Server.Modelos.Aluno.DestinatarioMensagem;
using InstitucionalDados = servidor::Server.Modelos.InstitucionalDados;
using MensagemGrupo = servidor::Server.Modelos.Aluno.MensagemGrupo;
using InstitucionalTabbedPage = SELLEZO.ValsaZo.Institucional.Application.Page.InstitucionalTabbedPage;
using static SELLEZO.ValsaZo.Tests.AjudaTeste;

namespace SELLEZO.ValsaZo.Tests
{
    /// <summary>
    /// The entry (jobs E1-E5 and I1 of JOBS.md): App started as the host starts it, driven
    /// through the screen with the host's own commands (logins with "keep connected" through the
    /// login pages), pushes handed in as the host's "push" does. Every test starts and ends with no login kept.
    /// </summary>
    [Collection(ColecaoApp.Nome)]
    public class EntradaTeste : IDisposable
    {
        /// <summary>
        /// A command runner with no console input or output; the tests read its screen through
        /// Mostrar instead.
        /// </summary>
        private static readonly ComandosHost _usuario = new ComandosHost(TextReader.Null, TextWriter.Null);

        /// <summary>
        /// Replaced by every Iniciar; the tests compare its MainPage across steps.
        /// </summary>
        private App _app;

        public EntradaTeste()
        {
            // Every test starts with no login kept and no dialog open.
            Dispose();
        }

        private static InstitucionalDados Institucional => Dados.Area<InstitucionalDados>("institucional");

        [Fact]
        public void Inicio_PrimeiraPaginaPelosLoginsGuardados_DepoisAConfiguracao()
        {
            // Empties the stored configuration so the start must get it again; the next assertion
            // checks it came back.
            SELLEZOIocContainer.Current.Create<ISMCSettings>().AddOrUpdateValue("configuracao_json_key", string.Empty);

            Assert.IsType<InstitucionalTabbedPage>(Iniciar().MainPage);
            Assert.NotNull(ConfiguracaoAppProperties.Configuracao);

            // Each origin, signed in with keep connected, makes the next start open its own tab
            // page.
            EntrarAluno("1", "1234567", "aluno@2025");
            Assert.IsType<AlunoTabbedPage>(Iniciar().MainPage);
            // Clears the kept login so the next origin starts from the institutional tabs.
            Dispose();

            Iniciar();
            EntrarAluno("2", "2203301", "lato@2025");
            Assert.IsType<AlunoLatoSensuTabbedPage>(Iniciar().MainPage);
            Dispose();

            Iniciar();
            EntrarAluno("5", "bruno.teixeira@aluno.zenderen.example", "doutorado@2025");
            Assert.IsType<AlunoStrictoSensuTabbedPage>(Iniciar().MainPage);
            Dispose();

            Iniciar();
            EntrarProfessor("840102", "docente2025");
            Assert.IsType<ProfessorTabbedPage>(Iniciar().MainPage);

            // The IconInsti element takes the teacher out to the institutional tabs.
            Usuario("tocar", "IconInsti");
            Assert.IsType<InstitucionalTabbedPage>(_app.MainPage);
            EntrarAluno("1", "1234567", "aluno@2025");
            // After a teacher and then a student signed in with keep connected, the restart
            // asserts the login selection as the root page.
            Assert.IsType<SelecionarLoginPage>(Assert.IsAssignableFrom<NavigationPage>(Iniciar().MainPage).RootPage);
        }

        [Fact]
        public void Inicio_VersaoNaoAceita_OAppEASelecaoDeLoginTrocamAPaginaEAvisam()
        {
            // Both values are read first so the finally block can restore the accepted minimum.
            var minima = Ler(d => Institucional.VersaoMinimaAceita);
            var aviso = Ler(d => Institucional.AvisoVersaoNaoSuportada);

            try
            {
                Ler(d => Institucional.VersaoMinimaAceita = "2.3.05");
                // With this minimum, the start replaces the main page with a bare ContentPage and
                // raises a one-button alert carrying the configured text.
                Assert.IsType<ContentPage>(Assert.IsAssignableFrom<NavigationPage>(Iniciar().MainPage).RootPage);
                Assert.Equal(new[] { "Atenção", aviso, "Atualizar" }, new[] { AlertasHost.Atual?.Titulo, AlertasHost.Atual?.Mensagem, AlertasHost.Atual?.Botoes.Single() });

                Ler(d => Institucional.VersaoMinimaAceita = minima);
                // Starts with the accepted minimum and then raises it again, so the check under
                // test is the one the Login tab makes.
                Iniciar();
                Ler(d => Institucional.VersaoMinimaAceita = "2.3.05");
                // Count taken before the tap so Skip keeps only the addresses this tap opened.
                var enderecos = PlataformaHost.Servicos.EnderecosAbertos.Count;
                Usuario("aba", "Login");

                Assert.IsType<ContentPage>(Assert.IsAssignableFrom<NavigationPage>(_app.MainPage).RootPage);
                // The login selection must not be left open behind the version page.
                Assert.Empty(_app.MainPage.Navigation.ModalStack);
                // Exactly one address is opened, and it must be the store's.
                Assert.Contains("play.google.com", PlataformaHost.Servicos.EnderecosAbertos.Skip(enderecos).Single().Host);
            }
            finally
            {
                // Restores the minimum even when an assertion failed.
                Ler(d => Institucional.VersaoMinimaAceita = minima);
            }
        }

        [Fact]
        public void AbasInstitucionais_InicioLoginUnidadesInformacoesMais_ALoginAbreASelecao()
        {
            var abas = Assert.IsType<InstitucionalTabbedPage>(Iniciar().MainPage);

            Assert.Equal(new[] { "Início", "Login", "Unidades", "Informações", "Mais" }, abas.Children.Select(c => c.Title));
            // For a tab wrapped in a NavigationPage, its root page's type is compared; otherwise
            // the tab's own type is.
            Assert.Equal(new[] { "InicioPage", "SELLEZOBaseContentPage", "ListaDeUnidadesPage", "InformacoesPage", "OpcoesInstitucionalPage" },
                abas.Children.Select(c => ((c as NavigationPage)?.RootPage ?? c).GetType().Name));

            Usuario("aba", "Login");
            // The Login tab opens the selection modally, inside a NavigationPage.
            Assert.IsType<SelecionarLoginPage>(((NavigationPage)abas.Navigation.ModalStack.Single()).RootPage);
        }

        [Fact]
        public void SelecionarLogin_AbreOLoginDoAlunoEODoProfessor_VoltarEOItemDaBarraVoltamAoInstitucional()
        {
            Iniciar();

            foreach (var (botao, login) in new[] { ("img_logo_sga_aluno", typeof(LoginAlunoPage)), ("img_logo_sga.png", typeof(LoginPage)) })
            {
                // Kept to prove that going back builds a new institutional page rather than
                // reusing this one.
                var institucional = _app.MainPage;
                Usuario("aba", "Login");
                Usuario("tocar", botao);
                Assert.IsType(login, PaginasVisiveisHost.Topo);

                Usuario("voltar");
                Assert.IsType<InstitucionalTabbedPage>(_app.MainPage);
                Assert.NotSame(institucional, _app.MainPage);
                // Going back leaves no modal page behind.
                Assert.Empty(_app.MainPage.Navigation.ModalStack);
            }

            Usuario("aba", "Login");
            // The selection's toolbar back item is triggered through IMenuItemController, and the
            // wait ends when the modal stack is empty.
            NaFila(() =>
            {
                ((IMenuItemController)((SelecionarLoginPage)PaginasVisiveisHost.Topo).BackButtonItem).Activate();
                return Esperar(() => !_app.MainPage.Navigation.ModalStack.Any());
            });
            Assert.IsType<InstitucionalTabbedPage>(_app.MainPage);
        }

        [Fact]
        public void Mensagens_TrocamAPaginaPrincipal_DepoisDeDormirSoVoltamAoRetomar()
        {
            Iniciar();

            // Each message replaces the main page with the page it names.
            Enviar(ApplicationMessages.SELLEZOSelecaoLoginCentroMensagem);
            Assert.IsType<SelecionarLoginPage>(_app.MainPage);
            Enviar(ApplicationMessages.SELLEZOInstitucionalAplicacaoCentroMensagem);
            Assert.IsType<InstitucionalTabbedPage>(_app.MainPage);

            // Resume first, then Sleep: while asleep, the message must leave the main page as it
            // was.
            _app.SendResume();
            _app.SendSleep();
            var institucional = _app.MainPage;
            Enviar("SetSelecionarLogin");
            Assert.Same(institucional, _app.MainPage);

            // After resuming, the same message switches the page again.
            _app.SendResume();
            Enviar("SetSelecionarLogin");
            Assert.IsType<SelecionarLoginPage>(_app.MainPage);
            Enviar("SetInstitucionalAplicacao");
            Assert.IsType<InstitucionalTabbedPage>(_app.MainPage);
        }

        [Fact]
        public void Push_AbreAAbaEAPaginaQueNomeia_NoInstitucionalNoProfessorENoAluno()
        {
            Iniciar();
            // Renews the redirection state so a push from an earlier test cannot steer this one.
            NotificationStackManager.Redirection.Renew();
            // A visitor push: the returned text must say it was opened.
            Assert.Contains("aberta", Push("ValsaZo", "MOBILE_ALUNO_NOTICIA", string.Empty, "visitante"));

            // The institutional push waits for the next home page built (its InicioPage asks for it).
            Assert.IsType<InstitucionalTabbedPage>(Iniciar().MainPage);
            Assert.Equal(RedirectionActionType.Active, NotificationStackManager.Redirection.ActionType);
            Assert.Null(NotificationStackManager.AwakeNavigation);

            EntrarProfessor("840102", "docente2025");
            // Each push here stands for a new start of the phone app: the application type is kept once a process.
            NovoProcesso();
            // Kept to prove the push rebuilds the teacher's tabs.
            var professor = _app.MainPage;
            // Push parameters are key#value pairs; several are joined with "|", as in the message
            // push below.
            Push("Professor", "MOBILE_PROFESSOR_NOTICIA", "seqNoticia#905", "840102");
            Ate(() => (PaginasVisiveisHost.Topo?.BindingContext as IDetalhesNoticiaViewModel)?.NoticiaSelecionada != null);

            var abas = Assert.IsType<ProfessorTabbedPage>(_app.MainPage);
            Assert.NotSame(professor, abas);
            // News opens in the first tab.
            Assert.Same(abas.Children[0], abas.CurrentPage);
            Assert.Equal(905, ((IDetalhesNoticiaViewModel)PaginasVisiveisHost.Topo.BindingContext).NoticiaSelecionada.Seq);

            // A student's message to the teacher (her participant 610301 in EST-V1) opens in the Comunicação tab.
            var mensagem = Ler(d => new MensagemGrupo { CodigoMensagem = d.Aluno.ProximoCodigoMensagem(), CodigoGrupo = 4103, CodigoParticipanteRemetente = 610302, Assunto = "Dúvida sobre a avaliação 2", Texto = "Cai a matéria toda?", DataEnvio = DateTime.Now, Destinatarios = { new DestinatarioMensagem { CodigoMensagemDestinatario = d.Aluno.ProximoCodigoDestinatario(), CodigoParticipante = 610301 } } });
            try
            {
                // Added before the push and removed in finally so the message does not stay in the
                // data.
                Ler(d => { d.Aluno.Mensagens.Add(mensagem); return true; });
                NovoProcesso();
                // The parameters carry the new message's codes together with the push's
                // participant and group.
                Push("Professor", "MOBILE_COMUNICACAO_PROFESSOR", "codMensagemDestinatario#" + mensagem.Destinatarios[0].CodigoMensagemDestinatario + "|codMensagem#" + mensagem.CodigoMensagem + "|codParticipante#610301|codGrupo#4103", "840102");
                Ate(() => (PaginasVisiveisHost.Topo?.BindingContext as LerMensagemViewModel)?.MensagemDataViewModel != null);
                abas = Assert.IsType<ProfessorTabbedPage>(_app.MainPage);
                // Messages open in the fourth tab.
                Assert.Same(abas.Children[3], abas.CurrentPage);
                // No alert should come with the opened message.
                Assert.Null(AlertasHost.Atual);
                Assert.Contains(mensagem.Texto, _usuario.Mostrar().Texto);

                // The reply goes to the push's group, from the push's participant.
                Usuario("tocar", "Responder");
                Ate(() => PaginasVisiveisHost.Topo?.BindingContext is IEnviarMensagemViewModel);
                var resposta = (IEnviarMensagemViewModel)PaginasVisiveisHost.Topo.BindingContext;
                // The reply's group and participant come from the push, not from the sender of the
                // message.
                Assert.Equal((4103, 610301), (resposta.CodigoGrupo, resposta.CodigoParticipante));
            }
            finally
            {
                Ler(d => d.Aluno.Mensagens.Remove(mensagem));
            }
            // Drops the teacher's login before the student's part.
            Dispose();

            Iniciar();
            EntrarAluno("1", "1234568", "senha1234");
            // Closes what the student's entry shows, so the push lands on the tabs.
            Usuario("tocar", "Fechar");
            Push("Aluno", "MOBILE_NOTA", "codTurma#771202", "1234568");
            Ate(() => PaginasVisiveisHost.Topo is NotasFrequenciaPage);

            var aluno = Assert.IsType<AlunoTabbedPage>(_app.MainPage);
            Assert.Same(aluno.Children[1], aluno.CurrentPage);
            // The grades page opens on the class named by codTurma.
            Assert.Equal(771202, ((INotasFrequenciaViewModel)PaginasVisiveisHost.Topo.BindingContext).DisciplinaSelecionada.CodTurma);

            // The installments open from the Mais tab.
            Push("Aluno", "MOBILE_FINANCEIRO_GRADUACAO", string.Empty, "1234568");
            Ate(() => PaginasVisiveisHost.Topo is ParcelasFinanceiroListPage);
            aluno = Assert.IsType<AlunoTabbedPage>(_app.MainPage);
            // Installments sit under the fifth tab, Mais.
            Assert.Same(aluno.Children[4], aluno.CurrentPage);
        }

        /// <summary>
        /// Sets the private static _currentApplication back to NONE, since the application type is
        /// only set once per process.
        /// </summary>
        private static void NovoProcesso() => typeof(ApplicationTypeHelper).GetField("_currentApplication", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, ApplicationType.NONE);

        /// <summary>
        /// No login kept (what the apps' log-outs clear, and the teacher's token), no dialog left open.
        /// </summary>
        public void Dispose()
        {
            // Clears what the student's and teacher's log-outs clear, including the teacher's
            // token.
            ApplicationAlunoProperties.ClearAllProperties();
            ApplicationPropertiesProfessor.UserName = string.Empty;
            ApplicationPropertiesProfessor.Password = string.Empty;
            ApplicationPropertiesProfessor.CodigoPessoa = string.Empty;
            ApplicationPropertiesProfessor.CodigoProfessor = string.Empty;
            ApplicationPropertiesProfessor.NumeroMatricula = string.Empty;
            ApplicationPropertiesProfessor.KeepConnected = false;
            ApplicationPropertiesProfessor.DadosMestreFinalizado = false;
            ApplicationPropertiesProfessor.Token = string.Empty;
            // Leaves no dialog open for the next test.
            AlertasHost.Limpar();
        }

        #region Ajuda

        /// <summary>
        /// Starts the App as the host does and lets its start run.
        /// </summary>
        private App Iniciar()
        {
            // Alerts left from an earlier start are dropped before the new one.
            AlertasHost.Limpar();
            NaFila(() =>
            {
                _app = AmbienteTeste.IniciarApp();
                _usuario.Esperar(TimeSpan.Zero);
                return Task.CompletedTask;
            });
            return _app;
        }

        /// <summary>
        /// The host's command on the element whose text on screen contains <paramref name="alvo"/>.
        /// </summary>
        private static void Usuario(string comando, string alvo = null, string valor = null)
        {
            NaFila(() =>
            {
                // With no target, the command is sent bare. Otherwise the number of the first
                // element whose description contains the target is appended, e.g. "digitar 4
                // senha".
                var numero = alvo == null ? string.Empty : " " + _usuario.Mostrar().Elementos.First(e => e.Descricao.Contains(alvo)).Numero;
                _usuario.ExecutarLinha(comando + numero + (valor == null ? string.Empty : " " + valor));
                return Task.CompletedTask;
            });
        }

        /// <summary>
        /// From the institutional tabs: Login, the student's login, keep connected, Entrar.
        /// </summary>
        private static void EntrarAluno(string origem, string matricula, string senha)
        {
            Usuario("aba", "Login");
            Usuario("tocar", "img_logo_sga_aluno");
            Usuario("escolher", "Selecione a origem", origem);
            Usuario("digitar", "entrada \"Matrícula\"", matricula);
            Usuario("digitar", "entrada \"Senha\"", senha);
            Ligar();
            Usuario("tocar", "Entrar");
        }

        private static void EntrarProfessor(string usuario, string senha)
        {
            Usuario("aba", "Login");
            Usuario("tocar", "img_logo_sga.png");
            Usuario("digitar", "entrada \"Usuário\"", usuario);
            Usuario("digitar", "entrada \"Senha\"", senha);
            Ligar();
            Usuario("tocar", "Conectar");
        }

        /// <summary>
        /// Turns "keep connected" on (the login page keeps its last choice).
        /// </summary>
        private static void Ligar()
        {
            // Toggles only when the switch reads as off, since a second toggle would turn it off
            // again.
            if (_usuario.Mostrar().Elementos.Any(e => e.Descricao.Contains("chave: desligada")))
            {
                Usuario("alternar", "chave");
            }
        }

        private static void Enviar(string mensagem)
        {
            NaFila(() =>
            {
                // A new object is the sender; the receivers are those subscribed for object
                // senders under this message name.
                MessagingCenter.Send<object>(new object(), mensagem);
                return Task.CompletedTask;
            });
        }

        /// <summary>
        /// A push with these data keys, received and opened as the host's "push" command does.
        /// </summary>
        private static string Push(string aplicativo, string pagina, string parametros, string login)
        {
            // The handler is set on every call so the delivery always reaches the app's receiver.
            MensageriaHost.AoReceberNotificacao = NotificacaoPushApp.Receber;
            // The data keys name the app, the page to open, its parameters, the alert text and the
            // login the push is for.
            return Executar(() => Task.FromResult(MensageriaHost.Entregar(new Dictionary<string, string> { ["appType"] = aplicativo, ["tabCurrentPage"] = pagina, ["dictionary"] = parametros, ["message"] = "Aviso", ["login"] = login })));
        }

        /// <summary>
        /// Waits until the condition holds, answering "Não" to the questions the apps ask on the way.
        /// </summary>
        private static void Ate(Func<bool> condicao)
        {
            // At most four rounds. Each waits until the condition holds or a question offering
            // "Não" is pending, then answers every such question; after four rounds it returns
            // whether or not the condition holds.
            for (var vez = 0; vez < 4 && !condicao(); vez++)
            {
                NaFila(async () =>
                {
                    await Esperar(() => condicao() || AlertasHost.Pendentes.Any(a => a.Botoes.Contains("Não")));
                    AlertasHost.Pendentes.Where(a => a.Botoes.Contains("Não")).ToList().ForEach(a => a.Responder("Não"));
                });
            }
        }

        #endregion
    }
}
