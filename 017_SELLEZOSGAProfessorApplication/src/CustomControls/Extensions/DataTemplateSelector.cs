/*
 * Base template selector whose SelectTemplate returns null for every item, leaving the choice to
 * overriding subclasses.
 */
using SELLEZO.SGAProfessor.Application.CustomControls.Exceptions;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls.Extensions
{
    public class DataTemplateSelector
    {
        public virtual DataTemplate SelectTemplate(object item, BindableObject container)
        {
            return null;
        }
    }
}
