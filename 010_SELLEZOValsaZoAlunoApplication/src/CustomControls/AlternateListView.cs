/*
 * Gives list rows a zebra pattern: after the base setup, ViewCell rows at even indexes (0, 2, …)
 * turn white and odd ones light grey.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class AlternateListView : ListView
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
