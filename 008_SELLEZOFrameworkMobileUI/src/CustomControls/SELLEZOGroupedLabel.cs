using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.UI.CustomControls
{
    /// <summary>
    /// Texto de uma célula da lista expansível, ligado ao caminho informado.
    /// </summary>
    public class SELLEZOGroupedLabel : Label
    {
        /// <summary>
        /// Caminho do binding do texto.
        /// </summary>
        public string BindingPath { get; set; }
    }
}
