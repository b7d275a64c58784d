using SELLEZO.Framework.Mobile.UI.Validation;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace SELLEZO.Framework.Mobile.UI.ViewModels.Base
{
    /// <summary>
    /// ViewModel básica que implementa a notificação que a view model foi alterada.
    /// </summary>
    public class SELLEZOSimpleViewModel : SELLEZOModelValidation, INotifyPropertyChanged
    {
        /// <summary>
        /// Evento disparado quando os dados da view são alterados.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notifica que o valor de uma propriedade foi alterado.
        /// </summary>
        /// <typeparam name="T">Tipo da propriedade</typeparam>
        /// <param name="expression">Lambda com o nome da propriedade</param>
        protected void RaisedPropertyChanged<T>(Expression<System.Func<T>> expression)
        {
            // Only a lambda whose body reads a member, such as () => this.Name, yields a name; any
            // other body returns without raising the event.
            var membrExpression = expression.Body as MemberExpression;

            if (membrExpression == null)
                return;

            var propertyInfo = membrExpression.Member as PropertyInfo;

            // A field access also parses as a member expression, but only properties raise the
            // event.
            if (propertyInfo == null)
                return;

            this.RaisedPropertyChanged(propertyInfo.Name);
        }

        /// <summary>
        /// Notifica que o valor de uma propriedade foi alterado.
        /// </summary>
        /// <param name="propertyName">Nome da propriedade alterada</param>
        protected void RaisedPropertyChanged([CallerMemberName] string propertyName = null)
        {
            try
            {
                // The null-conditional call skips raising when nothing has subscribed.
                this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
            catch
            {
                throw;
            }
        }
    }
}
