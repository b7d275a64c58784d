/*
 * Bundles a command with either one parameter or a parameter array; the private constructor leaves
 * the static factories as the only way to build it.
 */
using System.Windows.Input;

namespace SELLEZO.SGAProfessor.Core.Helpers
{
    public class ViewmodelPropertiesHelper
    {
        #region Propriedades

        public object Parameter { get; set; }

        public object[] Parameters { get; set; }

        public ICommand Command { get; set; }
        #endregion

        #region Construtor
        private ViewmodelPropertiesHelper() { }
        #endregion

        #region Métodos Estáticos

        /// <summary>
        /// Sets Parameter only; Parameters stays null.
        /// </summary>
        public static ViewmodelPropertiesHelper ApplyToCurrentContext(object parameter, ICommand command)
        {
            return new ViewmodelPropertiesHelper()
            {
                Parameter = parameter,
                Command = command
            };
        }

        /// <summary>
        /// Sets Parameters only; Parameter stays null, and a call with just a command gives an
        /// empty array.
        /// </summary>
        public static ViewmodelPropertiesHelper ApplyToCurrentContext(ICommand command, params object[] parameters)
        {
            return new ViewmodelPropertiesHelper()
            {
                Parameters = parameters,
                Command = command
            };
        }



        #endregion
    }
}
