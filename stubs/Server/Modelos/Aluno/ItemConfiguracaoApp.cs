// Stand-in for the institution's web APIs: one item of the app's remote configuration (RecuperarConfiguracaoApp).
namespace Server.Modelos.Aluno
{
    /// <summary>
    /// Item da configuração remota do aplicativo. Type e Parent são nomes de membros de TypeConfiguracao.
    /// </summary>
    public class ItemConfiguracaoApp
    {
        #region [ Propriedades ]

        public string Type { get; set; }

        public string Parent { get; set; }

        /// <summary>
        /// Ordem do item nas listas (Fale conosco).
        /// </summary>
        public int Order { get; set; }

        public string TextoLabel { get; set; }

        public string Url { get; set; }

        public bool IsVisible { get; set; }

        #endregion
    }
}
