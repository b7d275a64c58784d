/*
 * A Label subclass with no members of its own, so it acts as a Label.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class LabelJustifyCustom : Label
    {
    }
}
