using SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.TypeEnum;

namespace SELLEZO.ValsaZo.Aluno.Application.PropertiesApp.Model
{
    /// <summary>
    /// Um item da configuração remota: a opção a que se refere, o texto, o link e se é exibida.
    /// </summary>
    public class ItemConfiguracao
    {
        /// <summary>
        /// Opção configurada.
        /// </summary>
        public TypeConfiguracao Type { get; set; }

        /// <summary>
        /// Opção de que este item é um subitem (ex.: os itens do Fale Conosco); nulo quando não é subitem.
        /// </summary>
        public TypeConfiguracao? Parent { get; set; }

        /// <summary>
        /// Ordem de exibição entre os subitens.
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Texto exibido.
        /// </summary>
        public string TextoLabel { get; set; }

        /// <summary>
        /// Link aberto pela opção.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Indica se a opção é exibida.
        /// </summary>
        public bool IsVisible { get; set; }
    }
}
