/*
 * Runs the teacher-side services and repositories end to end as xUnit facts in one shared app
 * collection. Each test resolves services from the IoC container and calls them through Executar.
 * Results are checked against the local SQLite tables or against the server's data, which Ler
 * reads or changes. One sign-in is cached in the static _token, so the first test that touches
 * Token (or the login test) pays for login and table creation, and later tests reuse that session.
 * Several tests depend on Sincronizar replacing the local attendance rows with the server's, and
 * on fixed seed codes for classes, lessons and students. Tests that alter lesson times,
 * connectivity or raw table rows put them back in finally blocks.
 */
extern alias servidor;

using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using SELLEZO.Framework.Mobile.Droid1;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.SQLite.Interfaces;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.SGAProfessor.Core.DTO;
using SELLEZO.SGAProfessor.Core.DTO.Frequencia;
using SELLEZO.SGAProfessor.Core.Helpers;
using SELLEZO.SGAProfessor.Domain.Entities;
using SELLEZO.SGAProfessor.Domain.Repositories.Interfaces;
using SELLEZO.SGAProfessor.Repository.DataModel;
using SELLEZO.SGAProfessor.Repository.Factory;
using SELLEZO.SGAProfessor.Services;
using SELLEZO.SGAProfessor.Services.Exceptions;
using SELLEZO.SGAProfessor.Services.Factory;
using SELLEZO.SGAProfessor.Services.Interface;
using SELLEZO.SGAProfessor.Services.Model;
using Xunit;
using static SELLEZO.ValsaZo.Tests.AjudaTeste;

namespace SELLEZO.ValsaZo.Tests
{
    /// <summary>
    /// The teacher's services and repositories (parts 018, 019, 021, 022) as the teacher modules
    /// register them, on the test SQLite file and the stand-in. The steps of the app services of part 017
    /// (not in the build) are done here in their order. Seed teacher: Marcos (login 840101, matrícula 40101).
    /// </summary>
    [Collection(ColecaoApp.Nome)]
    public class ProfessorServicosTeste
    {
        /// <summary>
        /// The teacher's registration number, used as the professor code in repository queries and
        /// DTOs; 840101 is the login and person code passed separately.
        /// </summary>
        private const int Matricula = 40101;

        /// <summary>
        /// Static because xUnit builds a new instance for each fact, so the cached session survives
        /// across tests; the login test overwrites it.
        /// </summary>
        private static string _token;

        /// <summary>
        /// Logged in as the app: credentials kept encrypted in the settings, SAS sign-in (ValidarToken), tables created.
        /// </summary>
        private static string Token => _token ?? (_token = Entrar("840101", "professor@2025"));

        /// <summary>
        /// Year and semester come from today's date, so the seed data must be keyed to the current
        /// term for the configuration check to pass.
        /// </summary>
        private static string Ano => DateTime.Today.Year.ToString();

        /// <summary>
        /// Months 1 to 6 give "1" and months 7 to 12 give "2", so August yields "2".
        /// </summary>
        private static string Semestre => DateTime.Today.Month <= 6 ? "1" : "2";

        [Fact]
        public void Login_SenhaErradaRecusada_SasEDadosMestreGuardamOProfessor()
        {
            // The token from any earlier sign-in is cleared, and the wrong credentials are stored
            // encrypted exactly as Entrar stores the right ones.
            ApplicationPropertiesProfessor.Token = string.Empty;
            ApplicationPropertiesProfessor.UserName = SMCPCLCryto.EncryptForURL("840101");
            ApplicationPropertiesProfessor.Password = SMCPCLCryto.EncryptForURL("senha-errada");
            Assert.False(Executar(() => ApplicationPropertiesProfessor.ValidarToken()));

            // Signing in with the right password also refreshes the cached token, so later tests
            // reuse this session.
            _token = Entrar("840101", "professor@2025");
            var dadosMestre = Servico<IMasterDataService>();

            // The server's configured year and semester must equal the ones computed from today.
            var configuracao = Executar(() => dadosMestre.RecuperaConfiguracao(_token));
            Assert.Equal((Ano, Semestre), (configuracao.Ano, configuracao.Semestre));

            // The teacher is fetched by login and stored locally. The repository read below
            // confirms that the local record was written under the returned CodigoProfessor.
            var professor = Executar(() => dadosMestre.ProcessaInformacoesDoProfessor(_token, "840101"));
            Assert.Equal(Matricula.ToString(), professor.NumeroMatricula);
            Assert.Equal("Marcos Vinícius Almeida", Executar(() => Servico<IProfessorRepository>().RecuperaProfessor<ProfessorModel>(professor.CodigoProfessor)).Nome);
        }

        [Fact]
        public void Noticias_AmostraDaCpaELista()
        {
            // The person code is checked for the survey sample, and the link it returns must point
            // at the teacher questionnaire.
            var amostra = Executar(() => Servico<IProfessorService>().VerificarSePessoaEhAmostra(Token, 840101));
            Assert.True(amostra.IsAmostra);
            Assert.StartsWith("https://cpa.zenderen.example/questionario/docente", amostra.UrlAmostra);

            // OrderByDescending is stable, so comparing the list with its sorted copy fails only
            // when an item follows one with an older date.
            var noticias = Executar(() => Servico<INoticiaService>().RecuperaNoticias(2, 840101)).ToList();
            Assert.Contains(noticias, n => n.Titulo == "Calendário de lançamento de notas");
            Assert.Equal(noticias.OrderByDescending(n => n.Data), noticias);

            // Disposing one service leaves the shared client to the others.
            ((SELLEZO.SGAProfessor.Services.Base.BaseServices)Servico<INoticiaService>()).Dispose();
            Assert.True(Executar(() => Servico<IProfessorService>().VerificarSePessoaEhAmostra(Token, 840101)).IsAmostra);
        }

        [Fact]
        public void Frequencia_SincronizaTurmasNoBanco_PrazoDaChamadaSoDepoisDoFimDaAula()
        {
            // The lesson whose times drive class 310103's out-of-window flag. Its original date,
            // time range and deadline are saved so that finally can write them back.
            var aula = Aula(5103003);
            var (data, hora, limite) = (aula.DataAula, aula.HoraAula, aula.DataLimiteChamada);

            try
            {
                // The first run sets the lesson's end 30 minutes ahead and the second sets it 30
                // minutes behind. At 10:00 the first gives "08:50-10:30", a lesson not yet over.
                // The second gives "07:50-09:30", a lesson already over.
                foreach (var minutos in new[] { 30, -30 })
                {
                    var fim = DateTime.Now.AddMinutes(minutos);
                    // Every change goes through Ler so that it acts on the server's data. The date
                    // is the end time's calendar day, marked with Unspecified kind.
                    Ler(d => aula.DataAula = DateTime.SpecifyKind(fim.Date, DateTimeKind.Unspecified));
                    Ler(d => aula.HoraAula = fim.AddMinutes(-100).ToString("HH:mm") + "-" + fim.ToString("HH:mm"));
                    // The deadline is three days after the lesson, so whether the lesson has ended
                    // is the only thing that changes between the two runs.
                    Ler(d => aula.DataLimiteChamada = aula.DataAula.AddDays(3));
                    // The local tables must be resynced after each change, because the flags are
                    // read from SQLite and not from the server.
                    Sincronizar();

                    var turmas = Executar(() => Servico<ITurmaFrequenciaRepository>().SelecionarTurmaFrequenciaPorProfessor(Matricula)).ToList();

                    // Exactly these three classes must be stored for the teacher, whatever order
                    // the repository returns them in.
                    Assert.Equal(new long[] { 310101, 310102, 310103 }, turmas.Select(t => t.Codigo).OrderBy(c => c));
                    // Class 310102's seed lessons keep it out of window in both runs.
                    Assert.True(turmas.Single(t => t.Codigo == 310102).AulasForaDoPrazo);
                    // The flag is expected only in the run where the lesson has already ended.
                    Assert.Equal(minutos < 0, turmas.Single(t => t.Codigo == 310103).AulasForaDoPrazo);
                }
            }
            finally
            {
                // Restores the saved values even when an assertion above fails, so other tests see
                // the seed lesson.
                Ler(d => (aula.DataAula, aula.HoraAula, aula.DataLimiteChamada) = (data, hora, limite));
            }
        }

        [Fact]
        public void Aulas_DaTurmaNoBancoComAsIndicacoesDoServidor()
        {
            // Fills the local lesson table that is read below.
            Sincronizar();

            // The server's flags for class 310102. Single below throws if the server lacks one of
            // the local lessons or lists it twice.
            var flags = Executar(() => Servico<IFrequenciaService>().BuscarFlags(Token, Matricula, 310102));
            var aulas = Executar(() => Servico<IAulaFrequenciaRepository>().SelecionarAulasFrequenciaPorProfessor(Matricula, 310102)).ToList();

            // Seed lesson 5102008 accepts attendance entry and 5102009 does not, and both must
            // arrive locally after the sync.
            Assert.Contains(aulas, a => a.SeqAula == 5102008 && a.PermiteLancamentoFrequencia);
            Assert.Contains(aulas, a => a.SeqAula == 5102009 && !a.PermiteLancamentoFrequencia);
            Assert.All(aulas, a => Assert.Equal(flags.Single(f => f.SeqAula == a.SeqAula).DataLimiteChamada, a.DataLimiteChamada));
        }

        [Fact]
        public void Chamada_SemConexaoFicaNoAparelho_ComConexaoEnviaEEncerra()
        {
            Sincronizar();
            // Lesson 5102007's students as stored locally by the sync.
            var alunos = Executar(() => Servico<IAlunoAulaFrequenciaRepository>().BuscarAlunosAulaFrequenciaPorProfessor(Matricula, 5102007)).ToList();
            // Builds one attendance entry per student: 2 absences for student 1235023 and 0 for
            // everyone else.
            var faltas = alunos.Select(a => new FrequenciaAlunoParametroDTO { SeqAula = 5102007, CodAluno = a.CodigoAluno, NumFaltas = a.CodigoAluno == 1235023 ? 2 : 0, CodPessoaProfessor = 840101 }).ToList();

            // With connectivity off, the server call has to fail the way it does when the device
            // is offline.
            ConectividadeHost.Conectado = false;

            try
            {
                // The save must throw. The steps the app takes then follow: the absences are
                // written to the local rows and the lesson is marked as saved locally.
                Assert.ThrowsAny<Exception>(() => Executar(() => Servico<IFrequenciaService>().SalvarFrequenciaAluno(Token, faltas)));
                Executar(() => Servico<IAlunoAulaFrequenciaRepository>().AtualizarListaTurmaFrequencia(faltas));
                Executar(() => Servico<IAulaFrequenciaRepository>().GravarAulaComoSalvaLocamente(5102007, Matricula, true));
            }
            finally
            {
                // Restored in finally so that later tests are never left offline.
                ConectividadeHost.Conectado = true;
            }

            // The local-save mark shows on class 310102's record.
            Assert.True(Executar(() => Servico<ITurmaFrequenciaRepository>().SelecionarTurmaFrequenciaPorProfessor(Matricula)).Single(t => t.Codigo == 310102).AulaSalvaLocalmente);
            // The server still has no absence count for the student, which proves nothing was sent
            // while offline.
            Assert.Null(Aula(5102007).Falta(1235023));

            // Replays every locally saved lesson. Parameters are rebuilt from the stored rows,
            // with null absences sent as 0, and the local mark is cleared only after the server
            // accepts the batch.
            foreach (var aula in Executar(() => Servico<IAulaFrequenciaRepository>().SelecionarTodosSalvosLocais()))
            {
                var salvas = Executar(() => Servico<IAlunoAulaFrequenciaRepository>().BuscarAlunosAulaFrequenciaPorProfessor(Matricula, aula.SeqAula))
                    .Select(a => new FrequenciaAlunoParametroDTO { SeqAula = a.SeqAula, CodAluno = a.CodigoAluno, NumFaltas = a.QuantidadeFaltaAluno ?? 0, CodPessoaProfessor = 840101 }).ToList();
                Assert.True(Executar(() => Servico<IFrequenciaService>().SalvarFrequenciaAluno(Token, salvas)));
                Executar(() => Servico<IAulaFrequenciaRepository>().GravarAulaComoSalvaLocamente(aula.SeqAula, Matricula, false));
            }

            // Nothing is pending anymore, and the server now holds the 2 absences recorded
            // offline.
            Assert.Empty(Executar(() => Servico<IAulaFrequenciaRepository>().SelecionarTodosSalvosLocais()));
            Assert.Equal((short)2, Aula(5102007).Falta(1235023));
            // Closing the call after the absences arrive must move the lesson's server situation
            // to "Executada".
            Assert.True(Executar(() => Servico<IFrequenciaService>().EncerrarChamada(Token, new EncerrarChamadaParametroDTO { SeqAula = 5102007, CodPessoaProfessor = 840101 })));
            Assert.Equal("Executada", Aula(5102007).Situacao.ToString());
        }

        [Fact]
        public void Erros_FalhaDoEnvelopeViraServiceExceptionComOTexto_TokenRecusadoViraUserInvalid()
        {
            var frequencia = Servico<IFrequenciaService>();

            // Class 320201 is not this teacher's. The server's error text must come through
            // unchanged as the ServiceException message.
            Assert.Equal("Turma não encontrada para o professor.", Assert.Throws<ServiceException>(() => Executar(() => frequencia.BuscarFlags(Token, Matricula, 320201))).Message);

            // Five absences exceed the range the server allows this student in this lesson.
            // StartsWith is used because more text may follow the first sentence.
            var excesso = new[] { new FrequenciaAlunoParametroDTO { SeqAula = 5102008, CodAluno = 1235021, NumFaltas = 5, CodPessoaProfessor = 840101 } };
            Assert.StartsWith("As faltas de Eduarda Pinto Salgado devem estar entre 0 e 2.", Assert.Throws<ServiceException>(() => Executar(() => frequencia.SalvarFrequenciaAluno(Token, excesso))).Message);

            // A token the server refuses is reported as UserInvalidException and not as
            // ServiceException.
            Assert.Throws<UserInvalidException>(() => Executar(() => frequencia.BuscarFlags("token-recusado", Matricula, 310102)));

            // The refused token left on the shared client: a post with a valid token gets the server's own answer.
            Assert.StartsWith("As faltas de Eduarda Pinto Salgado devem estar entre 0 e 2.", Assert.Throws<ServiceException>(() => Executar(() => frequencia.SalvarFrequenciaAluno(Token, excesso))).Message);
        }

        [Fact]
        public void Notas_TurmasAvaliacoesEAlunosDaTurma()
        {
            var dadosMestre = Servico<IMasterDataService>();
            // The DTO takes the registration, then the semester, then the year. Single keeps class
            // 310101 from the teacher's classes.
            var turma = Executar(() => dadosMestre.ProcessaTurmasDoProfessor(Token, new TodasTurmaDTO(Matricula.ToString(), Semestre, Ano))).Single(t => t.SeqTurma == 310101);
            Assert.Equal("Cálculo Diferencial e Integral I", turma.NomeDisciplina);

            var parametro = Turma(310101);
            // The evaluation acronyms must come back in exactly this order.
            Assert.Equal(new[] { "P1", "T1", "P2" }, Executar(() => dadosMestre.ProcessaAvaliacoesDaTurma<JObject>(Token, parametro)).Select(a => (string)a["SiglaAvaliacao"]));
            // The enrollment list for the class must include a known seeded student.
            Assert.Contains(Executar(() => dadosMestre.ProcessaMatricula(Token, parametro)), a => a.NomeAluno == "Mariana Costa Ribeiro");
        }

        [Fact]
        public void Repositorios_AlunosMatriculadosNaTurma_TrocaDeAvaliacoesQueFalhaGuardaAsAnteriores()
        {
            // Reading Token makes sure sign-in and table creation have happened before the raw
            // connection is used.
            _ = Token;
            var banco = Servico<ISMCSQLite>().GetConnection();
            // Rows go straight into SQLite with the student code as text. The year and semester
            // are bound as parameters, so they match what the repository is queried with.
            banco.Execute("INSERT INTO aluno (cod_aluno, nom_aluno) VALUES ('1234567', 'Mariana Costa Ribeiro')");
            banco.Execute("INSERT INTO matricula (seq_turma, ano_turma, sem_turma, cod_aluno, status_matricula) VALUES (310101, ?, ?, '1234567', 0)", Ano, Semestre);

            try
            {
                // The repository takes year and semester as ints, so the strings are parsed here.
                var alunos = Executar(() => Servico<IAlunoRepository>().RecuperaAlunosPorTurma<AlunoDataModel>(310101, int.Parse(Ano), int.Parse(Semestre)));
                Assert.Equal("Mariana Costa Ribeiro", Assert.Single(alunos).NomeAluno);

                var avaliacoes = Servico<IAvaliacaoRepository>();
                Executar(async () => { await avaliacoes.InsertAllAsync(new[] { new Avaliacao { SeqAvaliacao = 7001, SeqTurma = 310101, Sigla = "P1" } }); return true; });
                // The second batch holds a valid item and then null. The insert must throw, and
                // the next check shows that the valid item 7002 was not kept either.
                Assert.Throws<NullReferenceException>(() => Executar(async () => { await avaliacoes.InsertAllAsync(new[] { new Avaliacao { SeqAvaliacao = 7002, SeqTurma = 310101, Sigla = "T1" }, null }); return true; }));
                // group_concat joins every stored acronym, so "P1" alone means the table holds
                // only the first insert.
                Assert.Equal("P1", banco.ExecuteScalar<string>("SELECT group_concat(sigla) FROM avaliacao"));
            }
            finally
            {
                // Cleanup runs even if an assertion fails. The whole avaliacao table is emptied,
                // not only the rows added here.
                banco.Execute("DELETE FROM aluno WHERE cod_aluno = '1234567'");
                banco.Execute("DELETE FROM matricula WHERE cod_aluno = '1234567'");
                banco.Execute("DELETE FROM avaliacao");
            }
        }

        [Fact]
        public void Notas_LancarNotasDeUmaAvaliacao()
        {
            var servico = Servico<IProfessorService>();
            // Reads evaluation 7002's roster as JObject and builds one grade of 12.5 with
            // attendance for each student listed.
            var apuracao = Executar(() => servico.RecuperarApuracaoPorAvalicao<JObject>(Token, new ApuracaoParametroDTO(7002))).ToList();
            var notas = apuracao.Select(a => new Apuracao { SeqAvaliacao = 7002, CodigoAluno = (string)a["CodigoAluno"], Nota = 12.5m, Comparecimento = true, CodPessoaProfessor = 840101 }).ToList();

            Assert.True(Executar(() => Servico<IProfessorAcademicoService>().AtualizarNotas(Token, notas)));

            // The server returns the stored grade formatted with a comma decimal separator, so
            // 12.5 reads "12,5".
            Assert.All(Executar(() => servico.RecuperarApuracaoPorAvalicao<JObject>(Token, new ApuracaoParametroDTO(7002))), a => Assert.Equal("12,5", (string)a["ValorNota"]));
        }

        [Fact]
        public void Notas_DeUmAlunoNaTurma()
        {
            // The student code, class, year and semester are passed as the DTO expects them, with
            // year and semester as short.
            var notas = Executar(() => Servico<IProfessorService>().BuscarApuracaoPorAlunoTurma(Token, new ApuracaoParametroDTO(1234567, 310101, short.Parse(Ano), short.Parse(Semestre)))).ToList();

            Assert.Equal(new[] { 7001, 7002, 7003 }, notas.Select(n => n.SeqAvaliacao).OrderBy(s => s));
            // 21 is the seeded value for evaluation 7001.
            Assert.Equal(21m, notas.Single(n => n.SeqAvaliacao == 7001).ValorNota);
        }

        [Fact]
        public void Avaliacao_CriarEditarAte100EExcluir()
        {
            var academico = Servico<IProfessorAcademicoService>();
            // Re-reads the class's evaluations each time it is called, so later calls see the save
            // and the delete.
            var siglas = new Func<JObject[]>(() => Executar(() => academico.RecuperaAvaliacaoDaTurma<JObject>(Token, Turma(310101))).ToArray());
            var nova = new AvaliacaoCadastroModel { SeqTurma = 310101, AnoTurma = int.Parse(Ano), SemestreTurma = int.Parse(Semestre), DescricaoAvaliacao = "Seminário de aplicações", SiglaAvaliacao = "S1", ValorAvaliacao = 10, TipoAvaliacao = "4", DataAvaliacao = DateTime.Today.AddDays(5), CodPessoaProfessor = 840101 };

            siglas();
            // An empty string means the save succeeded. Validation failures come back as message
            // text, not as exceptions.
            Assert.Equal(string.Empty, Executar(() => academico.SalvarAvaliacao(Token, nova)));
            // The save returns no key, so the new evaluation's SeqAvaliacao is found by its
            // acronym "S1".
            nova.SeqAvaliacao = (int)siglas().Single(a => (string)a["SiglaAvaliacao"] == "S1")["SeqAvaliacao"];
            Assert.Equal("10", (string)Executar(() => academico.BuscarAvaliacao<JObject>(Token, nova.SeqAvaliacao.Value))["ValorAvaliacao"]);

            nova.ValorAvaliacao = 101;
            // A value of 101 is over the limit, and the refusal comes back as the returned text.
            Assert.Equal("O valor da avaliação deve ser maior que 0 e no máximo 100.", Executar(() => academico.SalvarAvaliacao(Token, nova)));

            // Deleting also reports success with an empty string.
            Assert.Equal(string.Empty, Executar(() => academico.ExcluirAvaliacao(Token, nova.SeqAvaliacao.Value, 840101)));
            Assert.DoesNotContain(siglas(), a => (string)a["SiglaAvaliacao"] == "S1");
        }

        [Fact]
        public void Diario_FecharUmaVez_DeNovoORecusa()
        {
            // A second teacher gets a token kept local to this test, so the shared Token is not
            // reassigned.
            var token = Executar(() => AutenticacaoHelper.AutenticaUsuario(null, SMCPCLCryto.EncryptForURL("840102"), SMCPCLCryto.EncryptForURL("docente2025")));
            var academico = Servico<IProfessorAcademicoService>();
            // Each call starts a new task, so the close can be attempted twice.
            var fechar = new Func<Task<string>>(() => academico.FecharDiario(token, int.Parse(Ano), int.Parse(Semestre), 320202, 840102));

            Executar(() => academico.RecuperaAvaliacaoDaTurma<JObject>(token, Turma(320202)));
            Executar(fechar);

            // The server's own record of the class must show the diary closed.
            Assert.True(Ler(d => d.Professor.PorCodigoPessoa(840102).Turma(320202).DiarioFechado));
            // A second close is refused with the server's message as a ServiceException.
            Assert.Equal("O diário desta turma já está fechado.", Assert.Throws<ServiceException>(() => Executar(fechar)).Message);
        }

        [Fact]
        public void NotasEad_TrazAsNotasDoAmbienteVirtual()
        {
            Executar(() => Servico<IProfessorService>().RecuperarApuracaoPorAvalicao<JObject>(Token, new ApuracaoParametroDTO(7012)));

            // Imports grades from the virtual environment for class 310102; an empty string means
            // success.
            Assert.Equal(string.Empty, Executar(() => Servico<IProfessorAcademicoService>().AtualizarEAD(Token, int.Parse(Ano), int.Parse(Semestre), 310102)));

            // After the import, at least one student of evaluation 7012 must have a grade.
            Assert.Contains(Executar(() => Servico<IProfessorService>().RecuperarApuracaoPorAvalicao<JObject>(Token, new ApuracaoParametroDTO(7012))), a => (string)a["ValorNota"] != null);
        }

        [Fact]
        public void DiarioDeAcompanhamento_EnderecoDoPdfDaTurma()
        {
            // The service returns a link to the class's PDF diary, and the address must end with
            // the class code.
            Assert.EndsWith("/professor/DiarioDeAcompanhamentoPdf/310101", Executar(() => Servico<IProfessorService>().RecuperarDiarioDeAcompanhamento(Token, 8101, Matricula.ToString(), 310101, int.Parse(Ano), int.Parse(Semestre), "11")));
        }

        [Fact]
        public void EspelhoDePonto_MesesLiberados()
        {
            // At least one month of the time-sheet list must be marked available.
            Assert.NotEmpty(Executar(() => Servico<IProfessorService>().BuscarPontosAutorizados(Token)).Where(e => e.Disponivel));
        }

        [Fact]
        public void CarteirinhaVirtual_DoProfessor()
        {
            // The card comes back as HTML, so the name is compared in its HTML-encoded form, where
            // the accented letter is encoded.
            Assert.Contains(System.Net.WebUtility.HtmlEncode("Marcos Vinícius Almeida"), Executar(() => Servico<IProfessorService>().RecuperarCarteirinhaVirtual(Token)));
        }

        [Fact]
        public void Push_RegistraOAparelhoDoProfessor()
        {
            // Registers a device under a push identifier; the service returns true when the server
            // accepts it.
            Assert.True(Executar(() => Servico<INotificacoesService>().AtualizarNotificacoes(Token, Notificacao.New("os-professor", "firebase-professor", true, false, true, "aparelho de teste"))));

            // The server must map that push identifier to the teacher's person code.
            Assert.Equal(840101, Ler(d => d.Professor.Dispositivos["firebase-professor"].CodigoPessoa));
        }

        #region Ajuda

        /// <summary>
        /// Looks the service up in the container on every call. Whether the same instance comes
        /// back depends on how the type was registered.
        /// </summary>
        private static T Servico<T>() where T : class => SELLEZOIocContainer.Current.Resolve<T>();

        /// <summary>
        /// Stores the credentials encrypted, requires ValidarToken to succeed, then creates the
        /// local tables, and returns the token that the sign-in left in the settings.
        /// </summary>
        private static string Entrar(string login, string senha)
        {
            ApplicationPropertiesProfessor.UserName = SMCPCLCryto.EncryptForURL(login);
            ApplicationPropertiesProfessor.Password = SMCPCLCryto.EncryptForURL(senha);
            Assert.True(Executar(() => ApplicationPropertiesProfessor.ValidarToken()));
            Executar(async () =>
            {
                await ProfessorDatabaseFactory.Create();
                return true;
            });
            return ApplicationPropertiesProfessor.Token;
        }

        /// <summary>
        /// Builds the class parameter with every field as a string, for the current term and this
        /// teacher.
        /// </summary>
        private static TurmaParametroDTO Turma(long seqTurma) => new TurmaParametroDTO { SeqTurma = seqTurma.ToString(), Ano = Ano, Semestre = Semestre, CodigoProfessor = Matricula.ToString() };

        /// <summary>
        /// Finds the server-side lesson by locating the class that holds it under the teacher's
        /// person code.
        /// </summary>
        private static servidor::Server.Modelos.Professor.ProfessorAula Aula(int seqAula) => Ler(d => d.Professor.PorCodigoPessoa(840101).TurmaDaAula(seqAula).Aula(seqAula));

        /// <summary>
        /// The attendance sync of the app (FrequenciaAppService.AtualizarDadosDaFrequencia): the server's
        /// classes, lessons and students of the last week replace the local ones.
        /// </summary>
        private static void Sincronizar()
        {
            var frequencia = Servico<IFrequenciaService>();
            // The one-week window starts from the server's clock, not the device's.
            var dados = Executar(async () => await frequencia.BuscarDadosFrequencia(Token, Matricula, (await frequencia.BuscarDataServidor()).AddDays(-7)));

            Executar(async () =>
            {
                // Class data is cleared first, then student attendance rows older than a week by
                // local date are deleted, and only then are classes, lessons and students written
                // again.
                await Servico<IProfessorRepository>().LimpaInformacoesDaTurma();
                await Servico<IAlunoAulaFrequenciaRepository>().DeletaFrequenciaDoAluno(DateTime.Today.AddDays(-7));
                await Servico<ITurmaFrequenciaRepository>().GravarListaTurmaFrequencia(dados.Turmas.ToDomainCollection(Matricula));
                await Servico<IAulaFrequenciaRepository>().GravarListaTurmaFrequencia(dados.Aulas.ToDomainCollection());
                // Student rows are mapped field by field, with CodigoProfessor set to the
                // registration so that the per-teacher queries find them.
                await Servico<IAlunoAulaFrequenciaRepository>().InsertAllAsync(dados.AlunosAula.Select(a => new AlunoAulaFrequencia { SeqAula = a.SeqAula, CodigoAluno = a.CodigoAluno, NomeAluno = a.NomeAluno, QuantidadeFaltaAluno = a.QuantidadeFaltaAluno, QuantidadeFaltaPermitida = a.QuantidadeFaltaPermitida, CodigoPessoa = a.CodigoPessoa, CodigoProfessor = Matricula }));
                return true;
            });
        }

        #endregion
    }
}
