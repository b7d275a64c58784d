/*
 * Drives the student app's "Mais" menu and what it opens (messages, finances, card, access
 * control, credentials, support, questionnaires, settings and remote links) through the host's
 * screen commands, as a user would. Each test starts the app with Abrir, which stores a kept login
 * and clears the questionnaire pages over Início. It then moves through the menu with Mais and
 * checks both the screen lines and the server data read through Ler. Tests that change server data
 * hold the live server objects they touch and restore them in a finally block, so the next test in
 * the shared collection finds the seed as it was. Dispose clears the stored app properties after
 * every test.
 */
extern alias servidor;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.ValsaZo.Aluno.Application;
using SELLEZO.ValsaZo.Aluno.Application.Interface.ViewModel;
using SELLEZO.ValsaZo.Aluno.Application.Page;
using SELLEZO.ValsaZo.Aluno.Application.Page.Graduacao.CPA;
using SELLEZO.ValsaZo.Aluno.Application.Page.MaisOpcoes.CredenciaisDeAcesso;
using SELLEZO.ValsaZo.Aluno.Application.Page.MaisOpcoes.Financeiro;
using SELLEZO.ValsaZo.Aluno.Application.ViewModel;
using SELLEZO.ValsaZo.Host;
using Xamarin.Forms;
using Xunit;
using AlunoCadastro = servidor::Server.Modelos.Aluno.AlunoCadastro;
using static SELLEZO.ValsaZo.Tests.AjudaTeste;
using static SELLEZO.ValsaZo.Tests.TelaTeste;

namespace SELLEZO.ValsaZo.Tests
{
    /// <summary>
    /// The student app's second half (jobs A11-A22 of JOBS.md) through its pages, with the host's
    /// finger and screen: each step is a host command on the element the screen shows, as a user types it
    /// at ./start.sh. Seed students: Pedro (graduação, 1234568) and Mariana (1234567), who share the
    /// message group of Estatística Aplicada.
    /// </summary>
    [Collection(ColecaoApp.Nome)]
    public class AlunoMaisTeste : IDisposable
    {
        /// <summary>
        /// The group's row text: it is tapped to open the group and also heads the second line of
        /// the expected group list.
        /// </summary>
        private const string Estatistica = "EST-V1 - Estatística Aplicada";

        public void Dispose()
        {
            // Without this, the kept login and flags one test stores would make the next test's
            // start enter already logged in.
            ApplicationAlunoProperties.ClearAllProperties();
        }

        [Fact]
        public void Mensagens_GruposRecebidasLerDestinatariosEExcluirUma()
        {
            // Ler hands back the live server object, so the read mark and the delete flag can be
            // checked later and reset in the finally block.
            var destinatario = Ler(d => d.Aluno.Mensagens.Single(m => m.CodigoMensagem == 6).Destinatarios.Single(x => x.CodigoMensagemDestinatario == 11));

            try
            {
                Abrir(Pedro);
                Mais("Mensagens");
                // Pulling the list loads the groups. The first group shows one unread message and
                // the virtual class shows none.
                var tela = Fazer("atualizar", "lista (puxar para atualizar)");
                Assert.Equal(new[] { "CG-M1 - Contabilidade Gerencial | Administração - Manhã - 2/2026 | Não lidas: | 1", Estatistica + " | Turma virtual - 2/2026" }, Linhas(tela));

                // Opening one group and going back before the other checks that the group opened
                // second shows only its own message.
                Fazer("linha", "CG-M1");
                Fazer("voltar");
                tela = Fazer("linha", Estatistica);
                Assert.Equal(new[] { "07/12 - Fernanda Rocha Campos | Avaliação 2 remarcada para 19/12" }, Linhas(tela));
                Fazer("voltar");

                tela = Fazer("linha", "CG-M1");
                Assert.Equal(new[] { "12/11 - Fernanda Rocha Campos | Estudo de caso 2 disponível | Nova" }, Linhas(tela));
                // Opening the message marks this recipient's copy as read on the server, so
                // DataLeitura is no longer null.
                tela = Fazer("linha", "Estudo de caso 2");
                Assert.Contains("texto \"O estudo de caso 2 já está no material didático. Leiam antes da aula de quarta.\"", tela.Texto);
                Assert.NotNull(Ler(d => destinatario.DataLeitura));

                tela = Fazer("tocar", "botão \"Ver destinatários\"");
                Assert.Equal(new[] { "Pedro Henrique Alves", "Thiago Nunes Barros" }, Linhas(tela));
                Fazer("tocar", "botão \"Fechar\"");

                // Deleting asks for confirmation first, then shows a success alert; only after OK
                // does the app return to the history page.
                Fazer("tocar", "barra \"Excluir\"");
                Fazer("responder", resto: "Sim");
                Assert.Equal("Mensagem excluída com sucesso.", AlertasHost.Atual?.Mensagem);
                tela = Fazer("responder", resto: "OK");
                Assert.IsType<HistoricoMensagensPage>(Pagina);
                Assert.Empty(Linhas(tela));
                // The delete marks only this recipient's entry as Excluida, which is why the
                // group's list is now empty.
                Assert.True(Ler(d => destinatario.Excluida));
            }
            finally
            {
                // Restores the recipient to unread and not deleted, so the seed still has one
                // unread message for the next run.
                Ler(d => { destinatario.Excluida = false; destinatario.DataLeitura = null; return true; });
            }
        }

        [Fact]
        public void Mensagens_NovaParaUmaColegaFicaNasEnviadasDeleENasRecebidasDela()
        {
            // The next free message code, taken before sending: every message at or above it was
            // created by this test and is removed at the end.
            var codigo = Ler(d => d.Aluno.ProximoCodigoMensagem());

            try
            {
                AbrirGrupo(Pedro, Estatistica);
                Fazer("tocar", "barra \"Nova\"");
                Fazer("tocar", "botão \"Selecionar destinatários\"");
                Fazer("linha", "Mariana Costa Ribeiro");
                var tela = Fazer("tocar", "botão \"Confirmar\"");
                // After confirming, the chosen recipient's first name appears on the compose page.
                Assert.Contains("texto \"Mariana\"", tela.Texto);
                Fazer("digitar", "entrada \"Assunto\"", "Trabalho de estatística");
                Fazer("digitar", "editor \"Mensagem\"", "Vamos fazer o trabalho juntos?");
                Fazer("tocar", "barra \"Enviar\"");
                Assert.Equal("Mensagem enviada com sucesso.", AlertasHost.Atual?.Mensagem);
                Fazer("responder", resto: "OK");

                // The second segment lists sent messages; the new one is on top with today's date
                // and the recipient's name.
                tela = Fazer("escolher", "segmentos", "2");
                Assert.Equal(DateTime.Today.ToString("dd/MM") + " - Mariana Costa Ribeiro | Trabalho de estatística", Linhas(tela)[0]);

                // Opening the same group as the other student shows the message in her received
                // list, with its body and the sender's name.
                AbrirGrupo(Mariana, Estatistica);
                tela = Fazer("linha", "Trabalho de estatística");
                Assert.Contains("texto \"Vamos fazer o trabalho juntos?\"", tela.Texto);
                Assert.Contains("texto \"Pedro Henrique Alves\"", tela.Texto);
            }
            finally
            {
                Ler(d => d.Aluno.Mensagens.RemoveAll(m => m.CodigoMensagem >= codigo));
            }
        }

        [Fact]
        public void Financeiro_ParcelasEmAberto_AtrasoOfereceRenegociar_BoletoCopiaLinhaEAbrePdf_CancelarEnvio()
        {
            Abrir(Mariana);
            Mais("Financeiro");
            var tela = Fazer("linha", "Emissão do Boleto");
            // Three open installments, the first overdue; the overdue one is what the
            // renegotiation button on this page concerns.
            Assert.Equal(new[] { "Parcela | 12 | 2/2026 | Vencimento: | 10/12/26 | Pagamento até: | 10/12/26 | Mariana Costa Ribeiro | Em atraso", "Parcela | 1 | 2/2026 | Vencimento: | 28/12/26 | Pagamento até: | 28/12/26 | Mariana Costa Ribeiro | Em aberto", "Parcela | 1 | 1/2027 | Vencimento: | 10/01/27 | Pagamento até: | 15/01/27 | Mariana Costa Ribeiro | Em aberto" }, Linhas(tela));

            Fazer("tocar", "botão \"Negociar parcelas em atraso com cartão\"");
            // Both buttons open web pages built from the stored matricula and origin 1, the origin
            // Abrir sets.
            Assert.Equal("https://sga.zenderen.example/financeiro/negociacao-cartao?matricula=1234567&origem=1", Aberto);
            Fazer("tocar", "botão \"Cancelar o envio do boleto pelos Correios\"");
            Assert.Equal("https://sga.zenderen.example/financeiro/cancelar-envio-correios?matricula=1234567&origem=1", Aberto);

            tela = Fazer("linha", "1/2027");
            Assert.Contains("texto \"1.945,80\"", tela.Texto);
            // The typeable line is read from the element whose description starts with that
            // prefix, as the text between its first pair of quotes.
            var linhaDigitavel = Elemento("34191.").Descricao.Split('"')[1];
            Fazer("tocar", "botão \"COPIAR\"");
            // COPIAR must put exactly that line on the clipboard.
            Assert.Equal(linhaDigitavel, Copiado);

            // The Android notice comes once, before the PDF opens in the browser.
            Fazer("tocar", "botão \"Exibir boleto em PDF\"");
            // The notice is an alert that must be answered before the browser gets the PDF
            // address.
            Assert.StartsWith("Em alguns aparelhos Android", AlertasHost.Atual?.Mensagem);
            Fazer("responder", resto: "Ok");
            var pdf = Aberto;
            Assert.StartsWith("https://portal.example/MobileApi/v4/aluno/BaixarBoletoPDF/", pdf);
            Fazer("tocar", "botão \"Exibir boleto em PDF\"");
            Assert.Null(AlertasHost.Atual);
            // The second tap shows no notice, and the address it opens differs from the first one.
            Assert.NotEqual(pdf, Aberto);
        }

        [Fact]
        public void NegociacaoComCartao_SemEscolhaAvisa_ResumoSomaAsEscolhidas_PagamentoNegociaOsTitulos()
        {
            // The two installments the negotiation covers, held as live objects so their status
            // can be checked and set back to Aberto at the end.
            var titulos = Ler(d => d.Aluno.Alunos.Single(a => a.Login == Mariana.Matricula).Titulos.Where(t => t.SeqTitulo == 600103 || t.SeqTitulo == 600104).ToList());

            try
            {
                Abrir(Mariana);
                Mais("Financeiro");
                var tela = Fazer("linha", "Negociação com cartão");
                Assert.Equal(2, Linhas(tela).Count);
                Fazer("tocar", "botão \"Gerar resumo de pagamento\"");
                // With no box checked, generating the summary only warns and stays on the page.
                Assert.Equal("Favor selecionar ao menos uma parcela.", AlertasHost.Atual?.Mensagem);
                Fazer("responder", resto: "Ok");

                // Each call toggles a box still described as unchecked. After the first toggle
                // that box no longer matches, so the second call checks the other box.
                Fazer("alternar", "caixa: desmarcada");
                Fazer("alternar", "caixa: desmarcada");
                tela = Fazer("tocar", "botão \"Gerar resumo de pagamento\"");
                Assert.IsType<ResumoNegociacaoPage>(Pagina);
                // The summary totals both installments; paying in one installment costs the total,
                // while six installments cost more.
                Assert.Contains("texto \"R$ 3.836,30\"", tela.Texto);
                Assert.Contains("texto \"R$ 3.836,30 em até 1x.\"", tela.Texto);
                Assert.Contains("texto \"R$ 3.932,20 em até 6x.\"", tela.Texto);

                Fazer("tocar", "botão \"Realizar Pagamento\"");
                Assert.Equal("Para efetuar o pagamento, você será direcionado para fora do aplicativo.", AlertasHost.Atual?.Mensagem);
                Fazer("responder", resto: "OK");
                Assert.StartsWith("https://pagamentos.zenderen.example/checkout/", Aberto);
                // The checkout address ends with the value in invariant decimal form (a dot, no
                // thousands separator) and the matricula.
                Assert.EndsWith("?valor=3836.30&matricula=1234567", Aberto);
                // Confirming the payment marks both installments as Negociado on the server.
                Assert.All(titulos, t => Assert.Equal("Negociado", Ler(d => t.Situacao)));
            }
            finally
            {
                // Resets both installments and removes every negotiation of this login, so the
                // renegotiation list has two rows again.
                Ler(d => { titulos.ForEach(t => t.Situacao = "Aberto"); return d.Aluno.Negociacoes.RemoveAll(n => n.Login == Mariana.Matricula); });
            }
        }

        [Fact]
        public void ConcessaoDeBolsas_TermosDoAlunoETocarUmAbreAAdesaoDele()
        {
            Abrir(Mariana);
            Mais("Financeiro");
            var tela = Fazer("linha", "Concessão de bolsas");
            // Two terms: one awaiting adhesion, one already adhered.
            Assert.Equal(new[] { "Bolsa de mérito acadêmico - 30% | Mensalidade - Engenharia de Software | Validade: | 1 | / | 2027 | 30% | Aguardando adesão", "Bolsa de mérito acadêmico - 30% | Mensalidade - Engenharia de Software | Validade: | 2 | / | 2026 | 30% | Aderido" }, Linhas(tela));

            tela = Fazer("linha", "Aguardando adesão");
            Assert.Equal("https://sga.zenderen.example/bolsas/termo/7102/adesao?tipo=1&matricula=1234567", Aberto);
            // After the tap the list must not be left in its refreshing state.
            Assert.DoesNotContain("(atualizando)", tela.Texto);
        }

        [Fact]
        public void CarteirinhaVirtual_MostraADoAluno()
        {
            Abrir(Mariana);
            var tela = Mais("Carteirinha Virtual");
            Assert.Contains("web: html \"Carteirinha virtual ZENDEREN Minas Mariana Costa Ribeiro Matrícula: 1234567 Engenharia de Software", tela.Texto);
        }

        [Fact]
        public void ControleDeAcesso_PaginaDoEstacionamentoComOTokenDoMinuto()
        {
            Abrir(Mariana);
            var antes = DateTime.Now;
            var tela = Mais("Controle de Acesso");
            // Expected tokens are the lowercase hex MD5 of the person code, a plus sign and the
            // time to the minute. Both the time before and after opening are tried, so the test
            // still passes when a minute boundary falls inside the step.
            var tokens = new[] { antes, DateTime.Now }.Select(h => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("810101+" + h.ToString("yyyy-MM-dd_HH:mm")))).ToLowerInvariant());
            Assert.Contains(tokens, t => tela.Texto.Contains("web: https://www.portal-academico.example/sga4/SilverStream/Pages/pgAln_AcessoEstacionamento.html?login=810101&token=" + t + "&origem=1"));
        }

        [Fact]
        public void Credenciais_ListaELinkDoProduto_TrocaDeSenhaPedeOitoCaracteresEAsDuasIguais()
        {
            // With no stored e-mail password, the change made later is the only one the server can
            // hold.
            Ler(d => d.Aluno.SenhasEmail.Remove(Mariana.Matricula));

            try
            {
                Abrir(Mariana);
                var tela = Mais("Credenciais de acesso");
                // Three credentials, one per line, each with its description and user name.
                Assert.Equal("E-mail institucional | Conta de e-mail ZENDERENMail. | Usuário: mariana.ribeiro@aluno.zenderen.example\nCanvas | Ambiente virtual de aprendizagem. | Usuário: 1234567\nRede Wi-Fi | Rede ZENDEREN-Academico, em todas as unidades. | Usuário: 1234567", string.Join("\n", Linhas(tela)));
                Fazer("tocar", "botão \"Aplicativo Canvas Student\"");
                Assert.Equal("https://canvas.zenderen.example/app", Aberto);

                Fazer("tocar", "botão \"Trocar senha\"");
                Assert.IsType<AlterarSenhaPage>(Pagina);

                // Both password entries are empty and match the same selector: the first call
                // fills one, and the second call fills the other, still empty.
                Fazer("digitar", "(senha): \"\"", "curta12");
                tela = Fazer("digitar", "(senha): \"\"", "curta12");
                // "curta12" has seven characters, under the eight required, so the button stays
                // disabled even though both entries are equal.
                Assert.Contains("botão \"Alterar senha\" (desabilitado)", tela.Texto);
                // Both entries now show seven masks; each call retypes one of them, with different
                // ten-character passwords.
                Fazer("digitar", "(senha): \"*******\"", "novaSenha1");
                Fazer("digitar", "(senha): \"*******\"", "novaSenha2");
                Fazer("tocar", "botão \"Alterar senha\"");
                Assert.Equal("Senha não está igual a senha de confirmação.", AlertasHost.Atual?.Mensagem);
                Fazer("responder", resto: "OK");
                // The mismatch only alerts; nothing reaches the server.
                Assert.False(Ler(d => d.Aluno.SenhasEmail.ContainsKey(Mariana.Matricula)));

                // After the eye toggle, only one entry is still shown as ten masks. Typing
                // "novaSenha1" there makes both entries equal.
                Fazer("tocar", "eye_view");
                Fazer("digitar", "(senha): \"**********\"", "novaSenha1");
                Fazer("tocar", "botão \"Alterar senha\"");
                Assert.Equal("Senha alterada com sucesso", AlertasHost.Atual?.Mensagem);
                Fazer("responder", resto: "OK");
                Assert.Equal("novaSenha1", Ler(d => d.Aluno.SenhasEmail[Mariana.Matricula].Senha));
            }
            finally
            {
                Ler(d => d.Aluno.SenhasEmail.Remove(Mariana.Matricula));
            }
        }

        [Fact]
        public void SuporteTecnico_AbreOChamadoDoAluno()
        {
            Abrir(Mariana);
            var tela = Mais("Suporte técnico");
            Assert.Contains("web: https://suporte.zenderen.example/abrir-chamado?perfil=Aluno&usuario=1234567", tela.Texto);
        }

        [Fact]
        public void Questionarios_PendenteNoInicio_CpaDepois_MaisMostraEmCasaEQuestionarios()
        {
            // Left open so the banner and then the CPA page can be checked in the order they
            // appear over Início.
            Abrir(Mariana, fecharQuestionarios: false);
            Assert.IsType<BannerPage>(Pagina);
            var tela = Fazer("tocar", "botão \"Responder\"");
            Assert.Contains("web: https://pesquisas.zenderen.example/emcasa?matricula=1234567", tela.Texto);
            Fazer("voltar");

            // Leaving the banner reveals the CPA page underneath; its image button opens the
            // evaluation in the browser.
            Assert.IsType<CPAPage>(Pagina);
            Fazer("tocar", "botão \"imagem");
            Assert.Equal("https://cpa.zenderen.example/avaliacao/2026-2?matricula=1234567", Aberto);

            // The questionnaire items in Mais reopen the same two pages: the questionnaires row
            // opens the CPA page and the other item opens the banner.
            tela = Fazer("aba", "aba \"Mais\"");
            Assert.Contains("ZENDEREN Em Casa", Linhas(tela));
            Fazer("linha", "Questionários");
            Assert.IsType<CPAPage>(Pagina);
            Fazer("tocar", "botão \"Fechar\"");
            Fazer("linha", "ZENDEREN Em Casa");
            Assert.IsType<BannerPage>(Pagina);
            Fazer("tocar", "botão \"Fechar\"");
        }

        [Fact]
        public void Configuracoes_PerfilNotificacoesManterConectadoWiFiEDetalhesCopiados()
        {
            Abrir(Mariana);
            var tela = Mais("Configurações");
            // Carriage returns are removed so the name and matricula lines match whatever line
            // ending the screen text uses.
            Assert.Contains("texto \"Mariana Costa Ribeiro\"\n  texto \"1234567\"", tela.Texto.Replace("\r", ""));

            // Turning notifications off changes both the local property and the device's flag on
            // the server.
            Fazer("alternar", "chave: ligada");
            Assert.False(ApplicationAlunoProperties.ReceberNotificacoesAluno);
            Assert.False(Ler(d => d.Aluno.Dispositivos[MensageriaHost.TokenDispositivo].NotificacoesSGA));
            // The notification switch now shows as off, so this same selector matches the next
            // switch still on. Its effect shows at the end, where KeepConnectedAluno is false.
            Fazer("alternar", "chave: ligada");
            Fazer("tocar", "botão \"Configurar o Wi-Fi\"");
            Assert.Equal("https://www.zenderen.example/wifi/configuracao", Aberto);

            tela = Fazer("tocar", "botão \"Detalhes do dispositivo\"");
            Assert.Contains("Versão do aplicativo: v. 2.3.04", tela.Texto);
            Fazer("tocar", "botão \"Copiar configurações\"");
            // The copied device details begin with the model and include the app version shown on
            // the page.
            Assert.StartsWith("Modelo: ", Copiado);
            Assert.Contains("Versão do aplicativo: v. 2.3.04", Copiado);
            Fazer("voltar");
            Fazer("voltar");
            Assert.False(ApplicationAlunoProperties.KeepConnectedAluno);
        }

        [Fact]
        public void MaisLinks_AbremOsEnderecosDaConfiguracaoRemota_LidaDeNovoACadaInicio()
        {
            // Held live so the test can change its address on the server and set it back in the
            // finally block.
            var ouvidoria = Ler(d => d.Aluno.Configuracao.Single(c => c.Type == "Ouvidoria"));

            try
            {
                Abrir(Mariana);
                // Each pair is a Mais item and the address it must open, as read from the remote
                // configuration at start.
                foreach (var (item, endereco) in new[]
                {
                    ("Guia do Aluno", "https://www.zenderen.example/guia-do-aluno"),
                    ("Fale conosco", "https://atendimento.zenderen.example/aluno"),
                    ("Ouvidoria", "https://www.zenderen.example/ouvidoria"),
                    ("Configurar o Wi-Fi", "https://www.zenderen.example/wifi/configuracao"),
                    ("Calendário acadêmico", "https://www.zenderen.example/calendario-academico"),
                    ("ZENDEREN Carreiras", "https://carreiras.zenderen.example/entrar?perfil=Aluno&email=mariana.ribeiro%40aluno.zenderen.example"),
                })
                {
                    Mais(item);
                    Assert.Equal(endereco, Aberto);
                }

                // The next start reads the configuration again: the item opens the address it has now.
                Ler(d => ouvidoria.Url = "https://www.zenderen.example/ouvidoria/nova");
                // A new start reads the configuration again, so the item now opens the changed
                // address.
                Abrir(Mariana);
                Mais("Ouvidoria");
                Assert.Equal("https://www.zenderen.example/ouvidoria/nova", Aberto);
            }
            finally
            {
                Ler(d => ouvidoria.Url = "https://www.zenderen.example/ouvidoria");
            }
        }

        #region Ajuda

        /// <summary>
        /// Matricula, password and person code. The person code goes to CodigoPessoa, and for the
        /// second student it is also the code in the access-control token.
        /// </summary>
        private static readonly (string Matricula, string Senha, string Pessoa) Pedro = ("1234568", "senha1234", "810102");

        private static readonly (string Matricula, string Senha, string Pessoa) Mariana = ("1234567", "aluno@2025", "810101");

        /// <summary>
        /// A start with the student's login kept (as "Manter conectado" leaves it, notifications on):
        /// waits for the tabs and, unless told otherwise, closes the questionnaire banners and the CPA
        /// page that open over Início.
        /// </summary>
        private static void Abrir((string Matricula, string Senha, string Pessoa) aluno, bool fecharQuestionarios = true)
        {
            // The financial menu is one instance, built once for the origin of the first student who opens
            // it (a stricto student's in an earlier test); a new process builds it anew.
            ((MaisOpcoesViewModel)SELLEZOIocContainer.Current.Resolve<IMaisOpcoesFinanceiroViewModel>()).Items.Clear();
            // These stored values stand for a login kept by an earlier session. With them the
            // start goes straight to the student tabs.
            ApplicationAlunoProperties.KeepConnectedAluno = true;
            ApplicationAlunoProperties.UserNameAluno = aluno.Matricula;
            ApplicationAlunoProperties.PasswordAluno = aluno.Senha;
            ApplicationAlunoProperties.CodigoPessoa = aluno.Pessoa;
            ApplicationAlunoProperties.Origem = "1";
            ApplicationAlunoProperties.ReceberNotificacoesAluno = true;
            // Forces Início to do its first load again. The loop below waits on this flag.
            InicioViewModel.IsFirstLoading = true;
            // Drops dialogs left over from an earlier test, so the first alert seen belongs to
            // this start.
            AlertasHost.Limpar();
            // The start is queued through NaFila; the "mostrar" step that follows brings up its
            // first screen.
            NaFila(() =>
            {
                AmbienteTeste.IniciarApp();
                return Task.CompletedTask;
            });
            Fazer("mostrar");

            // At most ten rounds. Each round either waits for the first load or closes a banner or
            // CPA page on top. When fecharQuestionarios is false, the loop only waits for the load
            // and leaves those pages open.
            for (var volta = 0; volta < 10 && (InicioViewModel.IsFirstLoading || (fecharQuestionarios && (Pagina is BannerPage || Pagina is CPAPage))); volta++)
            {
                Fazer(fecharQuestionarios && (Pagina is BannerPage || Pagina is CPAPage) ? "tocar" : "esperar", fecharQuestionarios && (Pagina is BannerPage || Pagina is CPAPage) ? "botão \"Fechar\"" : null);
            }
        }

        /// <summary>
        /// Switches to the Mais tab and taps the named row, returning the screen that row leads to.
        /// </summary>
        private static TelaHost Mais(string item)
        {
            Fazer("aba", "aba \"Mais\"");
            return Fazer("linha", item);
        }

        /// <summary>
        /// Opens the student's app, refreshes the message groups and enters the named group.
        /// </summary>
        private static TelaHost AbrirGrupo((string Matricula, string Senha, string Pessoa) aluno, string grupo)
        {
            Abrir(aluno);
            Mais("Mensagens");
            Fazer("atualizar", "lista (puxar para atualizar)");
            return Fazer("linha", grupo);
        }

        /// <summary>
        /// The last address the app handed to the browser, and the text it last copied.
        /// </summary>
        private static string Aberto => PlataformaHost.Servicos.EnderecosAbertos.LastOrDefault()?.OriginalString;

        /// <summary>
        /// Blocks on the host clipboard's async read to return the last copied text.
        /// </summary>
        private static string Copiado => new ClipboardHost().PlatformGetTextAsync().Result;

        #endregion
    }
}
