namespace SELLEZO.ValsaZo.Aluno.Application.Resources
{
    /// <summary>
    /// Textos do aplicativo do aluno. Os dois "CentroMensagem" são os nomes das mensagens que o App
    /// escuta para trocar a página principal.
    /// </summary>
    public static class ApplicationMessages
    {
        #region Mensagens do MessagingCenter

        /// <summary>
        /// Volta ao aplicativo institucional (App escuta "SetInstitucionalAplicacao").
        /// </summary>
        public const string SELLEZOInstitucionalAplicacaoCentroMensagem = "SetInstitucionalAplicacao";

        /// <summary>
        /// Volta à seleção de login (App escuta "SetSelecionarLogin").
        /// </summary>
        public const string SELLEZOSelecaoLoginCentroMensagem = "SetSelecionarLogin";

        #endregion

        #region Login

        public const string SELLEZOEfetuandoLogin = "Efetuando login...";

        /// <summary>
        /// Origem de login da graduação.
        /// </summary>
        public const string SELLEZOGraducacao = "Graduação";

        #endregion

        #region Notificações

        public const string SELLEZOAtivarNotificacao = "Deseja ativar a notificação?";

        public const string SELLEZODesativarNotificacao = "Deseja desativar a notificação?";

        public const string SELLEZOErroNotificacao = "Erro - Notificação inválida.";

        #endregion

        #region Comuns

        public const string SELLEZOCancelar = "Cancelar";

        public const string SELLEZOErro = "Erro";

        public const string SELLEZOOk = "OK";

        #endregion

        #region Títulos de páginas

        public const string VinculoAcademicoLabel = "Vínculo Acadêmico";

        public const string LinhaDoTempoLabel = "Linha do Tempo";

        public const string NotaEFrequencia = "Nota e Frequência";

        public const string AvaliarUltimasAulas = "Avaliar Últimas Aulas";

        #endregion
    }
}
