/*
 * Drives the student app's stricto sensu path through the screen. Each step is queued with NaFila,
 * finds an element by its on-screen description, and then polls a condition read from the binding
 * context of the top page. The constructor and Dispose mark and unmark the student's
 * questionnaires as answered, through Ler, around every test. The helpers build on each other:
 * Abrir seeds a kept login, then Iniciar restarts the app, AbrirEscolha waits for the chooser, and
 * Escolher picks a vínculo. The chooser and several view models are single container instances, so
 * the waits compare a list reference with the one captured before the action.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.ValsaZo.Application;
using SELLEZO.ValsaZo.Aluno.Application;
using SELLEZO.ValsaZo.Aluno.Application.Factory;
using SELLEZO.ValsaZo.Aluno.Application.Page;
using SELLEZO.ValsaZo.Aluno.Application.Page.Login;
using SELLEZO.ValsaZo.Aluno.Application.Page.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Application.Interface.Page;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.Login;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel.StrictoSensu;
using SELLEZO.ValsaZo.Aluno.Services.DTO.StrictoSensu;
using SELLEZO.ValsaZo.Host;
using SELLEZO.ValsaZo.Institucional.Application.Page;
using Xamarin.Forms;
using Xunit;
using static SELLEZO.ValsaZo.Tests.AjudaTeste;
using static SELLEZO.ValsaZo.Tests.TelaTeste;

namespace SELLEZO.ValsaZo.Tests
{
    /// <summary>
    /// The stricto sensu student (jobs A24-A28 and the stricto paths of A1 and A13): the pages and
    /// view models of part 010 as the app joins them, driven through the screen as the host's finger drives
    /// it, against the stand-in. Student: Carla, two vínculos (Mestrado 900101, formed; Doutorado 900102).
    /// Her pending questionnaire is marked answered while these tests run, so no banner covers the tabs.
    /// </summary>
    [Collection(ColecaoApp.Nome)]
    public class AlunoStrictoTeste : IDisposable
    {
        /// <summary>
        /// The student's credentials, used both to type into the login page and to look the user up
        /// in the data.
        /// </summary>
        private const string Email = "carla.mendes@aluno.zenderen.example";
        private const string Senha = "mestrado@2025";
        /// <summary>
        /// These are prefixes, not whole descriptions. Escolher finds rows by containment and
        /// checks VinculoDescricao with StartsWith, while the full text also carries the closing
        /// year, e.g. "Mestrado em Educação (2023 - 2024)".
        /// </summary>
        private const string Mestrado = "Mestrado em Educação (2023";
        private const string Doutorado = "Doutorado em Educação (2025";

        public AlunoStrictoTeste()
        {
            // Adds this login to every questionnaire's RespondidoPor so the pending-questionnaire
            // banner stays off the tabs for each test; the true returned is not used.
            Ler(d => { d.Aluno.Questionarios.ForEach(q => q.RespondidoPor.Add(Email)); return true; });
        }

        public void Dispose()
        {
            // Undoes the constructor's marking so other tests in the same collection find the
            // questionnaire pending again.
            Ler(d => { d.Aluno.Questionarios.ForEach(q => q.RespondidoPor.Remove(Email)); return true; });
        }

        [Fact]
        public void Login_StrictoPeloSasEPeloAlunoDoSas_SenhaErradaRecusada_MantidoReabreNasAbasDoStricto()
        {
            // No teacher's token still valid on the phone: the student's SAS sign-in would reuse it.
            ApplicationPropertiesProfessor.KeepConnected = false;
            ApplicationPropertiesProfessor.Token = string.Empty;
            // Clears any student login kept by an earlier test, so the start lands on the
            // institutional tabs rather than on a student tab page.
            ApplicationAlunoProperties.ClearAllProperties();
            Iniciar(() => PaginasVisiveisHost.Visiveis.OfType<InstitucionalTabbedPage>().Any());
            Tocar("aba \"Login\"", () => Topo is SelecionarLoginPage);
            // Waits for ListaDeOrigem to fill, because the origin picker's items come from it and
            // choosing earlier would find no stricto entry.
            Tocar("img_logo_sga_aluno", () => Topo?.BindingContext is LoginAlunoViewModel vm && vm.ListaDeOrigem?.Count > 0);

            NaFila(() =>
            {
                var origem = Elemento("Selecione a origem");
                var itens = ((Picker)origem.Alvo).Items;
                // The picker index is made 1-based for AcoesHost.Escolher: if the stricto origin
                // is item index 2, "3" is sent.
                AcoesHost.Escolher(origem, (itens.IndexOf(itens.First(i => i.Contains("stricto"))) + 1).ToString());
                AcoesHost.Digitar(Elemento("entrada \"Matrícula\""), Email);
                AcoesHost.Digitar(Elemento("entrada \"Senha\""), "senha-errada");
                return Task.CompletedTask;
            });
            // The wrong password makes the app raise an alert, and the tap's wait ends as soon as
            // one is present.
            Tocar("botão \"Entrar\"", () => AlertasHost.Atual != null);
            NaFila(async () =>
            {
                AlertasHost.Responder("OK");
                // After OK, the login page empties the stored password; waiting for that keeps the
                // assertions from running while the refusal is still being handled.
                await Esperar(() => ApplicationAlunoProperties.PasswordAluno == string.Empty);
            });

            Assert.IsType<LoginAlunoPage>(Topo);
            Assert.Equal(string.Empty, ApplicationAlunoProperties.PasswordAluno);
            NaFila(() =>
            {
                // Only the password is typed again; the origin and the user name typed before are
                // not re-entered.
                AcoesHost.Digitar(Elemento("entrada \"Senha\""), Senha);
                var manter = Elemento("chave");

                // "Manter conectado" on (the login page keeps its last choice).
                if (!((Switch)manter.Alvo).IsToggled)
                {
                    AcoesHost.Alternar(manter);
                }

                return Task.CompletedTask;
            });
            // With keep connected on, Entrar leads to the stricto tabs and the chooser. The tap's
            // own condition is just true because AbrirEscolha does the waiting for both vínculos.
            var escolha = AbrirEscolha(() => Tocar("botão \"Entrar\"", () => true));

            Assert.IsType<AlunoStrictoSensuTabbedPage>(Xamarin.Forms.Application.Current.MainPage);
            // SeqSaSLogin must hold the SAS user sequence of this login, which shows the sign-in
            // went through SAS.
            Assert.Equal(Ler(d => d.Usuarios.PorLogin(Email).SeqUsuarioSAS.ToString()), ApplicationAlunoProperties.SeqSaSLogin);
            Assert.Equal("830301", ApplicationAlunoProperties.CodigoPessoa);
            // The chooser lists both vínculos in this order; an open-ended vínculo keeps the dash
            // with nothing after it.
            Assert.Equal(new[] { "Mestrado em Educação (2023 - 2024)", "Doutorado em Educação (2025 - )" }, escolha.Items.Select(v => v.VinculoDescricao));

            Escolher(Doutorado);
            NaFila(() => Esperar(() => Turmas()?.ListaDeTurmas != null));
            Assert.Equal(new[] { "Semestre - 2/2026" }, Turmas().ListaDeTurmas.Select(g => g.Key));

            // A restart with the kept login must reach the classes directly. Turmas() is null
            // while the chooser is on top, so the condition only holds if the stored vínculo is
            // reused without the chooser.
            Iniciar(() => Turmas()?.ListaDeTurmas != null);
            Assert.IsType<AlunoStrictoSensuTabbedPage>(Xamarin.Forms.Application.Current.MainPage);
            Assert.Equal("900102", ApplicationAlunoProperties.SeqVinculo);
        }

        [Fact]
        public void Vinculo_OEscolhidoMudaOQueAsAbasMostram_NotasMaterialLinhaDoTempoEHistorico()
        {
            Abrir(Doutorado);
            // Four timeline entries is the sign the first vínculo's timeline has loaded.
            Tocar("aba \"Linha do Tempo\"", () => LinhaDoTempo()?.LinhaDoTempoList?.Count == 4);
            // The Vínculo toolbar entry reopens the chooser; AbrirEscolha makes sure it has listed
            // the vínculos anew before one is tapped.
            AbrirEscolha(() => Tocar("\"Vínculo\"", () => true));
            Escolher(Mestrado);
            // The count alone cannot tell the new timeline from the old one, since both have four
            // entries. The wait therefore also needs SeqVinculo to be the Mestrado's.
            NaFila(() => Esperar(() => LinhaDoTempo()?.LinhaDoTempoList?.Count == 4 && ApplicationAlunoProperties.SeqVinculo == "900101"));

            // Eventos orders the data newest first, which is the order the page must show.
            Assert.Equal(Eventos(900101), LinhaDoTempo().LinhaDoTempoList.Select(e => e.Mensagem));
            Assert.Equal("1/2024", ApplicationAlunoProperties.CicloLetivoDescricao);

            // The Notas tab reloads for the new vínculo: its first group key must switch to the
            // Mestrado's semester.
            Tocar("aba \"Notas\"", () => Turmas()?.ListaDeTurmas?.FirstOrDefault()?.Key == "Semestre - 1/2024");
            Assert.Equal(new[] { "Dissertação de Mestrado" }, Turmas().ListaDeTurmas.SelectMany(g => g).Select(t => t.DescricaoConfiguracaoComponente));

            // The Mestrado vínculo has no material, so the Material tab must reach its empty
            // state.
            Tocar("aba \"Material\"", () => Turmas()?.NaoHaItems == true);

            Tocar("aba \"Mais\"", () => Topo?.BindingContext is MaisOpcoesStrictoSensuViewModel);
            // Captured before the tap. The history view model is a single container instance, so
            // only a new list reference shows the history was fetched after the switch.
            var antes = Resolver<HistoricoDeNotaFrequenciaViewModel, IHistoricoDeNotaFrequenciaViewModel>().ComponentesCreditosList;
            Tocar("Consultar Histórico", () => Historico() is HistoricoDeNotaFrequenciaViewModel h && h.ComponentesCreditosList != antes && h.ComponentesCreditosList != null);
            // Every history component must carry the Mestrado description, proving the history
            // follows the chosen vínculo and not the one opened first.
            Assert.All(Historico().ComponentesCreditosList.SelectMany(g => g), c => Assert.Equal("Mestrado em Educação (2023 - 2024)", c.Observacao));
        }

        [Fact]
        public void Notas_TurmasDoCicloAtualEDetalheDaNotaDeUma()
        {
            Abrir(Doutorado);

            // Only the classes of the Doutorado's current cycle, in the page's order.
            Assert.Equal(new[] { "Estágio Docência", "Tópicos em Educação e Tecnologia" }, Turmas().ListaDeTurmas.SelectMany(g => g).Select(t => t.DescricaoConfiguracaoComponente));
            // The same reference check as for the history: the detail view model is shared, so a
            // new HistoricoEscolar object shows this tap loaded it.
            var antes = Resolver<DetalheDaNotaStrictoSensuViewModel, IDetalheDaNotaStrictoSensuViewModel>().HistoricoEscolar;
            Tocar("Tópicos em Educação e Tecnologia", () => Vm<DetalheDaNotaStrictoSensuViewModel>() is DetalheDaNotaStrictoSensuViewModel d && d.HistoricoEscolar != antes && d.HistoricoEscolar != null);

            var nota = Vm<DetalheDaNotaStrictoSensuViewModel>().HistoricoEscolar;
            Assert.Equal("7204.1 - Tópicos em Educação e Tecnologia", nota.DescricaoOferta);
            Assert.Equal("Cursando", nota.SituacaoFinal);
            // The cast makes both arguments short?, so Assert.Equal compares values of one type.
            Assert.Equal((short?)1, nota.Faltas);

            // A new tab page (as after a return from the institutional app) while the old Notas stack
            // still holds the detail page: the detail opens again.
            Iniciar(() => Turmas()?.ListaDeTurmas != null);
            // The DescricaoTurma check tells this detail apart from the one opened before the
            // restart.
            Tocar("Estágio Docência", () => Vm<DetalheDaNotaStrictoSensuViewModel>() is DetalheDaNotaStrictoSensuViewModel d && d.HistoricoEscolar?.DescricaoTurma == "Estágio Docência");
        }

        [Fact]
        public void Historico_DoVinculoAgrupadoPeloTipoDeConclusao()
        {
            Abrir(Doutorado);
            Tocar("aba \"Mais\"", () => Topo?.BindingContext is MaisOpcoesStrictoSensuViewModel);
            var antes = Resolver<HistoricoDeNotaFrequenciaViewModel, IHistoricoDeNotaFrequenciaViewModel>().ComponentesCreditosList;
            Tocar("Consultar Histórico", () => Historico() is HistoricoDeNotaFrequenciaViewModel h && h.ComponentesCreditosList != antes && h.ComponentesCreditosList != null);

            var grupos = Historico().ComponentesCreditosList;
            // Groups come by conclusion type, finished components before those in progress.
            Assert.Equal(new[] { "Componentes cursados", "Componentes em curso" }, grupos.Select(g => g.Key));
            Assert.Equal(new[] { "Epistemologia da Educação", "Políticas Educacionais", "Seminário de Tese I" }, grupos[0].Select(c => c.DescricaoComponente));
            Assert.Equal(new[] { "Tópicos em Educação e Tecnologia", "Estágio Docência" }, grupos[1].Select(c => c.DescricaoComponente));
            // Epistemologia: 2 faltas, 96,7% de frequência; a página mostra o percentual de faltas.
            Assert.Contains("Percentual de faltas: 3,3%", Tela());
        }

        [Fact]
        public void Material_PastaMostraOsFilhos_ArquivoVaiParaDownloads()
        {
            Abrir(Doutorado);
            // The Material tab uses TurmaStrictoSensuViewModel as Notas does, so the wait checks
            // IsMaterialDidatico to know the Material list is the one shown.
            Tocar("aba \"Material\"", () => Turmas() is TurmaStrictoSensuViewModel t && t.IsMaterialDidatico && t.ListaDeTurmas != null);
            Tocar("Tópicos em Educação e Tecnologia", () => Material()?.Items?.Count > 0);
            Assert.Equal(new[] { "Leituras da semana", "Gravação da aula inaugural" }, Material().Items.Select(m => m.Titulo));

            // Opening a folder shows its title after " >> " in the breadcrumb and replaces Items
            // with the folder's children.
            Tocar("Leituras da semana", () => Material()?.BreadcrumbLabel == " >> Leituras da semana" && Material().Items?.Count > 0);
            Assert.Equal(new[] { "Semana 1 - Tecnologias digitais na escola", "Semana 2 - Inteligência artificial na educação" }, Material().Items.Select(m => m.Titulo));

            // The test expects the row title with its spaces dropped, e.g. "Semana 2 -
            // Inteligência artificial na educação" becomes
            // "Semana2-Inteligênciaartificialnaeducação.pdf".
            var arquivo = Path.Combine(PlataformaHost.PastaDados, "Downloads", "Semana2-Inteligênciaartificialnaeducação.pdf");
            if (File.Exists(arquivo))
            {
                // Removed first so that File.Exists in the wait can only be met by a new download.
                File.Delete(arquivo);
            }
            Tocar("Semana 2", () => File.Exists(arquivo) && !Material().IsBusy);
            // The first four bytes must be "%PDF", the signature every PDF file starts with.
            Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(arquivo), 0, 4));
        }

        [Fact]
        public void Material_CadaPastaListaSoOsFilhosDelaEmOrdem()
        {
            // A three-level tree set directly on the static result: roots 30 and 10, folder 10
            // holding 12 and 11, and folder 11 holding 20.
            ListaDeMaterialStrictoSensuViewModel.result = new[]
            {
                new MaterialStrictoSensu { Seq = 30, SeqSuperior = null, TipoMaterial = 1, Descricao = "Plano" },
                new MaterialStrictoSensu { Seq = 10, SeqSuperior = null, TipoMaterial = 3, Descricao = "Unidade 1" },
                new MaterialStrictoSensu { Seq = 12, SeqSuperior = 10, TipoMaterial = 1, Descricao = "Texto" },
                new MaterialStrictoSensu { Seq = 11, SeqSuperior = 10, TipoMaterial = 3, Descricao = "Leituras" },
                new MaterialStrictoSensu { Seq = 20, SeqSuperior = 11, TipoMaterial = 1, Descricao = "Artigo" }
            };

            // Only entries with no SeqSuperior become roots.
            Assert.Equal(new[] { "Plano", "Unidade 1" }, ListaDeMaterialStrictoSensuViewModel.result.RootToViewModelCollection().Select(m => m.Titulo));
            // Folder 10's children come back as Leituras then Texto, the reverse of the array, so
            // this pins the order the listing applies.
            Assert.Equal(new[] { "Leituras", "Texto" }, Pasta(10));
            // The grandchild 20 appears only under 11, not under 10 or among the roots.
            Assert.Equal(new[] { "Artigo" }, Pasta(11));
        }

        [Fact]
        public void LinhaDoTempo_DoVinculoGuardadoAoReabrir()
        {
            Abrir(Doutorado);
            // Captured before the restart so a list from the earlier run is not taken for the
            // reopened one.
            var antes = Resolver<LinhaDoTempoViewModel, ILinhaDoTempoViewModel>().LinhaDoTempoList;
            Iniciar(() => Turmas()?.ListaDeTurmas != null);
            // After the restart, the timeline must be loaded anew for the vínculo kept at choice.
            Tocar("aba \"Linha do Tempo\"", () => LinhaDoTempo() is LinhaDoTempoViewModel l && l.LinhaDoTempoList != antes && l.LinhaDoTempoList?.Count == 4);

            Assert.Equal(Eventos(900102), LinhaDoTempo().LinhaDoTempoList.Select(e => e.Mensagem));
        }

        [Fact]
        public void Financeiro_ParcelasEmAbertoSoDoVinculoEscolhido()
        {
            Abrir(Doutorado);
            Tocar("aba \"Mais\"", () => Topo?.BindingContext is MaisOpcoesStrictoSensuViewModel);
            Tocar("\"Financeiro\"", () => Topo?.BindingContext is MaisOpcoesFinanceiroViewModel);
            var antes = Resolver<ParcelaFinanceiroListStrictoSensuViewModel, IParcelaFinanceiroListStrictoSensuViewModel>().Items;
            // The installment list is a shared view model too; a new, non-empty Items shows this
            // tap fetched it.
            Tocar("Emissão do boleto", () => Vm<ParcelaFinanceiroListStrictoSensuViewModel>() is ParcelaFinanceiroListStrictoSensuViewModel p && p.Items != antes && p.Items?.Count > 0);

            // The expected installments are the open titles of the Doutorado vínculo, in the
            // data's order.
            var esperados = Ler(d => d.Aluno.AlunoPorLogin(Email).Titulos.Where(t => t.SeqVinculo == 900102 && t.Situacao == "Aberto").Select(t => t.SeqTitulo).ToList());
            // Each installment must carry exactly one boleto; Single throws otherwise.
            Assert.Equal(esperados, Vm<ParcelaFinanceiroListStrictoSensuViewModel>().Items.Select(p => p.Boleto.Single().SeqTitulo));
        }

        [Fact]
        public void SenhaTrocadaNoServidor_LoginMantidoVoltaParaOLoginSemACredencial()
        {
            Abrir(Doutorado);
            var usuario = Ler(d => d.Usuarios.PorLogin(Email));

            try
            {
                // Changes the password on the server side only; the phone still keeps the old one.
                Ler(d => usuario.Senha = "nova-senha-2026");
                // The restart signs in with the kept, now refused credentials and waits for the
                // first refusal alert.
                Iniciar(() => AlertasHost.Atual != null);

                // Each tab that met the refusal says so: the user answers, and the login page comes.
                NaFila(() => Esperar(() =>
                {
                    if (AlertasHost.Atual != null)
                    {
                        AlertasHost.Responder("OK");
                    }

                    return Xamarin.Forms.Application.Current.MainPage is NavigationPage raiz && raiz.RootPage is LoginAlunoPage;
                }));
            }
            finally
            {
                // Restores the password even when the test fails, so later tests can still sign
                // in.
                Ler(d => usuario.Senha = Senha);
            }

            Assert.IsType<LoginAlunoPage>(((NavigationPage)Xamarin.Forms.Application.Current.MainPage).RootPage);
            // After the refusal, the app drops keep connected and empties the kept password.
            Assert.False(ApplicationAlunoProperties.KeepConnectedAluno);
            Assert.Equal(string.Empty, ApplicationAlunoProperties.PasswordAluno);
        }

        #region Ajuda

        /// <summary>
        /// The page on top of what the host shows.
        /// </summary>
        private static Page Topo => PaginasVisiveisHost.Topo;

        /// <summary>
        /// The view model the container gives for the interface (a single instance, for these).
        /// </summary>
        private static T Resolver<T, TInterface>() where TInterface : class => (T)(object)SELLEZOIocContainer.Current.Resolve<TInterface>();

        /// <summary>
        /// Returns null when the top page is bound to another type, so the waits can poll it before
        /// the page arrives.
        /// </summary>
        private static T Vm<T>() where T : class => Topo?.BindingContext as T;

        private static TurmaStrictoSensuViewModel Turmas() => Vm<TurmaStrictoSensuViewModel>();

        /// <summary>
        /// The stand-in's timeline of the vínculo, newest first.
        /// </summary>
        private static string[] Eventos(long vinculo) => Ler(d => d.Aluno.VinculoPorSeq(vinculo, out _).LinhaDoTempo.OrderByDescending(e => e.DataInicioVigencia).Select(e => e.Mensagem).ToArray());

        private static LinhaDoTempoViewModel LinhaDoTempo() => Vm<LinhaDoTempoViewModel>();

        private static HistoricoDeNotaFrequenciaViewModel Historico() => Vm<HistoricoDeNotaFrequenciaViewModel>();

        private static ListaDeMaterialStrictoSensuViewModel Material() => Vm<ListaDeMaterialStrictoSensuViewModel>();

        /// <summary>
        /// The titles a material page opened on that folder lists (from the tree the root page loaded).
        /// </summary>
        private static IEnumerable<string> Pasta(long seq)
        {
            // The single container instance: pointing MaterialDidaticoNavigate at a folder and
            // calling OnAppearing makes it load that folder's children.
            var pasta = Resolver<ListaDeMaterialStrictoSensuViewModel, IListaDeMaterialStrictoSensuViewModel>();
            pasta.MaterialDidaticoNavigate = new MaterialDidaticoViewModel { CodMaterial = seq };
            NaFila(async () =>
            {
                // Called directly on the UI queue; no page is pushed for the folder.
                pasta.OnAppearing();
                await Esperar(() => pasta.Items?.Count > 0);
            });
            // ToList copies the titles now, before a later call to Pasta replaces Items on the
            // same instance.
            return pasta.Items.Select(m => m.Titulo).ToList();
        }

        /// <summary>
        /// Carla's kept login as the login page keeps it, no vínculo: the app starts in the stricto tabs,
        /// whose Notas tab opens the chooser, and the vínculo is chosen there.
        /// </summary>
        private static void Abrir(string vinculo)
        {
            ApplicationPropertiesProfessor.KeepConnected = false;
            // Keeps the teacher's login off and clears every student property, so only the values
            // set below remain.
            ApplicationAlunoProperties.ClearAllProperties();
            ApplicationAlunoProperties.Origem = "20";
            ApplicationAlunoProperties.UserNameAluno = Email;
            ApplicationAlunoProperties.PasswordAluno = Senha;
            ApplicationAlunoProperties.CodigoPessoa = "830301";
            // With keep connected and these credentials, the start signs in by itself instead of
            // showing the login page.
            ApplicationAlunoProperties.KeepConnectedAluno = true;

            // Iniciar's own condition is just true because AbrirEscolha waits for the chooser.
            AbrirEscolha(() => Iniciar(() => true));
            Escolher(vinculo);
            NaFila(() => Esperar(() => Turmas()?.ListaDeTurmas != null));
        }

        /// <summary>
        /// Opens the vínculo chooser as <paramref name="abrir"/> does and waits until it lists the vínculos
        /// anew (its page and view model are single instances).
        /// </summary>
        private static SelecionarInstituicaoEnsinoViewModel AbrirEscolha(Action abrir)
        {
            var escolha = Resolver<SelecionarInstituicaoEnsinoViewModel, ISelecionarInstituicaoDeEnsinoViewModel>();
            // Reference captured before the action, because the shared view model would still hold
            // a list from an earlier run.
            var antes = escolha.Items;
            abrir();
            // Count 2 means both vínculos are listed.
            NaFila(() => Esperar(() => Topo is SelecionarInstituicaoEnsinoPage && escolha.Items != antes && escolha.Items?.Count == 2));
            // On failure, the message includes the screen text to show where the app stopped.
            Assert.True(escolha.Items != antes, "A escolha do vínculo não listou os vínculos:\n" + Tela());
            return escolha;
        }

        /// <summary>
        /// Taps the row of the vínculo in the chooser and waits until the chooser has closed on it.
        /// </summary>
        private static void Escolher(string vinculo)
        {
            // Done when the chooser has left the top and the stored VinculoDescricao begins with
            // the chosen prefix.
            Tocar(vinculo, () => !(Topo is SelecionarInstituicaoEnsinoPage) && ApplicationAlunoProperties.VinculoDescricao.StartsWith(vinculo));
        }

        /// <summary>
        /// Starts the app again and waits for the condition. A new start of the program: no alert left,
        /// and the chooser (a single instance) neither shown nor held by the modal stack of a run that
        /// ended on it.
        /// </summary>
        private static void Iniciar(Func<bool> pronto)
        {
            NaFila(async () =>
            {
                // Drops alerts left by the earlier run so they cannot satisfy or block the new
                // wait.
                AlertasHost.Limpar();
                // The chooser page is a single instance. Sending it Disappearing and clearing its
                // Parent releases it from the modal stack of a run that ended on it, so the new
                // app can show it again.
                var escolha = (Page)SELLEZOIocContainer.Current.Resolve<ISelecionarInstituicaoDeEnsinoPage>();
                escolha.SendDisappearing();
                escolha.Parent = null;
                AmbienteTeste.IniciarApp();
                await Esperar(pronto);
            });
            // The condition is checked again after the queue returns, and on failure the screen
            // text goes into the message.
            Assert.True(pronto(), "Ao iniciar:\n" + Tela());
        }

        /// <summary>
        /// Touches the first element of the screen whose description holds the text (button, toolbar item,
        /// tab or list row, as AcoesHost does) and waits for the condition.
        /// </summary>
        private static void Tocar(string texto, Func<bool> pronto)
        {
            NaFila(async () =>
            {
                // Elemento picks the first element whose description contains the text.
                AcoesHost.Tocar(Elemento(texto));
                await Esperar(pronto);
            });
            Assert.True(pronto(), "Depois de tocar \"" + texto + "\":\n" + Tela());
        }

        /// <summary>
        /// Runs the capture on the UI queue through Executar and returns the screen as text.
        /// </summary>
        private static string Tela() => Executar(() => Task.FromResult(TelaHost.Capturar().Texto));

        #endregion
    }
}
