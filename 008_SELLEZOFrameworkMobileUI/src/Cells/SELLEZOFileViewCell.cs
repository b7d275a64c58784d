/*
 * Builds the list row for a file item: each change of the binding context to an
 * ISMCNavigateFileItem rebuilds the view as a plain, non-bold label with its Titulo and 15 units
 * of padding.
 */
using SELLEZO.Framework.Mobile.UI.Interfaces;
using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.UI.Cells
{
    /// <summary>
    /// Célula de um arquivo: mostra o seu título.
    /// </summary>
    public class SELLEZOFileViewCell : ViewCell
    {
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var item = BindingContext as ISMCNavigateFileItem;
            if (item != null)
                View = new StackLayout { Padding = new Thickness(15), Children = { new Label { Text = item.Titulo } } };
        }
    }
}
