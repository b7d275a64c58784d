/*
 * Exception with a default constructor and a message constructor.
 */
using System;

namespace SELLEZO.SGAProfessor.Services.Exceptions
{
    public class DadosMestreException : Exception
    {
        public DadosMestreException()
            : base()
        {
        }

        public DadosMestreException(string message)
            :base (message)
        {
        }

        /// <summary>
        /// When the marker is present, only the text before the first hyphen is kept. For example,
        /// "A --Inner Exception-- B" gives "A ".
        /// </summary>
        private string MessageStringFiltered(string message)
        {
            if (message.Contains("--Inner Exception--"))
            {
                return message.Split('-')[0];
            }

            return message;
        }
    }
}
