/*
 * Small string helpers for the crypto code: random strings cut from a GUID, conversion between
 * bytes and uppercase hexadecimal text, a stream copy loop and UTF-8 Base64 encoding. The hex pair
 * is what SMCPCLCryto uses for its URL form, so BytesToHexString and HexStringToBytes must remain
 * exact inverses.
 */
using System;
using System.IO;
using System.Text;

namespace SELLEZO.Framework.Security.Portable
{
    /// <summary>
    /// Métodos úteis para manipulação dos valores do tipo string
    /// </summary>
    internal static class SELLEZOStringHelper
    {

        #region [ Orphaned.CustomConvertLibrary ]

        /// <summary>
        /// Padrão de dígitos utilizados para criptografia.
        /// </summary>
        private const string _hexDigits = "0123456789ABCDEF";

        /// <summary>
        /// Máscara para conversão de bytes para string.
        /// </summary>
        private const string _maskHex = "{0:X2}";

        #endregion

        #region Methods

        /// <summary>
        /// Randomizes the specified size.
        /// </summary>
        /// <param name="size">The size.</param>
        /// <exception cref="System.ArgumentException">Tamanho não pode ser maior que 36 caracteres.</exception>
        internal static string Randomize(int size)
        {
            if (size > 36)
                throw new ArgumentException("Tamanho não pode ser maior que 36 caracteres.");

            // A GUID in N format is 32 lowercase hex digits without hyphens, and the result is its
            // first size characters; for example, size 8 gives eight hex characters of a fresh
            // GUID.
            return System.Guid.NewGuid().ToString("N").Substring(0, size);
        }

        #endregion

        #region Orphaned.CustomConvertLibrary

        /// <summary>
        /// Converte um array de bytes em string.
        /// </summary>
        /// <param name="bytes">Array de bytes</param>
        /// <returns>Valor convertido</returns>
        internal static string BytesToHexString(byte[] bytes)
        {
            // A capacity of two characters per byte matches the output length exactly.
            var output = new StringBuilder(bytes.Length * 2);

            for (int i = 0; i < bytes.Length; i++)
            {
                // X2 pads to two uppercase digits, so byte 10 becomes 0A and the string length
                // stays twice the byte count.
                output.AppendFormat(_maskHex, bytes[i]);
            }

            return output.ToString();
        }

        /// <summary>
        /// Converte uma string em bytes
        /// </summary>
        /// <param name="str">String a ser convertida</param>
        /// <returns>Valor convertido em um array de bytes</returns>
        /// <exception cref="System.ArgumentException">A string contém caracter inválido</exception>
        internal static byte[] HexStringToBytes(string str)
        {
            // Half the length, rounded down. The loop reads pairs, so an odd-length string reaches
            // past its end and throws IndexOutOfRangeException; GetBytes in SMCPCLCryto sends only
            // even lengths here.
            var bytes = new byte[str.Length >> 1];

            for (int i = 0; i < str.Length; i = i + 2)
            {
                // Upper-casing first lets lowercase digits match the uppercase table.
                int value1 = _hexDigits.IndexOf(Char.ToUpperInvariant(str[i]));
                int value2 = _hexDigits.IndexOf(Char.ToUpperInvariant(str[i + 1]));

                if ((value1 == -1) || (value2 == -1))
                {
                    throw new ArgumentException("A string contém caracter inválido");
                }

                // High nibble first, then low: for 1F, value1 is 1 and value2 is 15, giving (1 <<
                // 4) | 15 = 31.
                bytes[i >> 1] = (byte)((value1 << 4) | value2);
            }

            return bytes;
        }

        /// <summary>
        /// Copies to.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        private static void CopyTo(Stream source, Stream destination)
        {
            byte[] array = new byte[4096];
            int count;
            // Read returns 0 only at end of stream. Writing count rather than the full buffer
            // length keeps a short final read from copying stale bytes.
            while ((count = source.Read(array, 0, array.Length)) != 0)
            {
                destination.Write(array, 0, count);
            }
        }
        #endregion

        #region From MVC 4 RTW

        internal static string ToBase64String(string value)
        {
            //convert byte array primeiro para poder converter para uma Base64String
            byte[] result = Encoding.UTF8.GetBytes(value);
            // Example: ab becomes the UTF-8 bytes 0x61 0x62 and then YWI=.
            return Convert.ToBase64String(result);
        }

        #endregion
    }
}
