/*
 * A plain Exception subclass that FrequenciaService throws carrying the server's Valor or Mensagem
 * text.
 */
namespace SELLEZO.SGAProfessor.Services
{
    public class ServiceException : System.Exception
    {
        #region Construtores

        public ServiceException()
        {
        }

        public ServiceException(string message)
            : base(message)
        {
        }
        #endregion
    }
}
