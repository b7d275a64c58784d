/*
 * A ViewCell subtype that adds no members of its own.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class CustomStrictoCell : ViewCell
    {
        public CustomStrictoCell()
            : base()
        {
        }
    }
}
