using System;
using System.Linq;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls.Handlers
{
    /// <summary>
    /// Escolhe o template pelo tipo do item entre os DataTemplateWrapper informados; sem um do
    /// tipo, usa o marcado como IsDefault.
    /// </summary>
    [ContentProperty("Templates")]
    public class TemplateSelector : BindableObject
    {
        #region Propriedades

        public DataTemplateCollection Templates { get; set; }

        #endregion

        public TemplateSelector()
        {
            Templates = new DataTemplateCollection();
        }

        #region Métodos

        /// <summary>
        /// Retorna null quando não há template do tipo nem template padrão.
        /// </summary>
        public DataTemplate TemplateFor(Type type)
        {
            var wrapper = Templates.FirstOrDefault(p => p.Type == type)
                       ?? Templates.FirstOrDefault(p => p.Type.IsAssignableFrom(type))
                       ?? Templates.FirstOrDefault(p => p.IsDefault);

            return wrapper?.WrappedTemplate;
        }

        #endregion
    }
}
