/*
 * Checks the institutional app's sync, image cache, version check and pages against the in-process
 * server data (`Dados.Area<InstitucionalDados>`) and the app's SQLite file. The first test
 * instance runs one sync, so later tests start from a filled database. Tests change the server
 * content through `Ler` or the SQLite rows directly, then put it back in a finally block, usually
 * followed by another sync, because every class in the collection shares this state serially.
 * Pages are pushed onto a fresh `NavigationPage` that becomes the main page. Helpers tap list
 * rows, wait through `Tocar` for a readiness predicate, and read the addresses the platform host
 * recorded as opened.
 */
extern alias servidor;

using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using SELLEZO.Framework.Mobile.Droid1;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.SQLite.Interfaces;
using SELLEZO.Framework.Mobile.UI.Navigation.Interfaces;
using SELLEZO.Framework.Mobile.UI.Pages.Interfaces;
using SELLEZO.Framework.Mobile.UI.ViewModels.Base.Interfaces;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.ValsaZo.Host;
using SELLEZO.ValsaZo.Institucional.Application.Interface.Page;
using SELLEZO.ValsaZo.Institucional.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.Service.Interface;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.ADorraNor;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.Configuracao;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.Ensino;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.Extensao;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.FormasIngresso;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.InputModel;
using SELLEZO.ValsaZo.Institucional.Application.ViewModel.Pesquisa;
using SELLEZO.ValsaZo.Institucional.Domain.Repositories;
using SELLEZO.ValsaZo.Institucional.Services.Interface;
using Xamarin.Forms;
using Xunit;
using ImagemPng = servidor::Server.Comum.ImagemPng;
using InstitucionalDados = servidor::Server.Modelos.InstitucionalDados;
using RegistroNotificacao = servidor::Server.Modelos.RegistroNotificacao;
using static SELLEZO.ValsaZo.Tests.AjudaTeste;

namespace SELLEZO.ValsaZo.Tests
{
    /// <summary>
    /// The institutional app (jobs I2-I12 of JOBS.md): its view models as the navigation service
    /// builds them from 013's registrations, on the content the sync brings into the test SQLite file.
    /// </summary>
    [Collection(ColecaoApp.Nome)]
    public class InstitucionalTeste
    {
        /// <summary>
        /// Static, so it outlives the per-test instances xUnit creates; it turns true after the
        /// first successful sync.
        /// </summary>
        private static bool _sincronizado;

        public InstitucionalTeste()
        {
            // The `||` short-circuits: once the flag is true, no more syncs run here. A sync that
            // returns false leaves the flag false, so the next instance tries again.
            _sincronizado = _sincronizado || Sincronizar();
        }

        /// <summary>
        /// The server's institutional area, looked up by its key on each read. Tests change and
        /// restore its contents inside `Ler` lambdas.
        /// </summary>
        private static InstitucionalDados Institucional => Dados.Area<InstitucionalDados>("institucional");

        /// <summary>
        /// The app's own SQLite connection, taken from the container on each use, so assertions
        /// read exactly the rows the app wrote.
        /// </summary>
        private static SQLite.SQLiteConnection Banco => Resolver<ISMCSQLite>().GetConnection();

        /// <summary>
        /// Rebuilds the shipped state, syncs and checks every row, then changes one content on the
        /// server to show that only the changed content's image is cleared.
        /// </summary>
        [Fact]
        public void Sincronizacao_NoBancoComoOAppTrazPreencheTudo_DepoisTrocaOAlteradoELimpaSuasImagens()
        {
            // As the app ships (no content, an older date), and one content not stored at all.
            Banco.Execute("UPDATE institucional SET json = NULL, dt_alteracao = 637134336000000000");
            // Removing the Ensino row makes the sync insert a content, not only update existing
            // ones.
            Banco.Execute("DELETE FROM institucional WHERE tipo_info = 'Ensino'");
            // With no image rows left, the only images present later are the two this test stores.
            Banco.Execute("DELETE FROM institucionalimagem");

            // `Sincronizar` returns the bool result of the master-data sync.
            Assert.True(Sincronizar());

            // Every content on the server must now match its row: the same JSON structure and the
            // same date.
            foreach (var conteudo in Ler(d => Institucional.Conteudos.ToList()))
            {
                // The two sides are compared as parsed JSON, so differences in formatting do not
                // count. The content name is the failure message.
                Assert.True(JToken.DeepEquals(conteudo.Conteudo, JToken.Parse(Sql("SELECT json FROM institucional WHERE tipo_info = ?", conteudo.NomeConteudo))), conteudo.NomeConteudo);
                // dt_alteracao holds `DateTime.Ticks`, so the server's update date is compared
                // tick for tick.
                Assert.Equal(conteudo.DataAtualizacao.Ticks, Banco.ExecuteScalar<long>("SELECT dt_alteracao FROM institucional WHERE tipo_info = ?", conteudo.NomeConteudo));
            }

            // Stores a placeholder image for BemVindo and Pesquisa, so the next sync's effect on
            // each image row can be seen.
            Executar(async () => { await Resolver<IInstitucionalRepository>().UpdateImagem("BemVindo", "AAAA", "BemVindo"); return true; });
            Executar(async () => { await Resolver<IInstitucionalRepository>().UpdateImagem("Pesquisa", "AAAA", "Pesquisa"); return true; });
            // A deep copy of the current content, used to restore it in the finally block.
            var original = Conteudo("BemVindo");
            var data = Ler(d => Institucional.Conteudo("BemVindo").DataAtualizacao);
            // The clone is edited, so the server's original object stays intact for the restore.
            var alterado = (JObject)original.DeepClone();
            alterado["Titulo"] = "Boas-vindas ao novo semestre";

            try
            {
                // Moving the date one day past the stored one makes the sync treat BemVindo as
                // changed and download it again.
                Ler(d => { Institucional.Conteudo("BemVindo").Conteudo = alterado; Institucional.Conteudo("BemVindo").DataAtualizacao = data.AddDays(1); return true; });
                Assert.True(Sincronizar());

                Assert.Equal("Boas-vindas ao novo semestre", (string)JObject.Parse(Sql("SELECT json FROM institucional WHERE tipo_info = 'BemVindo'"))["Titulo"]);
                // The changed content's image row stays but is emptied to `string.Empty`, so the
                // image is downloaded again on the next display.
                Assert.Equal(string.Empty, Sql("SELECT imagem FROM institucionalimagem WHERE imagem_info = 'BemVindo'"));
                // What did not change is not downloaded again, so its image stays.
                Assert.Equal("AAAA", Sql("SELECT imagem FROM institucionalimagem WHERE imagem_info = 'Pesquisa'"));
            }
            finally
            {
                // Puts the original content and date back on the server.
                Ler(d => { Institucional.Conteudo("BemVindo").Conteudo = original; Institucional.Conteudo("BemVindo").DataAtualizacao = data; return true; });
                // Syncs again after the restore; its result is not checked.
                Sincronizar();
            }
        }

        /// <summary>
        /// Shows that a downloaded image is kept in institucionalimagem and later served from
        /// there, except the Reitoria image, which is fetched again every time.
        /// </summary>
        [Fact]
        public void Imagem_BaixadaFicaNoBancoEDaliEServida_AReitoriaSempreBaixaDeNovo()
        {
            // The application service that loads each content and its image.
            var servico = Resolver<IInstitucionalAppService>();
            // Without these rows, each image below has to be downloaded.
            Banco.Execute("DELETE FROM institucionalimagem WHERE imagem_info IN ('Pesquisa', 'Extensao', 'Reitoria')");

            // `RecuperarPesquisa` returns before the image is loaded. The lambda waits until
            // `ImagemApresentacao` is set and then returns the loaded model.
            var pesquisa = Executar(async () =>
            {
                var carregada = await servico.RecuperarPesquisa();
                await Esperar(() => carregada.ImagemApresentacao != null);
                return carregada;
            });

            // The stored value is the base64 text of the PNG the server generates for
            // "pesquisa.png".
            Assert.Equal(Png("pesquisa"), Sql("SELECT imagem FROM institucionalimagem WHERE imagem_info = 'Pesquisa'"));
            // After the row is overwritten, `ValidarImagem` returning the new value shows that the
            // image comes from the database, not from another download.
            Banco.Execute("UPDATE institucionalimagem SET imagem = 'AAAA' WHERE imagem_info = 'Pesquisa'");
            Assert.Equal("AAAA", Executar(() => servico.ValidarImagem(pesquisa, "Pesquisa")));

            // The extension image is kept under its own record, so a change of Extensao (not of Pesquisa) clears it.
            Executar(async () =>
            {
                // Loads Extensao and waits for its image, so its row exists for the check below.
                var extensao = await servico.RecuperarExtensao();
                await Esperar(() => extensao.ImagemApresentacao != null);
                return true;
            });
            // The Extensao image row keeps Extensao in tipo_info, so only a change to Extensao
            // clears it.
            Assert.Equal("Extensao", Sql("SELECT tipo_info FROM institucionalimagem WHERE imagem_info = 'Extensao'"));

            var reitor = Executar(async () =>
            {
                var instituicao = await servico.RecuperarADorraNor();
                // The institution page has three images: presentation, mission and the first
                // rector. The wait covers all three.
                await Esperar(() => new InstitucionalConteudoBase[] { instituicao.Apresentacao, instituicao.Missao, instituicao.Reitoria.Reitores[0] }.All(c => c.ImagemApresentacao != null));
                return instituicao.Reitoria.Reitores[0];
            });
            // Overwrites the Reitoria row the same way as the Pesquisa row above.
            Banco.Execute("UPDATE institucionalimagem SET imagem = 'AAAA' WHERE imagem_info = 'Reitoria'");

            // Unlike Pesquisa, the Reitoria image comes back as the downloaded PNG, not the
            // overwritten value.
            Assert.Equal(Png("reitor"), Executar(() => servico.ValidarImagem(reitor, "Reitoria")));
        }

        /// <summary>
        /// Checks the global version check: an empty result when the version is accepted, the
        /// server's warning when it is refused.
        /// </summary>
        [Fact]
        public void VersaoDoApp_AceitaVoltaVazia_RecusadaVoltaOAviso()
        {
            var servico = Resolver<IInstitucionalServices>();
            // Saved so the finally block can put the server's minimum back.
            var minima = Ler(d => Institucional.VersaoMinimaAceita);

            // With the seeded minimum, the check returns null or empty.
            Assert.True(string.IsNullOrEmpty(Executar(() => servico.ValidarVersaoGlobalDoAplicativoInstitucional())));

            try
            {
                // 2.3.05 is above the app's version (the teacher tests read "v. 2.3.04" on the
                // device page), so the app is refused.
                Ler(d => Institucional.VersaoMinimaAceita = "2.3.05");
                // The refusal returns the server's own warning text unchanged.
                Assert.Equal(Ler(d => Institucional.AvisoVersaoNaoSuportada), Executar(() => servico.ValidarVersaoGlobalDoAplicativoInstitucional()));
            }
            finally
            {
                Ler(d => Institucional.VersaoMinimaAceita = minima);
            }
        }

        /// <summary>
        /// The Início page: welcome text and news feed, refresh, reopening a news item, and the
        /// full news list.
        /// </summary>
        [Fact]
        public void Inicio_MostraBoasVindasENoticias_AtualizarBuscaDeNovo_MaisNoticiasAbreALista()
        {
            var raiz = Raiz();
            // Both the welcome content and the feed load asynchronously; the predicate waits for
            // both.
            var inicio = (InicioViewModel)Abrir<IInicioPage, IInicioViewModel>(raiz, vm => ((InicioViewModel)vm).BemVindo != null && vm.FeedNoticias != null);

            Assert.Equal(Campo("BemVindo", "Titulo"), inicio.BemVindo.Titulo);
            // The feed is the server's news ordered by `DataOrdenacao`, newest first.
            Assert.Equal(Ler(d => Institucional.Noticias.OrderByDescending(n => n.DataOrdenacao).Select(n => n.Titulo).ToList()), inicio.FeedNoticias.Select(n => n.Titulo));

            // A news item opens again when its row is tapped again after closing it.
            Assert.Equal(inicio.FeedNoticias[0].Link, Noticia(raiz, 0));
            // Tapping the same row a second time must open the detail again after it was closed.
            Assert.Equal(inicio.FeedNoticias[0].Link, Noticia(raiz, 0));

            // Id 99 and the current time make this item sort first, so the refresh is detected by
            // the first item's Id.
            var nova = new servidor::Server.Modelos.NoticiaInstitucional { Id = 99, Titulo = "Resultado do vestibular", DataOrdenacao = DateTime.Now };

            try
            {
                // Added on the server only, so it can reach the feed only through the refresh
                // command.
                Ler(d => { Institucional.Noticias.Add(nova); return true; });
                // The command runs on the queue. The wait ends when the first item of the
                // refreshed feed has Id 99.
                NaFila(async () =>
                {
                    inicio.AtualizarNoticiasCommand.Execute(null);
                    await Esperar(() => inicio.FeedNoticias?.FirstOrDefault()?.Id == 99);
                });
                Assert.Equal("Resultado do vestibular", inicio.FeedNoticias.First().Titulo);
            }
            finally
            {
                // Removed by reference, so the server list is back to its seeded items.
                Ler(d => Institucional.Noticias.Remove(nova));
            }

            // The list starts with the news of Início (the one removed above too), then its own load brings the server's.
            var lista = Tocar<ListaDeNoticiasViewModel>(() => raiz.CurrentPage, () => inicio.MaisNoticiasCommand.Execute(null), vm => vm.FeedNoticias?.Count == Ler(d => Institucional.Noticias.Count));
            // After the list's own load, its count equals the server's count, whatever Início
            // passed in.
            Assert.Equal(Ler(d => Institucional.Noticias.Count), lista.FeedNoticias.Count);
            // The list must not stay busy after the load ends.
            Assert.False(lista.IsBusy);
        }

        /// <summary>
        /// Opens Início with no network, answers the alert, and then checks that the news list
        /// loads once the network is back.
        /// </summary>
        [Fact]
        public void Inicio_AbertoSemRede_DepoisComRedeMaisNoticiasAbreALista()
        {
            var raiz = Raiz();
            InicioViewModel inicio;
            // The host reports no connection until the finally block restores it.
            ConectividadeHost.Conectado = false;

            try
            {
                // Without a network the page shows an alert, so the wait is for that alert and not
                // for content.
                inicio = (InicioViewModel)Abrir<IInicioPage, IInicioViewModel>(raiz, vm => AlertasHost.Atual != null);
                NaFila(async () =>
                {
                    // After "OK" the welcome content still appears, from what the earlier syncs
                    // stored in the app's database.
                    AlertasHost.Responder("OK");
                    await Esperar(() => inicio.BemVindo != null);
                });
            }
            finally
            {
                // Restored in finally, so a failure here does not leave later tests offline.
                ConectividadeHost.Conectado = true;
            }

            // With the network back, Mais notícias opens the list and loads the server's news.
            var lista = Tocar<ListaDeNoticiasViewModel>(() => raiz.CurrentPage, () => inicio.MaisNoticiasCommand.Execute(null), vm => vm.FeedNoticias != null);
            Assert.Equal(Ler(d => Institucional.Noticias.Count), lista.FeedNoticias.Count);
        }

        /// <summary>
        /// Checks that opening Início registers the device for institutional notifications, with
        /// the flags the server then holds.
        /// </summary>
        [Fact]
        public void Inicio_RegistraOAparelhoParaAsNotificacoesInstitucionais()
        {
            // A device the student or teacher app registered is not registered again.
            var token = MensageriaHost.TokenDispositivo;
            // Removing the server's record lets the wait below detect a new registration.
            Ler(d => Institucional.Dispositivos.Remove(token));
            // Clearing the flag removes the registration another app left, so Início registers the
            // device again.
            CommonProperties.IsFirebaseRegistered = false;

            // The readiness predicate is the registration itself appearing on the server.
            Abrir<IInicioPage, IInicioViewModel>(Raiz(), vm => Registro(token) != null);

            var registro = Registro(token);
            // Institutional notifications on, SGA notifications off, and the host machine's name
            // as the device name.
            Assert.True(registro.PermiteNotificacoes);
            Assert.False(registro.NotificacoesSGA);
            Assert.Equal(Environment.MachineName, registro.NomeDispositivo);
        }

        [Fact]
        public void Noticias_ListaEUmaNoticiaNaWebView_FecharVolta_TocarDeNovoAbreDeNovo()
        {
            var raiz = Raiz();
            // The list page loads its feed itself; the wait is for a non-null feed.
            var lista = (ListaDeNoticiasViewModel)Abrir<IListaDeNoticiasPage, IListaDeNoticiasViewModel>(raiz, vm => vm.FeedNoticias != null);

            // Row 1 is tapped twice. Each tap must open a detail that shows that item's link.
            Assert.Equal(lista.FeedNoticias[1].Link, Noticia(raiz, 1));
            Assert.Equal(lista.FeedNoticias[1].Link, Noticia(raiz, 1));
            Assert.False(lista.IsBusy);
        }

        /// <summary>
        /// Checks the units list order and the first unit's site and phone commands.
        /// </summary>
        [Fact]
        public void Unidades_ListaEmOrdemEUmaUnidade_SiteELigacao()
        {
            var raiz = Raiz();
            var lista = (ListaDeUnidadesViewModel)Abrir<IListaDeUnidadesPage, IListaDeUnidadesViewModel>(raiz, vm => ((ListaDeUnidadesViewModel)vm).ListaDeUnidades != null);
            // The expected order is the server's unit names sorted with the default string
            // comparer.
            var nomes = Conteudo("Unidades")["ListaUnidades"].Select(u => (string)u["NomeMenu"]).OrderBy(n => n).ToList();
            Assert.Equal(nomes, lista.ListaDeUnidades.Select(u => u.NomeMenu));

            // The detail page is ready once its image is loaded.
            var detalhe = Linha<UnidadeDetalheViewModel>(raiz, 0, vm => vm.UnidadeDetalhe.ImagemApresentacao != null);
            var unidade = detalhe.UnidadeDetalhe;

            Assert.Equal(nomes[0], unidade.NomeMenu);
            // The site command opens the unit's external link unchanged.
            Assert.Equal(unidade.LinkAcessoExterno, Link(detalhe.CarregarSiteCommand));
            // The call command opens "tel:" followed by the contact text's digits only. Spaces are
            // removed from the opened address before the comparison.
            Assert.Equal("tel:" + new string(unidade.TextoContato.Where(char.IsDigit).ToArray()), Link(detalhe.CarregarChamadaCommand).Replace(" ", string.Empty));
        }

        [Fact]
        public void Informacoes_TextoEImagem_LinkExterno()
        {
            // The information page is ready once its image is loaded.
            var informacoes = (InformacoesViewModel)Abrir<IInformacoesPage, IInformacoesViewModel>(Raiz(), vm => vm.Informacoes?.ImagemApresentacao != null);

            Assert.Equal(Campo("Informacoes", "TextoApresentacao"), informacoes.Informacoes.TextoApresentacao);
            Assert.Equal(Campo("Informacoes", "LinkAcessoExterno"), Link(informacoes.CarregarLinkExternoCommand));
        }

        /// <summary>
        /// With the Informacoes row emptied, the page opens with no content and its link command
        /// opens nothing.
        /// </summary>
        [Fact]
        public void Informacoes_SemConteudoAntesDaSincronizacao_OLinkNaoAbreNada()
        {
            // NULL json and date 0 make the row look as it does before any sync.
            Banco.Execute("UPDATE institucional SET json = NULL, dt_alteracao = 0 WHERE tipo_info = 'Informacoes'");

            try
            {
                // A null predicate: there is no content to wait for.
                var informacoes = (InformacoesViewModel)Abrir<IInformacoesPage, IInformacoesViewModel>(Raiz(), null);
                // The count of addresses opened so far, so a new one would show as an increase.
                var antes = PlataformaHost.Servicos.EnderecosAbertos.Count;
                NaFila(() => { informacoes.CarregarLinkExternoCommand.Execute(null); return Task.CompletedTask; });

                // No content is loaded, and the command added no address.
                Assert.Null(informacoes.Informacoes);
                Assert.Equal(antes, PlataformaHost.Servicos.EnderecosAbertos.Count);
            }
            finally
            {
                // A sync refills the row this test emptied.
                Sincronizar();
            }
        }

        /// <summary>
        /// The institution option under Mais: its three sub-options in order, each opening its own
        /// page.
        /// </summary>
        [Fact]
        public void Mais_AInstituicao_ApresentacaoMissaoEReitoria()
        {
            var raiz = Raiz();
            var instituicao = Conteudo("ADorraNor");

            // Opens the Mais page, then taps its ADorraNor option.
            var opcoes = Mais<ADorraNorOpcoesViewModel>(raiz, AbrirMais(raiz), "ADorraNor");
            // The options appear in this fixed order; the row indexes below depend on it.
            Assert.Equal(new[] { "Apresentacao", "Missao", "Reitoria" }, opcoes.ListaDeOpcoes.Select(o => o.TipoInformacao));

            Assert.Equal((string)instituicao["Apresentacao"]["TextoApresentacao"], Linha<ApresentacaoDorraNorViewModel>(raiz, 0).Apresentacao.TextoApresentacao);
            // Goes back to the options page before the next row is tapped.
            Voltar(raiz);
            Assert.Equal((string)instituicao["Missao"]["TextoApresentacao"], Linha<MissaoValoresViewModel>(raiz, 1).MissaoValores.TextoApresentacao);
            Voltar(raiz);
            // The rector page shows the first rector of the server's Reitoria content.
            Assert.Equal((string)instituicao["Reitoria"]["Reitores"][0]["TextoApresentacao"], Linha<ReitoriaViewModel>(raiz, 2).Reitor.TextoApresentacao);
        }

        [Fact]
        public void Mais_FormasDeIngresso_ListaEUmaForma()
        {
            var raiz = Raiz();
            // The options page is ready once its list is loaded.
            var formas = Mais<FormasDeIngressoOpcoesViewModel>(raiz, AbrirMais(raiz), "FormasIngresso", vm => vm.ListaFormasDeIngresso != null);
            var esperada = Conteudo("FormasIngresso")["ListaFormasIngresso"];
            // Same names in the same order as the server's ListaFormasIngresso.
            Assert.Equal(esperada.Select(f => (string)f["NomeMenu"]), formas.ListaFormasDeIngresso.Select(f => f.NomeMenu));

            // Row 1, the second form; its detail is ready once its image is loaded.
            var forma = Linha<FormaDeIngressoDetalheViewModel>(raiz, 1, vm => vm.FormaDeIngresso.ImagemApresentacao != null);

            Assert.Equal((string)esperada[1]["TextoApresentacao"], forma.FormaDeIngresso.TextoApresentacao);
            Assert.Equal((string)esperada[1]["LinkAcessoExterno"], Link(forma.CarregarLinkExternoCommand));
        }

        /// <summary>
        /// With FormasIngresso emptied, the options page opens and its list stays null.
        /// </summary>
        [Fact]
        public void Mais_FormasDeIngresso_SemConteudoAntesDaSincronizacao_AbreSemLista()
        {
            // NULL json and date 0, as before any sync.
            Banco.Execute("UPDATE institucional SET json = NULL, dt_alteracao = 0 WHERE tipo_info = 'FormasIngresso'");

            try
            {
                var raiz = Raiz();
                // No readiness predicate, since the list is not expected to load.
                var formas = Mais<FormasDeIngressoOpcoesViewModel>(raiz, AbrirMais(raiz), "FormasIngresso");
                // The load, a query on the app's SQLite file, ends well within the host's 300 ms of silence.
                NaFila(() => Task.Delay(300));

                // After the wait, the list is still null: empty content gives no list, not an
                // empty one.
                Assert.Null(formas.ListaFormasDeIngresso);
            }
            finally
            {
                // Refills the emptied row for the other tests.
                Sincronizar();
            }
        }

        [Fact]
        public void Mais_Ensino_ListaEUmItem()
        {
            var raiz = Raiz();
            // Ensino holds a nested list: each item of ListaEnsino has a ListaEnsino of its own.
            var ensino = Mais<ListaDeEnsinoViewModel>(raiz, AbrirMais(raiz), "Ensino");
            var esperado = Conteudo("Ensino")["ListaEnsino"];
            Assert.Equal(esperado.Select(e => (string)e["NomeMenu"]), ensino.Ensino.ListaEnsino.Select(e => e.NomeMenu));

            // The first item's detail shows that item's inner list and link.
            var detalhe = Linha<DetalheEnsinoViewModel>(raiz, 0);

            Assert.Equal(esperado[0]["ListaEnsino"].Select(e => (string)e["NomeMenu"]), detalhe.Ensino.ListaEnsino.Select(e => e.NomeMenu));
            Assert.Equal((string)esperado[0]["LinkAcessoExterno"], Link(detalhe.CarregarLinkExternoCommand));
        }

        [Fact]
        public void Mais_PesquisaEExtensao()
        {
            var raiz = Raiz();
            // The same Mais view model serves both options; the test goes back to it between them.
            var mais = AbrirMais(raiz);

            var pesquisa = Mais<PesquisaViewModel>(raiz, mais, "Pesquisa");
            Assert.Equal(Campo("Pesquisa", "TextoApresentacao"), pesquisa.Pesquisa.TextoApresentacao);
            Assert.Equal(Campo("Pesquisa", "LinkAcessoExterno"), Link(pesquisa.CarregarLinkExternoCommand));
            Voltar(raiz);

            var extensao = Mais<ExtensaoViewModel>(raiz, mais, "Extensao");
            Assert.Equal(Campo("Extensao", "TextoApresentacao"), extensao.Extensao.TextoApresentacao);
            Assert.Equal(Campo("Extensao", "LinkAcessoExterno"), Link(extensao.CarregarLinkExternoCommand));
        }

        /// <summary>
        /// Toggling institutional notifications in Configuração is sent to the server and stored in
        /// the app's properties.
        /// </summary>
        [Fact]
        public void Mais_Configuracoes_LigarEDesligarNotificacoesFicaNoServidor()
        {
            var token = MensageriaHost.TokenDispositivo;
            var raiz = Raiz();
            var configuracao = Mais<ConfiguracaoInstituicaoViewModel>(raiz, AbrirMais(raiz), "Configuracao");

            // First the opposite of the current value, then the current value, so the test ends
            // with the setting it found.
            foreach (var escolha in new[] { !configuracao.NotificacaoInstitucional, configuracao.NotificacaoInstitucional })
            {
                // Removed before each toggle, so the registration waited for below is a new one.
                Ler(d => Institucional.Dispositivos.Remove(token));
                NaFila(async () =>
                {
                    // Setting the property is what sends the registration; the wait ends when the
                    // server has it.
                    configuracao.NotificacaoInstitucional = escolha;
                    await Esperar(() => Registro(token) != null);
                });

                // `?.` makes a missing record compare as null and fail, instead of throwing.
                Assert.Equal(escolha, Registro(token)?.NotificacoesGerais);
                Assert.Equal(escolha, CommonProperties.ReceberNotificacoesInstitucional);
            }
        }

        #region Ajuda

        /// <summary>
        /// Resolves from the container the app configured.
        /// </summary>
        private static T Resolver<T>() where T : class => SELLEZOIocContainer.Current.Resolve<T>();

        /// <summary>
        /// Runs the master-data sync with a null argument and returns its bool result.
        /// </summary>
        private static bool Sincronizar() => Executar(() => Resolver<IInstitucionalMasterDataServices>().ProcessarAtualizacoesInstitucionais(null));

        /// <summary>
        /// The first column of the first row as a string; each `?` in the SQL takes the next value.
        /// </summary>
        private static string Sql(string sql, params object[] valores) => Banco.ExecuteScalar<string>(sql, valores);

        /// <summary>
        /// The PNG the server model generates for that file name, as base64 text, which is how
        /// institucionalimagem stores it.
        /// </summary>
        private static string Png(string nome) => Convert.ToBase64String(ImagemPng.GerarParaNome(nome + ".png"));

        /// <summary>
        /// A deep copy, so callers cannot change the server's content through it.
        /// </summary>
        private static JToken Conteudo(string nome) => Ler(d => Institucional.Conteudo(nome).Conteudo.DeepClone());

        /// <summary>
        /// A top-level field of a content, as a string.
        /// </summary>
        private static string Campo(string conteudo, string campo) => (string)Conteudo(conteudo)[campo];

        /// <summary>
        /// The server's notification record for the token, or null when there is none.
        /// </summary>
        private static RegistroNotificacao Registro(string token) => Ler(d => Institucional.Dispositivos.TryGetValue(token, out var registro) ? registro : null);

        /// <summary>
        /// A fresh root for each test: a navigation page over a blank page, installed as the main
        /// page.
        /// </summary>
        private static NavigationPage Raiz()
        {
            var raiz = new NavigationPage(new ContentPage());
            NaFila(() =>
            {
                // Constructing an Application makes it the current one, so the instance needs no
                // variable. Setting MainPage on the queue attaches the root there.
                _ = new Xamarin.Forms.Application { MainPage = raiz };
                return Task.CompletedTask;
            });
            return raiz;
        }

        /// <summary>
        /// Pushes the page and view model as the app's navigation does; waits until the view model is ready.
        /// </summary>
        private static TViewModel Abrir<TPage, TViewModel>(NavigationPage raiz, Func<TViewModel, bool> pronto) where TPage : class, ISMCPage where TViewModel : class, ISMCViewModel
        {
            // Waits on the root's current page, which the push replaces with the new page.
            return Tocar(() => raiz.CurrentPage, () => Resolver<ISMCNavigationService>().PushAsync<TPage, TViewModel>(), pronto);
        }

        private static OpcoesInstitucionalViewModel AbrirMais(NavigationPage raiz)
        {
            // The Mais page is ready once its option list is loaded.
            return (OpcoesInstitucionalViewModel)Abrir<IOpcoesInstitucionalPage, IOpcoesInstitucionalViewModel>(raiz, vm => ((OpcoesInstitucionalViewModel)vm).ListaDeOpcoes != null);
        }

        /// <summary>
        /// Taps the Mais option of that type; returns the view model of the page it opens.
        /// </summary>
        private static T Mais<T>(NavigationPage raiz, OpcoesInstitucionalViewModel mais, string tipo, Func<T, bool> pronto = null) where T : class
        {
            // Taps the row at the index of the first option whose `TipoInformacao` matches `tipo`.
            return Linha(raiz, mais.ListaDeOpcoes.FindIndex(o => o.TipoInformacao == tipo), pronto);
        }

        /// <summary>
        /// Taps a row of the list on screen as the list's renderer reports a finger (the host's "pick a
        /// row"); returns the view model of the page it opens.
        /// </summary>
        private static T Linha<T>(NavigationPage raiz, int indice, Func<T, bool> pronto = null) where T : class
        {
            // Taps a row, then waits for the page that replaces the current one.
            return Tocar(() => raiz.CurrentPage, () => Linha(raiz, indice), pronto);
        }

        /// <summary>
        /// Uses the first ListView on the current page; `NotifyRowTapped` runs the same path as a
        /// tap on that row.
        /// </summary>
        private static void Linha(NavigationPage raiz, int indice)
        {
            ((IElementController)raiz.CurrentPage).Descendants().OfType<ListView>().First().NotifyRowTapped(indice, null);
        }

        /// <summary>
        /// Taps the news row, closes the detail it opens and returns the address the detail showed
        /// (null if no detail opened).
        /// </summary>
        private static string Noticia(NavigationPage raiz, int indice)
        {
            // The news detail opens as a modal, so the page watched is the top of the modal stack,
            // not the current page.
            var detalhe = Tocar<DetalheNoticiaInstitucionalViewModel>(() => raiz.Navigation.ModalStack.LastOrDefault(), () => Linha(raiz, indice));

            // Closes the detail and waits until the modal stack is empty. `?.` skips the close
            // when no detail opened.
            NaFila(async () =>
            {
                detalhe?.FecharNoticiaCommand.Execute(null);
                await Esperar(() => raiz.Navigation.ModalStack.Count == 0);
            });
            Assert.Empty(raiz.Navigation.ModalStack);
            // The detail's address, or null when no detail opened.
            return detalhe?.Url.Url;
        }

        private static void Voltar(NavigationPage raiz)
        {
            // Pops the root's top page on the queue.
            NaFila(() => raiz.PopAsync());
        }

        /// <summary>
        /// Runs the command and returns the address it handed to Device.OpenUri.
        /// </summary>
        private static string Link(System.Windows.Input.ICommand comando)
        {
            // Addresses opened earlier stay in the list, so only those added after this count
            // belong to the command.
            var antes = PlataformaHost.Servicos.EnderecosAbertos.Count;
            NaFila(async () =>
            {
                comando.Execute(null);
                // The wait ends once the command has handed at least one new address to the host.
                await Esperar(() => PlataformaHost.Servicos.EnderecosAbertos.Count > antes);
            });
            // The first new address, as its original text.
            return PlataformaHost.Servicos.EnderecosAbertos.Skip(antes).FirstOrDefault()?.OriginalString;
        }

        #endregion
    }
}
