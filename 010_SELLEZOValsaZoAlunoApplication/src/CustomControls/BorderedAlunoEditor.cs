/*
 * An Editor subtype that adds nothing; its constructor only calls the base.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class BorderedAlunoEditor : Editor
    {
        public BorderedAlunoEditor()
            : base()
        {
        }
    }
}
