/*
 * Declares an Exception subclass that adds no state; its two constructors only pass a message, and
 * optionally an inner cause, to the base class.
 */
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.Exceptions
{
    public class MaterialDidaticoException : Exception
    {
        public MaterialDidaticoException(string message) : base(message)
        {
        }

        public MaterialDidaticoException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
