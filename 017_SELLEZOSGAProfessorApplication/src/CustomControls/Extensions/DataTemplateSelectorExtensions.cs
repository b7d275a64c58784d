using SELLEZO.SGAProfessor.Application.CustomControls.Exceptions;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls.Extensions
{
    /// <summary>
    /// Cria a view de um item com o template escolhido por um DataTemplateSelector.
    /// </summary>
    public static class DataTemplateSelectorExtensions
    {
        /// <summary>
        /// Retorna null quando o seletor não escolhe template. O template deve criar uma View ou uma
        /// ViewCell (da qual se usa a View).
        /// </summary>
        public static View ViewFor(this BindableObject container, object item, DataTemplateSelector selector)
        {
            var template = selector?.SelectTemplate(item, container);
            if (template == null)
            {
                return null;
            }

            var content = template.CreateContent();
            if (content is View view)
            {
                return view;
            }

            if (content is ViewCell cell)
            {
                return cell.View;
            }

            throw new InvalidVisualObjectException(content.GetType(), "ViewFor");
        }
    }
}
