/*
 * Builds tokens: Renew delegates to the registered IValidarToken, and GenerateMD5Hash combines a
 * value with the current minute before hashing.
 */
using System;
using System.Text;
using PCLCrypto;
using SELLEZO.SGAProfessor.Core.Interfaces;
using SELLEZO.SGAProfessor.Core.IoC;

namespace SELLEZO.SGAProfessor.Core.Helpers
{
    public class TokenHelper
    {
        public static string Renew(string username, string password, string origem = "1")
        {
            // CommonModule registers IValidarToken as TokenManagerHelper.Instance, so this is null
            // until that instance is set, and Renew then returns empty.
            IValidarToken tokenService = CommonModule.Container.Resolve<IValidarToken>();

            if (tokenService != null)
            {
                return tokenService.GerarToken(username, password, origem);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gera o MD5 Hash para comparação do token
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GenerateMD5Hash(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return "";
            }

            // Local time to the minute, so the hash changes every minute and a comparing side must
            // hash within the same minute on the same clock; value abc at 14:05 hashes abc+
            // followed by the date and _14:05.
            DateTime now = DateTime.Now;
            string date = now.ToString("yyyy-MM-dd_HH:mm");
            string combination = string.Format("{0}+{1}", value, date);
            var hasher = WinRTCrypto.HashAlgorithmProvider.OpenAlgorithm(HashAlgorithm.Md5);
            byte[] input = hasher.HashData(Encoding.UTF8.GetBytes(combination));

            StringBuilder builder = new StringBuilder();
            // Two lowercase hex digits per byte, so the 16-byte MD5 gives 32 characters.
            for (var i = 0; i < input.Length; i++)
            {
                builder.Append(input[i].ToString("x2"));
            }

            return builder.ToString();
        }
    }
}
