/*
 * Exercises the student services end to end. Each test resolves a service interface from the
 * process-wide IoC container through Servico, calls it inside Executar with a token from
 * TokenHelper.Renew, and checks the returned DTOs or data read back through Ler. All tests share
 * one collection, so they run against the same server data and container. Several tests change
 * that data, such as deleting a message, registering a justification or saving a negotiation, and
 * only some undo it in finally blocks. Connectivity is a static switch, so a test that turns it
 * off must turn it back on before it leaves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using SELLEZO.Framework.Mobile.Droid1;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.Model.Interfaces;
using SELLEZO.Framework.Mobile.Service.Interface;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Core.Enumerators;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.ValsaZo.Aluno.Services.DTO;
using SELLEZO.ValsaZo.Aluno.Services.DTO.Graduacao.Questionarios;
using SELLEZO.ValsaZo.Aluno.Services.Enumerators;
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using SELLEZO.ValsaZo.Aluno.Services.Interface;
using SELLEZO.ValsaZo.Aluno.Services.Interface.Graduacao;
using SELLEZO.ValsaZo.Aluno.Services.Interface.StrictoSensu;
using Xunit;
using static SELLEZO.ValsaZo.Tests.AjudaTeste;

namespace SELLEZO.ValsaZo.Tests
{
    /// <summary>
    /// The student services (part 011) as AlunoServiceModule registers them, against the
    /// stand-in, with the token the app builds (TokenHelper.Renew through MainActivity's IValidarToken).
    /// Seed student: Mariana (graduação, matrícula 1234567, person 810101); stricto: Carla.
    /// </summary>
    [Collection(ColecaoApp.Nome)]
    public class AlunoServicosTeste
    {
        /// <summary>
        /// Login and password of the graduação seed student; the shared Token and the tokens built
        /// for a wrong password both start from these.
        /// </summary>
        private const string Matricula = "1234567";
        private const string Senha = "aluno@2025";

        /// <summary>
        /// Built once when the class is first used, so every test sends the same token; tests that
        /// need another user, a bad password or the stricto login call Renew themselves.
        /// </summary>
        private static readonly string Token = TokenHelper.Renew(Matricula, Senha, "1");

        [Fact]
        public void Login_OrigensSemTokenEVerificarLoginDevolveOAluno()
        {
            var servico = Servico<IInformacoesUsuarioService>();

            // BuscarListaDeOrigem takes no token because the origins are read before anyone logs
            // in; origin 1 must be among them.
            Assert.Contains(Executar(() => servico.BuscarListaDeOrigem()), o => o.CodOrigem == 1);
            var usuario = Executar(() => servico.RecuperarInformacoesUsuario(Token));

            Assert.Equal("Mariana Costa Ribeiro", usuario.NomeAluno);
            Assert.Equal(810101, usuario.CodigoPessoa);
        }

        [Fact]
        public void Erros_FalhaDoEnvelopeViraErroComATextoDoServidor_401ViraUsuarioInvalido()
        {
            var servico = Servico<IAlunoTurmaService>();

            // Class 999 has no record on the server, and the exception message must carry the
            // server's text unchanged.
            Assert.Equal("Turma não encontrada para o aluno.", Assert.Throws<AlunoServiceErrorException>(() => Executar(() => servico.RecuperaAlunoTurma(Token, 999))).Message);
            // The same login renewed with a wrong password must be refused as an invalid user, not
            // as a generic service error.
            Assert.Throws<UsuarioInvalidoException>(() => Executar(() => servico.RecuperaAlunoTurma(TokenHelper.Renew(Matricula, "senha-errada", "1"), 770101)));
        }

        [Fact]
        public void Tentativas_FalhaPassageiraRepete_FalhaQuePersisteViraOErroDoServico()
        {
            var servico = Servico<IDadosFinanceirosService>();

            try
            {
                // The call is made while disconnected, and the switch comes back on before the
                // lambda returns; NotEmpty below can only hold if the service tries again after
                // that first failure.
                var parcelas = Executar(() =>
                {
                    ConectividadeHost.Conectado = false;
                    var chamada = servico.BuscarParcelasPagamento(Token);
                    ConectividadeHost.Conectado = true;
                    return chamada;
                });
                Assert.NotEmpty(parcelas);

                // The link now stays down for every attempt. Assert.Throws matches the exact type,
                // so the service must give up with a plain Exception carrying its own message.
                ConectividadeHost.Conectado = false;
                Assert.Equal("Ocorreu um erro ao carregar os dados financeiros. Tente novamente.", Assert.Throws<Exception>(() => Executar(() => servico.BuscarParcelasPagamento(Token))).Message);
            }
            finally
            {
                // Restores the static switch even when an assertion failed, so later tests in the
                // collection are not left offline.
                ConectividadeHost.Conectado = true;
            }
        }

        [Fact]
        public void Disciplinas_ListaEPlanoDeEnsino()
        {
            var servico = Servico<IDisciplinaService>();

            // Single throws if class 770101 appears zero times or more than once in the student's
            // list.
            var disciplina = Executar(() => servico.RecuperaDisciplinas(Token)).Single(d => d.CodTurma == 770101);
            Assert.Equal("Algoritmos e Estruturas de Dados II", disciplina.NomeDisciplina);

            // The teaching-plan URL is built from the discipline's SeqPlano, which must close the
            // path.
            Assert.EndsWith("/aluno/PlanoEnsino/" + disciplina.SeqPlano, Executar(() => servico.RecuperarUrlPlanoEnsino(Token, disciplina.SeqPlano)));
        }

        [Fact]
        public void NotaEFrequencia_AtividadesETotaisDaDisciplina()
        {
            var turma = Executar(() => Servico<IAlunoTurmaService>().RecuperaAlunoTurma(Token, 770101));

            Assert.Equal("Algoritmos e Estruturas de Dados II", turma.NomeDisciplina);
            Assert.Equal(72, turma.TotalAulas);
            // Nota goes through Convert.ToDecimal so that 21.5 is compared as an exact decimal,
            // whatever form the DTO holds it in.
            Assert.Contains(turma.Atividades, a => a.Nome == "Prova 1" && Convert.ToDecimal(a.Nota) == 21.5m);
        }

        [Fact]
        public void RetificacaoDeFalta_ListaFaltasEnviaJustificativaEFicaRegistrada()
        {
            var servico = Servico<IAlunoTurmaService>();
            // Absence 9100103 must exist once and still accept a retification request before
            // anything is sent.
            var falta = Executar(() => servico.RecuperarFaltas(Token, Matricula, "51201")).Single(f => f.SeqAula == 9100103);
            Assert.True(falta.PermiteRegistrarRetificacao);

            // Another student's call just before: the request goes as Mariana (its token), not as the header that call left.
            Executar(() => servico.RecuperaAlunoTurma(TokenHelper.Renew("1234568", "senha1234", "1"), 771201));
            // An empty string is the success answer for registering the request.
            Assert.Equal(string.Empty, Executar(() => servico.RegistrarSolictacaoDeRetificacaoDaFalta(Token, "9100103", "Atestado médico entregue na secretaria.")));

            // Reads the absences again; Assert.Single requires exactly one retification entry on
            // that absence, and its text must be the justification just sent.
            falta = Executar(() => servico.RecuperarFaltas(Token, Matricula, "51201")).Single(f => f.SeqAula == 9100103);
            Assert.Equal("Atestado médico entregue na secretaria.", Assert.Single(falta.FaltaComRetificacao).DescricaoJustificativaRetificacaoFalta);
        }

        [Fact]
        public void Horarios_SemanaDoDiaEAOutraSemana()
        {
            var servico = Servico<IHorarioService>();
            // This day is a Monday. The queries below ask for the Wednesday of that week (+2 days)
            // and the Wednesday of the next week (+9 days), so the service must map any weekday to
            // its whole week.
            var segunda = new DateTime(2026, 11, 16);

            var semana = Executar(() => servico.RecuperaHorarios(Token, Matricula, segunda.AddDays(2)));
            var seguinte = Executar(() => servico.RecuperaHorarios(Token, Matricula, segunda.AddDays(9)));

            // The discipline's class falls on the Tuesday (+1 day) at 19:00.
            Assert.Contains(semana, h => h.NomeDisciplina == "Algoritmos e Estruturas de Dados II" && h.DataInicio == segunda.AddDays(1).AddHours(19));
            // InRange is inclusive, so every entry must lie between this Monday and the next
            // Monday.
            Assert.All(semana, h => Assert.InRange(h.DataInicio, segunda, segunda.AddDays(7)));
            // The next week's schedule must be this week's shifted by exactly seven days, item by
            // item and in the same order.
            Assert.Equal(semana.Select(h => h.DataInicio.AddDays(7)), seguinte.Select(h => h.DataInicio));
            // A refusal of the server is an error, not a week without classes.
            Assert.Throws<AlunoServiceErrorException>(() => Executar(() => servico.RecuperaHorarios(Token, "7654321", segunda)));
        }

        [Fact]
        public void Calendario_EventosDoSemestre()
        {
            // The month 7 and the year are passed as given; every event that comes back must fall
            // in July through December of that year.
            var eventos = Executar(() => Servico<ICalendarioService>().RecuperaCalendarioSemestreAtual(Token, 7, 2026));

            Assert.Contains(eventos, e => e.Titulo == "Prova 1" && e.NomeDisciplina == "Banco de Dados" && e.Data == new DateTime(2026, 10, 8));
            Assert.All(eventos, e => Assert.InRange(e.Data, new DateTime(2026, 7, 1), new DateTime(2026, 12, 31)));
        }

        [Fact]
        public void MaterialDidatico_PastaEArquivos()
        {
            var servico = Servico<IMaterialDidaticoService>();

            // Parent code 0 lists the top level of class 770101, where exactly one item has Tipo
            // 0. Its CodMaterial is then used as the parent to list what it holds.
            var pasta = Executar(() => servico.BuscarListaMateriais(Token, 770101, 0)).Single(m => m.Tipo == 0);
            var arquivos = Executar(() => servico.BuscarListaMateriais(Token, 770101, pasta.CodMaterial));

            Assert.Equal("Listas de exercícios", pasta.Titulo);
            // Items inside the folder with Tipo 1 must be files with a non-empty Url.
            Assert.Contains(arquivos, m => m.Tipo == 1 && m.Titulo == "Lista 1 - Árvores AVL.pdf" && !string.IsNullOrEmpty(m.Url));
        }

        [Fact]
        public void Financeiro_ParcelasEmAbertoEBoletoDeUma()
        {
            var servico = Servico<IDadosFinanceirosService>();

            // Flattens situations into installments, then into bills, then into title numbers:
            // title 600105 must be payable and 600101 must not appear.
            var titulos = Executar(() => servico.BuscarParcelasPagamento(Token)).SelectMany(s => s.Parcelas).SelectMany(p => p.Boletos).Select(b => b.SeqTitulo).ToList();
            Assert.Contains(600105, titulos);
            Assert.DoesNotContain(600101, titulos);

            // The bill detail for an open title must include its typeable line.
            var boleto = Executar(() => servico.BuscarDetalheBoleto(Token, 600105, 3002, string.Empty, string.Empty));
            Assert.False(string.IsNullOrEmpty(boleto.LinhaDigitavel));
        }

        [Fact]
        public void NegociacaoComCartao_ParcelasCifradasSalvaEPagamentoDecifrado()
        {
            var servico = Servico<IDadosFinanceirosService>();

            // The card list must offer installments that come from title 600103.
            var parcelas = Executar(() => servico.BuscarParcelasPagamentoCartao(Token)).ToList();
            Assert.Contains(parcelas, p => p.SeqTituloOrigem == 600103);

            // Keeps a reference to the title object in the server data so that the finally block
            // can put its situation back.
            var titulo = Ler(d => d.Aluno.Alunos.Single(a => a.Login == Matricula).Titulos.Single(t => t.SeqTitulo == 600103));

            try
            {
                // Saves only the installments of title 600103, and then paying must return a
                // checkout address.
                Assert.True(Executar(() => servico.SalvarParcelasNegociacao(Token, parcelas.Where(p => p.SeqTituloOrigem == 600103).ToList())));
                Assert.StartsWith("https://pagamentos.zenderen.example/checkout/", Executar(() => servico.EfetivarPagamento(Token)));
            }
            finally
            {
                // Puts the title back to open and removes every negotiation of this login, so the
                // other financial tests see the seed state again; RemoveAll's count is only what
                // Ler returns.
                Ler(d => { titulo.Situacao = "Aberto"; return d.Aluno.Negociacoes.RemoveAll(n => n.Login == Matricula); });
            }
        }

        [Fact]
        public void Bolsa_TermosEEnderecoDeAdesaoCifrado()
        {
            var servico = Servico<IDadosFinanceirosService>();
            var termo = Executar(() => servico.BuscarTermoConcessaoBolsa(Token)).First();

            // The adhesion address comes back encrypted. DecryptyForURL reverses it before the
            // prefix check, which uses the term's own sequence number.
            var endereco = SELLEZOSecTokenHelper.DecryptyForURL(Executar(() => servico.RecuperarUrlAdesaoDeBolsa(Token, termo.TipoGrupoTermoConcessao.ToString(), termo.SeqTermoConcessaoBolsa.ToString())));

            Assert.StartsWith("https://sga.zenderen.example/bolsas/termo/" + termo.SeqTermoConcessaoBolsa + "/adesao", endereco);
        }

        [Fact]
        public void Mensagens_GruposRecebidasLerEExcluir()
        {
            var servico = Servico<IComunicacaoService>();
            // The matrícula parsed as an int must map to person 810101, the code the later group
            // query needs.
            var pessoa = Executar(() => servico.RecuperarCodigoPessoaAluno(Token, int.Parse(Matricula)));
            Assert.Equal(810101, pessoa);

            // Group 4101 must appear exactly once; its CodigoParticipante is the student's
            // participant code for the inbox query.
            var grupo = Executar(() => servico.BuscarDadosGrupoMensagem(Token, new GruposMensagemParametroDTO(0, pessoa, 3, TipoAplicacao.Aluno))).Single(g => g.CodigoGrupo == 4101);
            // Message 1 is then opened and deleted by its recipient code, not by the message code.
            var recebida = Executar(() => servico.BuscarMensagensRecebidasGrupo(Token, new BuscarMensagensParametroDTO(grupo.CodigoParticipante, 4101, TipoAplicacao.Aluno))).Single(m => m.CodigoMensagem == 1);
            Assert.Equal("Trabalho prático 2 - enunciado", Executar(() => servico.BuscarMensagem(Token, new MensagemParametroDTO(1, recebida.CodigoMensagemDestinatario, TipoAplicacao.Aluno))).Assunto);

            // Deletion returns true, and a new inbox read must no longer list message 1. The seed
            // data is left changed.
            Assert.True(Executar(() => servico.ExcluirMensagemRecebida(Token, new ExclusaoMensagemParametroDTO(0, recebida.CodigoMensagemDestinatario, TipoAplicacao.Aluno))));
            Assert.DoesNotContain(Executar(() => servico.BuscarMensagensRecebidasGrupo(Token, new BuscarMensagensParametroDTO(grupo.CodigoParticipante, 4101, TipoAplicacao.Aluno))), m => m.CodigoMensagem == 1);
        }

        [Fact]
        public void Mensagens_EscolherParticipanteEnviarEVerNasEnviadas()
        {
            var servico = Servico<IComunicacaoService>();
            // In group 4102, the sender is the participant whose person code is the student's, and
            // the recipient is the single mediator; Single throws if either is missing or
            // repeated.
            var participantes = Executar(() => servico.BuscarParticipantesGrupoSemFoto(Token, new BuscarParticipantesGrupoParametroDTO(4102, TipoAplicacao.Aluno))).ToList();
            var eu = participantes.Single(p => p.CodigoPessoa == 810101).CodigoParticipante;
            var professor = participantes.Single(p => p.Mediador).CodigoParticipante;

            // EnviarMensagem returns the new message's code, which then has to show up among the
            // student's sent messages with the same subject.
            var codigo = Executar(() => servico.EnviarMensagem(Token, new EnvioMensagem { Assunto = "Entrega do projeto", Mensagem = "Podemos entregar na sexta?", CodigoParticipanteRemetente = eu, CodigoParticipanteDestinatarios = new List<int> { professor }, TipoEnvio = TipoEnvioMensagem.SemEmail, TipoAplicacao = TipoAplicacao.Aluno }));

            Assert.Contains(Executar(() => servico.BuscarMensagensEnviadasGrupo(Token, new BuscarMensagensParametroDTO(eu, 4102, TipoAplicacao.Aluno))), m => m.CodigoMensagem == codigo && m.Assunto == "Entrega do projeto");
        }

        [Fact]
        public void NotificacoesDaSecretaria_Lista()
        {
            var notificacoes = Executar(() => Servico<IComunicacaoService>().BuscarListaDeNotificacao(Token, int.Parse(Matricula), TipoAplicacao.Aluno)).ToList();

            // Exactly three notifications must come back for the student.
            Assert.Equal(3, notificacoes.Count);
            Assert.Contains(notificacoes, n => n.ResponsavelPelaNotificacao == "Coordenação do curso");
        }

        [Fact]
        public void Noticias_DaOrigemDoAluno()
        {
            // News is fetched without a token, by origin "1" and the person code passed as
            // strings.
            var noticias = Executar(() => Servico<INoticiaService>().RecuperaNoticias("1", "810101")).ToList();

            Assert.Contains(noticias, n => n.Seq == 501);
            // OrderByDescending is stable, so the check only requires dates to be non-increasing
            // along the list the service returned.
            Assert.Equal(noticias.OrderByDescending(n => n.Data).Select(n => n.Seq), noticias.Select(n => n.Seq));
        }

        [Fact]
        public void Push_RegistraOAparelhoDoAluno()
        {
            // The notification registration is keyed by the "firebase-aluno" id, which the data
            // lookup below uses.
            var notificacao = Notificacao.New("os-aluno", "firebase-aluno", true, false, true, "aparelho de teste");

            Assert.True(Executar(() => Servico<INotificacoesService>().AtualizarNotificacoes(Token, notificacao)));

            // The dictionary indexer throws if the device was not stored under that id; once
            // stored, it must belong to the student's login and have SGA notifications on.
            var dispositivo = Ler(d => d.Aluno.Dispositivos["firebase-aluno"]);
            Assert.Equal(Matricula, dispositivo.Login);
            Assert.True(dispositivo.NotificacoesSGA);
        }

        [Fact]
        public void Questionarios_PendentesDoAluno()
        {
            // Questionnaires are requested for person 810101 in graduação as the student
            // application.
            var questionarios = Executar(() => Servico<IQuestionarioService>().BuscarQuestionarios(Token, new UsuarioQuestionarioDTO(810101, 0, OrigemEnum.Graduacao, TipoAplicacao.Aluno)));

            // Evaluation 1169 must be pending, with a survey URL ending in the student's
            // matrícula; evaluation 1401 must not be offered at all.
            Assert.Contains(questionarios, q => q.CodigoAvaliacao == 1169 && !q.Respondido && q.UrlPesquisa.EndsWith("matricula=" + Matricula));
            Assert.DoesNotContain(questionarios, q => q.CodigoAvaliacao == 1401);
        }

        [Fact]
        public void CarteirinhaVirtual_DoAluno()
        {
            // The virtual card content must include the seed student's full name.
            Assert.Contains("Mariana Costa Ribeiro", Executar(() => Servico<IInformacoesUsuarioService>().RecuperarCarteirinhaAluno(Token)));
        }

        [Fact]
        public void Credenciais_EmOrdemETrocaDeSenha()
        {
            var servico = Servico<IInformacoesUsuarioService>();

            var credenciais = Executar(() => servico.RecuperarCredenciaisDeAcesso(Token, TipoAplicacao.Aluno));
            // The credentials must arrive already sorted by Ordem; OrderBy is stable, so equal
            // values do not break the comparison.
            Assert.Equal(credenciais.Select(c => c.Ordem).OrderBy(o => o), credenciais.Select(c => c.Ordem));
            Assert.Contains(credenciais, c => c.Titulo == "E-mail institucional");

            // Only the returned flag is checked here; the new password is not read back.
            Assert.True(Executar(() => servico.AlterarSenhaZENDERENMail(Token, "nova-senha-2026", TipoAplicacao.Aluno)));
        }

        [Fact]
        public void ConfiguracaoELinks_SemTokenNoInicioELinksDoAluno()
        {
            var servico = Servico<IUrlAplicativoService>();

            // The configuration is read with an empty token, since the app needs it before login;
            // its "Item" array must hold an entry of Type GuiaDoAluno.
            var configuracao = JObject.Parse(Executar(() => servico.RecuperaConfiguracaoApp(string.Empty)));
            Assert.Contains(configuracao["Item"], i => (string)i["Type"] == "GuiaDoAluno");

            // Support and careers links are only checked by their prefix.
            Assert.StartsWith("https://suporte.zenderen.example/abrir-chamado", Executar(() => servico.RecuperarUrlSuporteTecnico(Token, TipoAplicacao.Aluno)));
            Assert.StartsWith("https://carreiras.zenderen.example/entrar", Executar(() => servico.RecuperarPortalCarreiras(Token, "1")));
        }

        [Fact]
        public void StrictoSensu_LoginSasAlunoPeloSeqSasEInstituicaoComVinculos()
        {
            const string email = "carla.mendes@aluno.zenderen.example";
            // The SAS authentication model is resolved from the container and filled in before the
            // login procedure reads it.
            var sas = Servico<ISMCSASAuthenticationModel>();
            sas.Application = "SGA.Aluno";
            sas.UserName = email;
            sas.Password = "mestrado@2025";
            sas.UrlHost = "https://web.sistemas.example/";
            sas.TipoLogin = 2;
            sas.TipoPessoa = "P";
            // The login procedure returns an encrypted token, and DecryptToken recovers the SAS
            // sequence used to look up the student.
            var seqSas = SELLEZOSecTokenHelper.DecryptToken(Executar(() => Servico<ISMCAuthenticationServiceSAS>().SASLoginProcedure(sas))).Seq;
            // The stricto services use a token renewed from the e-mail login with "20" as the
            // third argument.
            var token = TokenHelper.Renew(email, "mestrado@2025", "20");

            var aluno = Executar(() => Servico<IAlunoStrictoSensuService>().BuscarUsuarioAlunoPeloSeqSAS(token, seqSas));
            Assert.Equal(830301, aluno.CodPessoa);

            // The person found must have exactly one teaching institution, and one of its links
            // must be 900102.
            var instituicao = Assert.Single(Executar(() => Servico<ITurmaStrictoSensuService>().BuscarInstituicaoEnsino(token, aluno.CodPessoa)));
            Assert.Contains(instituicao.VinculoList, v => v.Seq == 900102);
        }

        [Fact]
        public void StrictoSensu_TurmasHistoricoMaterialELinhaDoTempoDoVinculo()
        {
            // Here the token is renewed with the link number as the login.
            var token = TokenHelper.Renew("900102", "mestrado@2025", "20");
            var turmas = Servico<ITurmaStrictoSensuService>();

            // Class 950204 must appear once among the link's classes; its first division gives the
            // material origin.
            var turma = Executar(() => turmas.BuscaTurmas(token, "900102", "900124")).Single(t => t.Seq == 950204);
            Assert.Equal("Aprovado", Executar(() => turmas.BuscarHistoricoEscolar(token, "900102", "950201")).SituacaoFinal);

            // A null SeqOrigemMaterial is sent as 0. The first item with TipoMaterial 1 is then
            // downloaded by its Seq and must have content.
            var arquivo = Executar(() => turmas.BuscarListaDeMaterialDidatico(token, 900102, turma.TurmaDivisoes.First().SeqOrigemMaterial ?? 0)).First(m => m.TipoMaterial == 1);
            Assert.NotEmpty(Executar(() => turmas.BuscarArquivoMaterialDidatico(token, arquivo.Seq)).Conteudo);

            // The timeline for the link must not be empty, and the grade summary must include the
            // named component.
            Assert.NotEmpty(Executar(() => Servico<IAlunoStrictoSensuService>().BuscarLinhaDoTempo(token, "900102")));
            Assert.Contains(Executar(() => turmas.ConsultarNotasFrequencias(token)), c => c.DescricaoComponente == "Epistemologia da Educação");
        }

        #region Ajuda

        /// <summary>
        /// Resolves from the container that the environment fixture configured at startup; the
        /// class constraint mirrors Resolve's own.
        /// </summary>
        private static T Servico<T>() where T : class => SELLEZOIocContainer.Current.Resolve<T>();

        #endregion
    }
}
