/*
 * Applies the same alternating row colours to NonScrollListView rows, setting them after the base
 * setup and only on ViewCell cells, which expose a View.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class AlternateNonScrollListView : NonScrollListView
    {
        protected override void SetupContent(Cell content, int index)
        {
            base.SetupContent(content, index);

            var viewCell = content as ViewCell;
            if (viewCell != null)
            {
                viewCell.View.BackgroundColor = index % 2 == 0 ? Color.White : Color.FromHex("#eeeeee");
            }
        }
    }
}
