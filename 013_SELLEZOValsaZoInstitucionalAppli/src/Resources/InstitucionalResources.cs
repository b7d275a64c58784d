/*
 * Compile-time string constants: keys that name content sections and their images, plus the title,
 * body and button text of an alert saying notifications could not be refreshed.
 */
namespace SELLEZO.ValsaZo.Institucional.Application.Resources
{
    /// <summary>
    /// Textos do aplicativo institucional. Os rótulos SELLEZOLabel* são as chaves do conteúdo
    /// (tipo_info, o NomeConteudo do serviço institucional) e das suas imagens (imagem_info).
    /// </summary>
    public static class InstitucionalResources
    {
        #region [ Chaves do conteúdo ]

        /// <summary>
        /// These are const, so their values are copied into every assembly that reads them, and
        /// changing one means rebuilding those callers too.
        /// </summary>
        public const string SELLEZOLabelBemVindo = "BemVindo";

        /// <summary>
        /// Most keys repeat their constant's name, but this value does not, and neither do
        /// SELLEZOLabelInfo and SELLEZOLabelTipoInfoIngresso, so search for usages by the constant.
        /// </summary>
        public const string SELLEZOLabelTipoInfoInstituicao = "ADorraNor";

        public const string SELLEZOLabelApresentacao = "Apresentacao";

        public const string SELLEZOLabelMissao = "Missao";

        public const string SELLEZOLabelReitoria = "Reitoria";

        public const string SELLEZOLabelUnidades = "Unidades";

        public const string SELLEZOLabelInfo = "Informacoes";

        public const string SELLEZOLabelTipoInfoIngresso = "FormasIngresso";

        public const string SELLEZOLabelEnsino = "Ensino";

        public const string SELLEZOLabelPesquisa = "Pesquisa";

        public const string SELLEZOLabelExtensao = "Extensao";

        #endregion

        #region [ Mensagens ]

        public const string SELLEZOErro = "Erro";

        public const string SELLEZOErroNotificacao = "Não foi possível atualizar as notificações. Verifique sua conexão com a internet e tente novamente.";

        public const string SELLEZOOk = "OK";

        #endregion
    }
}
