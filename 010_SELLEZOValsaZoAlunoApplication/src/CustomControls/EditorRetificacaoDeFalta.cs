/*
 * Editor subtype with only a constructor that calls the base.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class EditorRetificacaoDeFalta : Editor
    {
        public EditorRetificacaoDeFalta() : base()
        {
        }
    }
}
