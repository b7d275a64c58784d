/*
 * String helpers for shortening text with an ellipsis and capitalising the first character.
 */
using System;
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Application.Extensions
{
    public static class StringExtension
    {
        public const int TRUC_MAX = 3;
        public const string DOTS = "...";

        public static string TruncateWithDots(this string parameter, int maxCharacters)
        {
            // Truncates only when at least three characters would be cut. Example: a length of 10
            // with max 5 gives the first 5 plus "...". A length of 7 with max 5 is returned
            // unchanged, since only 2 would be cut. A null string throws here.
            if (parameter.Length - maxCharacters >= TRUC_MAX)
            {
                return parameter.Remove(maxCharacters) + DOTS;
            }

            return parameter;
        }

        public static string FirstLetterToUpperCase(this string s)
        {
            // Null, empty and whitespace-only strings come back as they are. Otherwise only the
            // first character changes, for example "maria" becomes "Maria".
            if (string.IsNullOrWhiteSpace(s))
            {
                return s;
            }

            return char.ToUpper(s[0]) + s.Substring(1);
        }
    }
}
