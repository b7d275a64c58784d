namespace SELLEZO.SGAProfessor.Services
{
    /// <summary>
    /// All back-end addresses are built from one base so the host can be changed in a single place;
    /// every constant here is a compile-time const, so assemblies that reference them get the
    /// values baked in and must be rebuilt after a change.
    /// </summary>
    public static class Settings
    {
        /// <summary>
        /// Keep the trailing slash: every other address is appended directly to this base without
        /// adding a separator.
        /// </summary>
        private const string urlBase = "https://portal.campus.example/";

        //URL de login do SAS + URL do Token
        public  const string UrlSaSLogin = urlBase;

        //URL de Buscar informações do App mobile
        public const string UrlIntegracao = urlBase + "CampusMobile.WebApi/v4/";
    
        //Notificacao
        public const string UrlNotificacao = urlBase + "CampusMobile.WebApi/v4/aluno";

        /// <summary>
        /// Notifications and communication both live on the same v4 API as grades; only the last
        /// path segment separates them.
        /// </summary>
        public const string UrlComunicacao = urlBase + "CampusMobile.WebApi/v4/comunicacao";

        //Lançar a apuração na disciplina por turma e professor
        public const string BuscarTurmasProfessor = urlBase + "CampusMobile.WebApi/v4/Nota/BuscarTurmasProfessor/{0}/";

        /// <summary>
        /// The {0} placeholder is meant for string.Format; the address ends in a slash after it, so
        /// a formatted value of 12 yields ".../BuscarAlunosDaTurma/12/".
        /// </summary>
        public const string BuscarAlunosDoProfessor = urlBase + "CampusMobile.WebApi/v4/Nota/BuscarAlunosDaTurma/{0}/";

        public const string BuscarAvaliacoesDaTurma = urlBase + "CampusMobile.WebApi/v4/Nota/BuscarAvaliacoesDaTurma/{0}/";

        public const string BuscarApuracaoPorAlunoTurma = urlBase + "CampusMobile.WebApi/v4/Nota/BuscarApuracaoPorAlunoTurma/{0}/";

        /// <summary>
        /// The constant's name and the server route differ in spelling, so search by the route when
        /// tracing calls on the server side.
        /// </summary>
        public const string RecuperarApuracaoPorAvalicao = urlBase + "CampusMobile.WebApi/v4/Nota/BuscarApuracaoPorAvaliacao/{0}/";

        //Busca imagem do aluno
        public const string BuscarImagemAluno = urlBase + "CampusMobile.WebApi/v4/Nota/BuscarImagemPessoa/{0}/";

        //Atualizar notas da Disciplina
        public const string AtualizarNotas = urlBase + "CampusMobile.WebApi/v4/Nota/AtualizarNotas";

        //Fechar Diario
        public const string FecharDiario = urlBase + "CampusMobile.WebApi/v4/Nota/FecharDiario";

        //Excluir Avaliação
        public const string ExcluirAvaliacao = urlBase + "CampusMobile.WebApi/v4/Nota/ExcluirAvaliacao";

        //Atualizar EAD
        public const string AtualizarEAD = urlBase + "CampusMobile.WebApi/v4/Nota/AtualizarEAD";

        //Buscar Avaliação
        public const string BuscarAvaliacao = urlBase + "CampusMobile.WebApi/v4/Nota/BuscarAvaliacao";

        //Salvar Avaliação
        public const string SalvarAvaliacao = urlBase + "CampusMobile.WebApi/v4/Nota/SalvarAvaliacao";

        /// <summary>
        /// Unlike the other Nota routes this one carries no placeholder, so any parameters have to
        /// travel in the query or body.
        /// </summary>
        public const string ValidarVersaoGlobalDoAplicativoInstitucional = urlBase + "CampusMobile.WebApi/v4/Nota/ValidarVersaoGlobalDoAplicativoInstitucional";
        
        //Buscar Turmas de frequencia
        public const string BuscarTurmasFrequencia = urlBase + "CampusMobile.WebApi/v4/frequencia/BuscarTurmasFrequencia/{0}/";

        //Buscar a apuração de frequência de determinada chamada
        public const string BuscarApuracaoFrequenciaAula = urlBase + "CampusMobile.WebApi/v4/frequencia/BuscarApuracaoFrequenciaAula/{0}/";

        //Buscar Aulas da Turma
        public const string BuscarAulasTurma = urlBase + "CampusMobile.WebApi/v4/frequencia/BuscarAulasTurma/{0}/";

        //Buscar Aulas da Turma que permite lançamento
        public const string BuscarAulasTurmaPermiteLancamento = urlBase + "CampusMobile.WebApi/v4/frequencia/BuscarAulasTurmaPermiteLancamento/{0}/";

        //Lança a frequência de determinada chamada
        public const string SalvarFrequenciaAluno = urlBase + "CampusMobile.WebApi/v4/frequencia/SalvarFrequenciaAluno";

        //Encerra data da chamada
        public const string EncerrarChamada = urlBase + "CampusMobile.WebApi/v4/frequencia/EncerrarChamada";

        //Data do Servidor
        public const string DataServidor = urlBase + "CampusMobile.WebApi/v4/frequencia/DataServidor";

        //Buscar dados da turma
        public const string BuscarDadosFrequencia = urlBase + "CampusMobile.WebApi/v4/frequencia/BuscarDadosFrequencia/{0}/";

        //Buscar a flag de aulas de determinada turma
        public const string BuscarAulasTurmaFlags = urlBase + "CampusMobile.WebApi/v4/frequencia/BuscarAulasTurmaFlags/{0}/";

        /// <summary>
        /// The route says BuscarDadosProfessor while the constant says RecuperarDadosDoProfessor;
        /// the route is what the server matches.
        /// </summary>
        public const string RecuperarDadosDoProfessor = urlBase + "CampusMobile.WebApi/v4/professor/BuscarDadosProfessor/{0}/";

        public const string Recuperarconfiguracao = urlBase + "CampusMobile.WebApi/v4/professor/BuscarSemestreAno";

        /// <summary>
        /// This address has no trailing slash after {0}, unlike the Nota and frequencia routes.
        /// </summary>
        public const string DiarioDeAcompanhamento = urlBase + "CampusMobile.WebApi/v4/professor/DiarioDeAcompanhamento/{0}";


        public const string BuscarPontosAutorizados = urlBase + "CampusMobile.WebApi/v4/professor/BuscarPontosAutorizados";

        public const string BuscarCarteirinhaProfessor = urlBase + "CampusMobile.WebApi/v4/professor/BuscarCarteirinhaProfessor";

        /// <summary>
        /// No trailing slash after {0} here either.
        /// </summary>
        public const string VerificarAmostraProfessor = urlBase + "CampusMobile.WebApi/v4/professor/VerificarAmostraProfessor/{0}";
        
        public const string BuscarNoticias = urlBase + "CampusMobile.WebApi/v4/comunicacao/RecuperarNoticias";

        public const string AtualizarNotificacoes = urlBase + "CampusMobile.WebApi/v4/aluno/AtualizarNotificacoes";

    }
}
