/*
 * Service error whose Message trims expired-token texts. When the text contains "Token expirado",
 * only the part before the first '-' is returned. Any other text is returned whole.
 */
using SELLEZO.ValsaZo.Aluno.Services.Helpers;
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.Exceptions
{
    public class AlunoServiceErrorException : Exception
    {
        public AlunoServiceErrorException(string errorCauseMessage) : base(errorCauseMessage) { }

        public override string Message
        {
            get
            {
                return MessageStringFiltered(base.Message);
            }
        }
        private string MessageStringFiltered(string message)
        {
            if (message.Contains("Token expirado"))
            {
                // For example, "Token expirado - detalhe" yields "Token expirado " with its
                // trailing space. A matching text with no '-' comes back unchanged.
                return message.Split('-')[0];
            }
            return message;
        }
    }
}
