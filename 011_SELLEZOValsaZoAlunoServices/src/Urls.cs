namespace SELLEZO.ValsaZo.Aluno.Services
{
    /// <summary>
    /// Endereços lidos pelos serviços de notícias, questionários e horários, tomados das rotas de Settings.
    /// </summary>
    public static class Urls
    {
        /// <summary>
        /// URL para buscar noticia do mural
        /// </summary>
        public const string BuscarNoticia = Settings.BuscarNoticia;

        /// <summary>
        /// URL para buscar noticias do mural
        /// </summary>
        public const string BuscarNoticias = Settings.BuscarNoticias;

        /// <summary>
        /// URL para buscar questionários
        /// </summary>
        public const string BuscarQuestionarios = Settings.BuscarQuestionarios;

        /// <summary>
        /// URL para buscar Questionario CPA aluno Stricto
        /// </summary>
        public const string BuscarQuestionariosCPAStricto = Settings.BuscarQuestionariosCPAStricto;

        /// <summary>
        /// URL para buscar o horário do Aluno
        /// </summary>
        public const string BuscarDadosHorarios = Settings.BuscarDadosHorarios;
    }
}
