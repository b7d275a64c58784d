namespace SELLEZO.ValsaZo.Aluno.Services
{
    /// <summary>
    /// Endpoint addresses for the academic web API. Members declared const are compiled into every
    /// assembly that uses them, so changing a value requires rebuilding those callers too. The two
    /// static readonly members are read at run time.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Shared prefix for the addresses built by concatenation further down. It must end with a
        /// slash, because the suffixes appended to it do not start with one.
        /// </summary>
        private const string urlBase = "https://web.portal-academico.example/";
        /// <summary>
        /// URL de Integração com o Acadêmico
        /// </summary>
        public const string UrlIntegracao = "https://web.portal-academico.example/ValsaZo.WebApi/v4/";
        /// <summary>
        /// Base of the student resource. Most aluno endpoints below repeat this prefix in full
        /// instead of building on it.
        /// </summary>
        public const string UrlAluno = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno";
        /// <summary>
        /// URL para buscar credenciais de acesso do Aluno
        /// </summary>
        public const string UrlCredencialDeAcesso = "https://web.portal-academico.example/ValsaZo.WebApi/v4/credencialDeAcesso";
        /// <summary>
        /// URL para buscar questionários
        /// </summary>
        public const string UrlDinamico = "https://web.portal-academico.example/ValsaZo.WebApi/v4/dinamico";
        /// <summary>
        /// URL de Configurações
        /// </summary>
        public const string UrlConfiguracao = "https://web.portal-academico.example/ValsaZo.WebApi/v4/urlAplicativo";
        /// <summary>
        /// URL de Features
        /// </summary>
        public const string ToggleFeature = "https://web.portal-academico.example/ValsaZo.WebApi/v4/toggleFeature";
        /// <summary>
        /// URL de Comunicações
        /// </summary>
        public const string UrlComunicacao = "https://web.portal-academico.example/ValsaZo.WebApi/v4/comunicacao";

        /// <summary>
        /// URL do Acadêmico
        /// </summary>
        public const string UrlAcademico = "https://web.portal-academico.example/Academico.WebApi/";
        /// <summary>
        /// URL do Aluno Stricto Sensu
        /// </summary>
        public const string UrlAlunoStrictoSensu = "https://web.portal-academico.example/ValsaZo.StrictoSensu.WebApi/v4/alunoStrictoSensu";
        /// <summary>
        /// URL da Turma Stricto Sensu
        /// </summary>
        public const string UrlTurmaStrictoSensu = "https://web.portal-academico.example/ValsaZo.StrictoSensu.WebApi/v4/turmaStrictoSensu";

        /// <summary>
        /// URL de Buscar DateTime Atual
        /// </summary>
        public const string BuscarDateTimeUTCServidor = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarDateTimeUTCServidor";
        /// <summary>
        /// URL para buscar dados da carteirinha do Aluno
        /// </summary>
        public const string BuscarCarteirinhaAluno = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarCarteirinhaAluno";
        /// <summary>
        /// URL para buscar dados da carteirinha do Aluno Stricto Sensu
        /// </summary>
        public const string BuscarCarteirinhaAlunoStricto = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarCarteirinhaAluno?uriData={0}";

        /// <summary>
        /// URL para buscar o horário do Aluno
        /// </summary>
        public const string BuscarDadosHorarios = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarDadosHorarios";


        /// <summary>
        /// URL para buscar listar as Disciplinas por filtro de Ano e Semestre
        /// </summary>
        public const string BuscarDisciplinas = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarDisciplinas";
        /// <summary>
        /// URL para buscar o Plano de Ensino de uma Disciplina.
        /// </summary>
        public const string UrlPlanoEnsino = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/UrlPlanoEnsino/{0}";
        /// <summary>
        /// URL para buscar  avaliação do CPA de uma Disciplina.
        /// </summary>
        public const string UrlAvaliacaoCPA = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/UrlAvaliacaoCPA/{0}";
        /// <summary>
        /// URL para buscar listar os alunos da turma selecionada.
        /// </summary>
        public const string BuscarAlunoTurma = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarDadosAlunoTurma/{0}";
        /// <summary>
        /// URL para buscar o Calendário Acadêmico do Aluno em aberto
        /// </summary>
        public const string BuscarDadosCalendario = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarDadosCalendario/{0}";

        /// <summary>
        /// URL para recuperar os dados financeiros do Aluno
        /// </summary>
        public const string BuscarDadosFinanceiros = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarDadosFinanceiros";
        /// <summary>
        /// URL para recuperar os materiais da Turma
        /// </summary>
        public const string BuscarListaMateriais = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarListaMateriais/{0}";

        /// <summary>
        /// URL para verificar o login do Aluno
        /// </summary>
        public const string VerificarLogin = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/VerificarLogin";

        /// <summary>
        /// URL para buscar informações do aluno
        /// </summary>
        public const string BuscarInformacoesDoAluno = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarInformacoesDoAluno";

        /// <summary>
        /// URL para buscar foto do aluno
        /// </summary>
        public const string BuscarFotoAluno = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarFotoAlunoString";


        /// <summary>
        /// URL para AreaLogin
        /// </summary>
        public static readonly string BuscarCredencialAcessoEstacionamento = "https://www.portal-academico.example/sga4/SilverStream/Pages/pgAln_AcessoEstacionamento.html?login={0}&token={1}";

        /// <summary>
        /// URL para AreaLogin
        /// </summary>
        public static readonly string BuscarCredencialAcessoEstacionamentoPorOrigem = "https://www.portal-academico.example/sga4/SilverStream/Pages/pgAln_AcessoEstacionamento.html?login={0}&token={1}&origem={2}";


        /// <summary>
        /// URL para buscar noticia do mural
        /// </summary>
        public const string BuscarNoticia = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarNoticia";

        /// <summary>
        /// URL para recuperar cópia da lista de mensagens
        /// </summary>        
        public const string BuscarGruposMensagens = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarGruposMensagens";

        /// <summary>
        /// URL para recuperar detalhe de mensagens
        /// </summary>        
        public const string BuscarMensagens = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarMensagens";

        /// <summary>
        /// URL para buscar uma mensagem não lida e retornar detalhe dela
        /// </summary>        
        public const string BuscarMensagem = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarMensagem";

        /// <summary>
        /// Takes two arguments: the enrollment code, then the UTC timestamp. Both become query
        /// values, so a timestamp containing ':' or '+' should be escaped.
        /// </summary>
        public const string ValidarCarteirinha = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/ValidarCarteirinha?codMatricula={0}&dateTimeUTC={1}";

        public const string BuscarListaDeOrigem = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarListaDeOrigem";
        public const string RecuperarParcelasEmAberto = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarParcelasEmAbertoAluno";
        /// <summary>
        /// The student code for absences goes into the path through {0}.
        /// </summary>
        public const string BuscarFaltas = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarFaltas/{0}";


        public const string RecuperarBoleto = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/RecuperarBoleto";
        /// <summary>
        /// This entry and the next differ only in the action name. Both take one path argument.
        /// </summary>
        public const string RecuperarBoletoPDF = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/RecuperarBoletoPDF/{0}";
        public const string BaixarBoletoPDF = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BaixarBoletoPDF/{0}";
        public const string RecuperarDadosDoAluno = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/RecuperarDadosDoAluno";

        public const string BuscarTermoConcessaoBolsa = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarTermoConcessaoBolsa";
        public const string RegistrarRetificacaoDaFalta = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/RegistrarRetificacaoDaFalta";
        public const string BuscarParcelasPagamentoCartao = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/BuscarParcelasPagamentoCartao";
        public const string SalvarParcelasNegociacao = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/SalvarParcelasNegociacao";
        public const string EfetivarPagamento = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/EfetivarPagamento";

        /// <summary>
        /// URL de ler as configurações do App
        /// </summary>
        public const string RecuperarConfiguracaoApp = "https://web.portal-academico.example/ValsaZo.WebApi/v4/toggleFeature/RecuperarConfiguracaoApp";
        /// <summary>
        /// URL para redicionar para Espelho de ponto
        /// </summary>
        public const string GerarUrlEspelhoDePonto = urlBase + "ValsaZo.WebApi/v4/urlAplicativo/RecuperarUrlEspelhoDePonto/{0}";
        /// <summary>
        /// URL para Recuperar a imagem do CPA do Aluno
        /// </summary>
        public const string RecuperarAlunoImagemCPA = urlBase+"ValsaZo.WebApi/v4/urlAplicativo/RecuperarAlunoImagemCPA?origem={0}";
        /// <summary>
        /// URL para Recuperar a imagem do CPA do Professor
        /// </summary>
        public const string RecuperarProfessorImagemCPA = urlBase + "ValsaZo.WebApi/v4/urlAplicativo/RecuperarProfessorImagemCPA";
        /// <summary>
        /// URL para Recuperar a url de cancelar a forma de envio do boleto
        /// </summary>
        public const string RecuperarUrlCancelarFormaDeEnvioDoBoleto = urlBase + "ValsaZo.WebApi/v4/urlAplicativo/RecuperarUrlCancelarFormaDeEnvioDoBoleto";

        /// <summary>
        /// URL para Recuperar a url de negociação de parcelas com cartão
        /// </summary>
        public const string RecuperarNegociacaoDeParcelasComCartao = urlBase + "ValsaZo.WebApi/v4/urlAplicativo/RecuperarNegociacaoDeParcelasComCartao";

        /// <summary>
        /// URL para Recuperar a url do Portal de Carreiras
        /// </summary>
        public const string RecuperarPortalCarreiras = urlBase + "ValsaZo.WebApi/v4/urlAplicativo/RecuperarPortalCarreiras";
        /// <summary>
        /// URL para Recuperar a url da Adesão de Bolsa
        /// </summary>
        public const string RecuperarUrlAdesaoDeBolsa = urlBase + "ValsaZo.WebApi/v4/urlAplicativo/RecuperarUrlAdesaoDeBolsa/{0}";
        /// <summary>
        /// URL para Recuperar a url para Suporte técnico
        /// </summary>
        public const string RecuperarUrlSuporteTecnico = urlBase + "ValsaZo.WebApi/v4/urlAplicativo/RecuperarUrlSuporteTecnico/{0}";


        /// <summary>
        /// URL de buscar quantidade de mensagens
        /// </summary>        
        public const string ComunicacaoQuantidadeMensagemGrupo = "https://web.portal-academico.example/ValsaZo.WebApi/v4/comunicacao/BuscarDadosGrupoMensagem/{0}";
        /// <summary>
        /// URL de mensagens recebidas
        /// </summary>        
        public const string ComunicacaoBuscarMensagensRecebidasGrupo = "https://web.portal-academico.example/ValsaZo.WebApi/v4/comunicacao/BuscarMensagensRecebidasGrupo/{0}";
        /// <summary>
        /// URL de mensagens enviadas
        /// </summary>        
        public const string ComunicacaoBuscarMensagensEnviadasGrupo = "https://web.portal-academico.example/ValsaZo.WebApi/v4/comunicacao/BuscarMensagensEnviadasGrupo/{0}";
        /// <summary>
        /// URL de recuperar detalhe da mensagens enviada e recebida
        /// </summary>        
        public const string ComunicacaoBuscarMensagem = "https://web.portal-academico.example/ValsaZo.WebApi/v4/comunicacao/BuscarMensagem/{0}";
        /// <summary>
        /// URL de excluir mensagem enviada
        /// </summary>        
        public const string ComunicacaoExcluirMensagemEnviada = "https://web.portal-academico.example/ValsaZo.WebApi/v4/comunicacao/ExcluirMensagemEnviada/{0}";
        /// <summary>
        /// URL de excluir mensagem recebida
        /// </summary>        
        public const string ComunicacaoExcluirMensagemRecebida = "https://web.portal-academico.example/ValsaZo.WebApi/v4/comunicacao/ExcluirMensagemRecebida/{0}";
        /// <summary>
        /// URL de excluir mensagens recebida
        /// </summary>        
        public const string ComunicacaoExcluirMensagensRecebidas = "https://web.portal-academico.example/ValsaZo.WebApi/v4/comunicacao/ExcluirMensagensRecebidas";
        /// <summary>
        /// URL de excluir mensagens enviadas
        /// </summary>        
        public const string ComunicacaoExcluirMensagensEnviadas = "https://web.portal-academico.example/ValsaZo.WebApi/v4/comunicacao/ExcluirMensagensEnviadas";
        /// <summary>
        /// URL de buscar todos os participantes
        /// </summary>        
        public const string ComunicacaoBuscarTodosParticipantes = "https://web.portal-academico.example/ValsaZo.WebApi/v4/comunicacao/BuscarParticipantesGrupo/{0}";
        /// <summary>
        /// URL de efetivar o envio da mensagens
        /// </summary>        
        public const string ComunicacaoEnviarMensagem = "https://web.portal-academico.example/ValsaZo.WebApi/v4/comunicacao/EnviarMensagem/";
        public const string ComunicacaoBuscarTodosParticipantesSemFoto = "https://web.portal-academico.example/ValsaZo.WebApi/v4/comunicacao/BuscarParticipantesGrupoSemFoto/{0}";
        public const string ComunicacaoRecuperarCodigoPessoaAluno = "https://web.portal-academico.example/ValsaZo.WebApi/v4/comunicacao/RecuperarCodigoPessoaAluno/{0}";


        /// <summary>
        /// URL para buscar noticias do mural
        /// </summary>        
        public const string BuscarNoticias = "https://web.portal-academico.example/ValsaZo.WebApi/v4/comunicacao/RecuperarNoticias";

        /// <summary>
        /// URL para buscar todas as notificações
        /// </summary>
        public const string BuscarNotificacoes = "https://web.portal-academico.example/ValsaZo.WebApi/v4/comunicacao/BuscarListaDeNotificacao/{0}";

        /// <summary>
        /// URL para atualizar as notificações
        /// </summary>
        public const string AtualizarNotificacoes = "https://web.portal-academico.example/ValsaZo.WebApi/v4/aluno/AtualizarNotificacoes";

        /// <summary>
        /// URL para buscar os dados do aluno stricto
        /// </summary>
        public const string UrlRecuperarAluno = "https://web.portal-academico.example/ValsaZo.StrictoSensu.WebApi/v4/alunoStrictoSensu/RecuperarAluno/{0}";
        /// <summary>
        /// URL para buscar os dados do financeiro do aluno stricto
        /// </summary>
        public const string RecuperarParcelasEmAbertoStrinctoSensu = "https://web.portal-academico.example/ValsaZo.StrictoSensu.WebApi/v4/alunoStrictoSensu/BuscarDadosFinanceirosStrictoSensu/{0}";

        /// <summary>
        /// This entry, the cycles entry and the history and timeline entries belong to
        /// turmaStrictoSensu. Materials, institutions and grades belong to alunoStrictoSensu.
        /// </summary>
        public const string UrlStrictoBuscarTurmas = "https://web.portal-academico.example/ValsaZo.StrictoSensu.WebApi/v4/turmaStrictoSensu/BuscarTurmas/{0}";

        public const string UrlStrictoCiclosLetivos = "https://web.portal-academico.example/ValsaZo.StrictoSensu.WebApi/v4/turmaStrictoSensu/BuscarCiclosLetivos/{0}";

        public const string UrlStrictoInstituicoesEnsino = "https://web.portal-academico.example/ValsaZo.StrictoSensu.WebApi/v4/alunoStrictoSensu/BuscarInstituicoesEnsino/{0}";

        /// <summary>
        /// Takes no placeholder, so any filter has to be sent in the body.
        /// </summary>
        public const string UrlStrictoBuscarVinculosDoAluno = "https://web.portal-academico.example/ValsaZo.StrictoSensu.WebApi/v4/turmaStrictoSensu/BuscarVinculosDoAluno";

        /// <summary>
        /// URL para buscar os dados do historico escolar do aluno stricto
        /// </summary>
        public const string UrlStrictoBuscarHistoricoEscolar = "https://web.portal-academico.example/ValsaZo.StrictoSensu.WebApi/v4/turmaStrictoSensu/BuscarHistoricoEscolar/{0}";

        /// <summary>
        /// URL para buscar os dados da linha do tempo do aluno stricto
        /// </summary>
        public const string UrlStrictoBuscarLinhaDoTempo = "https://web.portal-academico.example/ValsaZo.StrictoSensu.WebApi/v4/turmaStrictoSensu/BuscarLinhaDoTempo/{0}";

        /// <summary>
        /// URL para buscar a lista de materiais didáticos do aluno stricto
        /// </summary>
        public const string UrlStrictoListarMateriais = "https://web.portal-academico.example/ValsaZo.StrictoSensu.WebApi/v4/alunoStrictoSensu/BuscarMaterialDidatico/{0}";

        /// <summary>
        /// URL para buscar o arquivo de um material didático do aluno stricto
        /// </summary>
        public const string UrlStrictoBuscarArquivoMaterial = "https://web.portal-academico.example/ValsaZo.StrictoSensu.WebApi/v4/alunoStrictoSensu/BuscarArquivo/{0}";

        /// <summary>
        /// URL para buscar a as notas e frequências do aluno stricto
        /// </summary>
        public const string UrlStrictoConsultarNotasFrequencias = "https://web.portal-academico.example/ValsaZo.StrictoSensu.WebApi/v4/alunoStrictoSensu/ConsultarNotasFrequencias";
        /// <summary>
        /// URL para buscar dados de alunos do Stricto pelo Seq da Pessoa
        /// </summary>
        public const string UrlStrictoBuscarDadosAlunoPeloSeqUsuarioSas = "https://web.portal-academico.example/ValsaZo.StrictoSensu.WebApi/v4/alunoStrictoSensu/BuscarDadosAlunoPeloSeqUsuarioSAS/{0}";
        /// <summary>
        /// URL de recuperar credencial de acesso do Aluno
        /// </summary>
        public const string BuscarCredencialDeAcesso = UrlCredencialDeAcesso + "/BuscarCredencialDeAcesso?tipoAplicacao={0}";
        /// <summary>
        /// Takes two arguments: {0} in the path, then tipoAplicacao in the query.
        /// </summary>
        public const string AterarSenhaZENDERENMail = UrlCredencialDeAcesso + "/AlterarSenhaZENDERENMail/{0}?tipoAplicacao={1}";

        /// <summary>
        /// URL para buscar questionários
        /// </summary>
        public const string BuscarQuestionarios = UrlDinamico + "/BuscarQuestionarios";
        /// <summary>
        /// URL para buscar Questionario CPA aluno Stricto
        /// </summary>
        public const string BuscarQuestionariosCPAStricto = UrlDinamico + "/BuscarQuestionarioCPAStricto";
    }
}
