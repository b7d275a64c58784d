/*
 * An Editor subclass that adds no members; its empty constructor only runs the base one.
 */
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
    public class BorderedEditor : Editor
    {
        public BorderedEditor()
        {
        }
    }
}
