/*
 * Both constructors fix the message to the same feed-loading text. The second one also keeps the
 * exception that caused it.
 */
using System;

namespace SELLEZO.SGAProfessor.Services.Exceptions
{
    public class LoadDataErrorException : Exception
    {
        public LoadDataErrorException()
            : base("Erro ao carregar Feed") { }

        public LoadDataErrorException(Exception innerException)
            : base("Erro ao carregar Feed", innerException)
        { }
    }
}
