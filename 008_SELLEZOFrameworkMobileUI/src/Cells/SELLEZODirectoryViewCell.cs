/*
 * Builds the list row for a directory item: whenever the binding context changes to an
 * ISMCNavigateFileItem, the cell's view is replaced by a bold label with its Titulo and 15 units
 * of padding.
 */
using SELLEZO.Framework.Mobile.UI.Interfaces;
using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.UI.Cells
{
    /// <summary>
    /// Célula de uma pasta: mostra o seu título.
    /// </summary>
    public class SELLEZODirectoryViewCell : ViewCell
    {
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var item = BindingContext as ISMCNavigateFileItem;
            // Any other binding context, including null, leaves the previous view in place.
            if (item != null)
                View = new StackLayout { Padding = new Thickness(15), Children = { new Label { Text = item.Titulo, FontAttributes = FontAttributes.Bold } } };
        }
    }
}
