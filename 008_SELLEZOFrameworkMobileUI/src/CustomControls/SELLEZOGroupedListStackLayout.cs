using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.UI.CustomControls
{
    /// <summary>
    /// Célula (ou modelo de célula) de um grupo da lista expansível.
    /// </summary>
    public class SELLEZOGroupedListStackLayout : StackLayout
    {
        /// <summary>
        /// Chave do grupo da célula.
        /// </summary>
        public string GroupedKey { get; set; }
    }
}
