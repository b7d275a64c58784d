/*
 * Maps an error response text to an exception. Texts mentioning invalid authentication or "Token
 * inválido." become UsuarioInvalidoException; any other text becomes AlunoServiceErrorException.
 * Matching is a case-sensitive substring check.
 */
using SELLEZO.ValsaZo.Aluno.Services.Exceptions;
using System;

namespace SELLEZO.ValsaZo.Aluno.Services.Helpers
{
    public class ExceptionHelper
    {
        public static Exception Create(string content)
        {
            if (content.Contains("autenticação não são válidos") || content.Contains("Token inválido."))
            {
                return new UsuarioInvalidoException(content);
            }

            return new AlunoServiceErrorException(content);
        }
    }
}
