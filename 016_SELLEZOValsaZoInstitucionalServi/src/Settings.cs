namespace SELLEZO.ValsaZo.Institucional.Services
{
    /// <summary>
    /// Most values are absolute URLs used as given. VerificarAtualizacoes and BuscarConteudo are
    /// relative paths joined to UrlInstitucional by ParametersHelper.FormatUrl. BuscarConteudo's
    /// {0} is filled with the content name through string.Format, so a name X gives the query
    /// conteudo=X.
    /// </summary>
    public class Settings
    {
        private const string urlBase = "https://services.example/";

        /// <summary>
        /// Url do projeto integração
        /// </summary>
        public const string UrlIntegracao = "https://services.example/ValsaZo.WebApi/v4/";

        /// <summary>
        /// Url do projeto notificação
        /// </summary>
        public const string UrlNotificacao = "https://services.example/ValsaZo.WebApi/v4/aluno";

        /// <summary>
        /// Url do projeto comunicacao aluno
        /// </summary>
        public const string UrlComunicacao = "https://services.example/ValsaZo.WebApi/v4/comunicacao";

         /// <summary>
        /// Url do serviço institucional
        /// </summary>
        public const string UrlInstitucional = "https://services.example/ValsaZo/Institucional/v2/InstitucionalService.svc";

        /// <summary>
        /// url que atualiza as notificações do dispositivo
        /// </summary>
        public const string AtualizarNotificacoes = "https://services.example/ValsaZo.WebApi/v4/aluno/AtualizarNotificacoes";

        /// <summary>
        /// Caminho para buscar conteudo
        /// </summary>
        public const string BuscarConteudo = "BuscarAlteracoes?conteudo={0}";

        /// <summary>
        /// Caminho para verificar datas de atualizacoes
        /// </summary>
        public const string VerificarAtualizacoes = "VerificarAtualizacoes";

        /// <summary>
        /// Caminho para caregar noticias RSS
        /// </summary>
        public const string BuscarNoticiasRss = "https://services.example/ValsaZo.WebApi/v4/aluno/BuscarNoticiasInstitucional";

        /// <summary>
        /// Caminho para validar a versão global do aplicativo
        /// </summary>
        public const string ValidarVersaoGlobalDoAplicativo = "https://services.example/ValsaZo.WebApi/v4/Nota/ValidarVersaoGlobalDoAplicativo";
    }
}
