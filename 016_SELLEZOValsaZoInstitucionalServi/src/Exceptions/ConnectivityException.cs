#region [ Usings ]



using System;

using SELLEZO.ValsaZo.Institucional.Services.Resources;



#endregion



namespace SELLEZO.ValsaZo.Institucional.Services.Exceptions
{

    /// <summary>

    /// Define a classe ConnectivityException

    /// </summary>

    public class ConnectivityException : Exception

    {

        #region [ Propriedades ]



        private string _errorMessage;



        /// <summary>
        /// Message is overridden, so whatever the base Exception would report is ignored.
        /// </summary>
        public override string Message

        {

            get { return _errorMessage; }

        }



        #endregion



        #region [ Construtores ]



        /// <summary>

        /// Construtor Inicializando as Mensagens.

        /// </summary>

        private ConnectivityException()

        {

            GenerateErrorMessage();

        }



        #endregion



        #region [ Métodos ]



        /// <summary>

        /// Atribui ao objeto _errorMessage a sua mensagem conforme a de Recurso.

        /// </summary>

        private void GenerateErrorMessage()

        {

            // Read once, at construction, using resourceCulture, or the current UI culture when
            // resourceCulture is null.
            _errorMessage = ServiceMessages.ErrorConectivityUnavailable;

        }



        /// <summary>

        /// Cria o Objeto ConnectivityException.

        /// </summary>

        /// <returns>Devolve a Exception.</returns>

        public static ConnectivityException New()

        {

            // The constructor is private, so New is the only way to create one.
            var exception = new ConnectivityException();

            return exception;

        }



        #endregion

    }

}
