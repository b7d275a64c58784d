/*
 * Same pattern as the other exception type: a message-only constructor plus one that keeps the
 * wrapped cause as InnerException.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.Exceptions
{
    public class NoticiaException : Exception
    {
        public NoticiaException(string message) : base(message)
        {
        }

        public NoticiaException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
