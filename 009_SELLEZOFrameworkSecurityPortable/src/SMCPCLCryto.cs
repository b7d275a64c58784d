/*
 * Turns strings and numbers into AES ciphertext, written as hex for URLs or as Base64, and back
 * again. Every overload funnels into Encrypt(string, byte[], bool) or Decrypt(string, byte[],
 * bool). A string key first passes through GetKeys, which swaps an empty key for the default
 * vector. The resulting bytes then serve as the salt from which CreateDerivedKey derives the AES
 * key, together with the constant password. The hexadecimal flag picks the text encoding, so a
 * value must be decrypted with the same key and the same flag it was encrypted with. Number
 * helpers wrap these by converting to and from decimal text.
 */
using PCLCrypto;
using System;
using System.Linq;
using System.Text;

namespace SELLEZO.Framework.Security.Portable
{
    public static class SMCPCLCryto
    {
        /// <summary>
		/// Senha usada para gerar a chave de encriptação.
		/// </summary>
		private const string _password = "<encryption-password>";

		#region Encrypt

		/// <summary>
		/// Criptografa a mensagem normal
		/// </summary>
		/// <param name="message">Mensagem a ser encriptada</param>
		/// <returns>Valor encriptado</returns>
		internal static string Encrypt(string message)
		{
			// An empty key makes GetKeys fall back to the default vector, and false selects Base64
			// output.
			return Encrypt(message, String.Empty, false);
		}

		/// <summary>
		/// Criptografa o valor
		/// </summary>
		/// <param name="message">Valor a ser encriptado.</param>
		/// <param name="hexadecimal">Utiliza conversão hexadecimal.</param>
		/// <returns>Valor encriptado</returns>
		internal static string Encrypt(string message, bool hexadecimal)
		{
			return Encrypt(message, String.Empty, hexadecimal);
		}

		/// <summary>
		/// Criptografa o valor
		/// </summary>
		/// <param name="message">Valor a ser encriptado.</param>
		/// <param name="key">Chave a ser utilizada na encriptação</param>
		/// <param name="hexadecimal">Utiliza conversão hexadecimal.</param>
		/// <returns>Valor encriptado</returns>
		internal static string Encrypt(string message, string key, bool hexadecimal)
		{
            // Blank input returns an empty string instead of ciphertext, and Decrypt does the
            // same, so whitespace round-trips to empty.
            if (String.IsNullOrWhiteSpace(message))
                return String.Empty;

            // Runs before the byte[] overload, so string keys get the length check and the UTF-16
            // conversion.
            var vetorKeys = GetKeys(key);

            return Encrypt(message: message, key: vetorKeys, hexadecimal: hexadecimal);
		}

        /// <param name="message">Valor a ser encriptado.</param>
        /// <param name="key">Chave a ser utilizada na encriptação</param>
        /// <param name="hexadecimal">Utiliza conversão hexadecimal.</param>
        /// <returns>Valor encriptado</returns>
        internal static string Encrypt(string message, byte[] key, bool hexadecimal)
        {
            if (String.IsNullOrWhiteSpace(message))
                return String.Empty;

            // The key bytes are passed as the salt argument, and the class constant is passed as
            // the password.
            var bytes = EncryptAes(message, _password, key);

            // Example: a 20-byte UTF-8 message is padded to 32 bytes of ciphertext, which becomes
            // 64 hex characters or 44 Base64 characters.
            return GetString(bytes, hexadecimal);

        }

		/// <summary>
		/// Encrypts a integer.
		/// </summary>
		/// <param name="number">The number.</param>
		internal static string EncryptInt(int number)
		{
			return EncryptInt(number, false);
		}

		/// <summary>
		/// Encrypts the int.
		/// </summary>
		/// <param name="number">The number.</param>
		/// <param name="hexadecimal">if set to <c>true</c> [hexadecimal].</param>
		internal static string EncryptInt(int number, bool hexadecimal)
		{
			// The integer travels as its decimal text, and DecryptInt parses that text back.
			return Encrypt(number.ToString(), String.Empty, hexadecimal);
		}

        internal static string EncryptNumber(long number)
        {
            return EncryptNumber(number, false);
        }

        internal static string EncryptNumber(long number, bool hexadecimal)
        {
            return Encrypt(number.ToString(), String.Empty, hexadecimal);
        }
		#endregion

		#region EncryptForURL
		/// <summary>
		/// Criptografa os Valores para URL
		/// </summary>
		/// <param name="message">Valor a ser encriptado.</param>
		/// <returns>Valor Encriptado no formato de URL</returns>
		public static string EncryptForURL(string message)
		{
			// Uses the default vector with hex output; DecryptForURL(string) is the matching
			// reverse.
			return Encrypt(message, true);
		}

		/// <summary>
		/// Criptografa os Valores para URL
		/// </summary>
		/// <param name="message">Valor a ser encriptado.</param>
		/// <param name="key">Chave a ser utilizada na encriptação</param>
		/// <returns>Valor Encriptado no formato de URL</returns>
		public static string EncryptForURL(string message, string key)
		{
			// The string key must be exactly four characters, or GetKeys throws.
			return Encrypt(message, key, true);
		}

        /// <summary>
		/// Criptografa os Valores para URL
		/// </summary>
		/// <param name="message">Valor a ser encriptado.</param>
		/// <param name="key">Chave a ser utilizada na encriptação</param>
		/// <returns>Valor Encriptado no formato de URL</returns>
		public static string EncryptForURL(string message, byte[] key)
        {
            // Skips GetKeys, so no length check is applied to this key.
            return Encrypt(message, key, true);
        }

        /// <summary>
        /// Encrypts the int for URL.
        /// </summary>
        /// <param name="number">The number.</param>
        public static string EncryptIntForURL(int number)
        {
            return EncryptInt(number, true);
        }

        public static string EncryptNumberForURL(long number)
        {
            return EncryptNumber(number, true);
        }
		#endregion

		#region Encrypt/Decrypt

        /// <summary>
        /// Descriptografa o valor
        /// </summary>
        /// <param name="message">Valor a ser descriptografado.</param>
        /// <returns>Valor Descriptografado</returns>
        internal static string Decrypt(string message)
        {
            return Decrypt(message, String.Empty, false);
        }

        /// <summary>
        /// Descriptografa o valor
        /// </summary>
        /// <param name="message">Valor a ser descriptografado.</param>
        /// <param name="hexadecimal">Utiliza conversão hexadecimal.</param>
        /// <returns>Valor Descriptografado</returns>
        internal static string Decrypt(string message, bool hexadecimal)
        {
            return Decrypt(message, String.Empty, hexadecimal);
        }

        /// <summary>
        /// Descriptografa o valor
        /// </summary>
        /// <param name="message">Valor a ser descriptografado.</param>
        /// <param name="key">Chave utilizada na encriptação</param>
        /// <param name="hexadecimal">Utilizar conversão hexadecimal.</param>
        /// <returns>Valor Descriptografado</returns>
        internal static string Decrypt(string message, string key, bool hexadecimal)
        {
            // Mirrors Encrypt: blank input returns empty, and the string key becomes bytes the
            // same way, so both sides derive the same AES key.
            if (String.IsNullOrWhiteSpace(message))
                return String.Empty;

            var vetorKeys = GetKeys(key);

            return Decrypt(message, vetorKeys, hexadecimal);
        }

        /// <param name="message">Valor a ser descriptografado.</param>
        /// <param name="key">Chave utilizada na encriptação</param>
        /// <param name="hexadecimal">Utilizar conversão hexadecimal.</param>
        /// <returns>Valor Descriptografado</returns>
        internal static string Decrypt(string message, byte[] key, bool hexadecimal)
        {
            if (String.IsNullOrWhiteSpace(message))
                return String.Empty;

            // Decoding picks hex or Base64 using the same flag and even-length rule as the
            // encoder.
            var bytes = GetBytes(message, hexadecimal);

            // Decoding and decryption errors are not caught here and reach the caller; the Try
            // methods below catch them.
            return DecryptAes(bytes, _password, key);
        }

		/// <param name="value">Valor codificado</param>
		/// <param name="hexadecimal">Utilizar conversão hexadecimal.</param>
		/// <returns>Valor decodificado</returns>
		internal static int DecryptInt(string value, bool hexadecimal)
		{
			value = Decrypt(value, hexadecimal);
			int result = 0;
			// TryParse leaves result at 0 when the decrypted text is not an int, so a non-numeric
			// value yields 0 without error, while decryption failures still throw.
			Int32.TryParse(value, out result);
			return result;
		}

        internal static long DecryptNumber(string value)
        {
            return DecryptNumber(value, false);
        }

        /// <summary>
        /// Any exception from decoding, decryption or parsing becomes false with number 0; only the
        /// Base64 form is handled here.
        /// </summary>
        internal static bool TryDecryptNumber(string value, out long number)
        {
            try
            {
                number = DecryptNumber(value, false);
                return true;
            }
            catch
            {
                number = 0;
                return false;
            }
        }

        internal static long DecryptNumber(string value, bool hexadecimal)
        {
            value = Decrypt(value, hexadecimal);
            long number = 0;

            // Unlike DecryptInt, unparsable text throws here, and the exception message carries
            // the decrypted text.
            if (!Int64.TryParse(value, out number))
                throw new Exception(value);

			return number;
        }

        internal static bool TryDecryptNumber(string value, bool hexadecimal, out long number)
        {
            // Set first so that number is 0 on every failure path. A decrypt exception and a
            // failed parse both return false.
            number = 0;
            try
            {
                value = Decrypt(value, hexadecimal);
            }
            catch (Exception)
            {
                return false;
            }

            return Int64.TryParse(value, out number);
        }

        /// <summary>
		/// Decrypts the int.
		/// </summary>
		/// <param name="value">The value.</param>
		internal static int DecryptInt(string value)
		{
			return DecryptInt(value, false);
        }
        #endregion

        #region DecryptForURL
        /// <summary>
        /// Descriptografa o valor no formato URL
        /// </summary>
        /// <param name="message">Valor a ser descriptografado.</param>
        /// <param name="result">Valor descriptografado</param>
        /// <returns>Indica se o valor foi descriptografado</returns>
        internal static bool TryDecryptForURL(string message, out string result)
        {
            // Catches any exception and reports it as false with an empty result; this always uses
            // the default vector.
            try
            {
                result = DecryptForURL(message);
                return true;
            }
            catch
            {
                result = String.Empty;
                return false;
            }
        }
        /// <summary>
        /// Descriptografa o valor no formato URL
        /// </summary>
        /// <param name="message">Valor a ser descriptografado.</param>
        /// <returns>Valor Descriptografado</returns>
        public static string DecryptForURL(string message)
		{
			return Decrypt(message, true);
		}

		/// <summary>
		/// Descriptografa o valor no formato URL
		/// </summary>
		/// <param name="message">Valor a ser descriptografado.</param>
		/// <param name="key">Chave utilizada na encriptação</param>
		/// <returns>Valor Descriptografado</returns>
		public static string DecryptForURL(string message, string key)
		{
			return Decrypt(message, key, true);
		}

        /// <summary>
		/// Descriptografa o valor no formato URL
		/// </summary>
		/// <param name="message">Valor a ser descriptografado.</param>
		/// <param name="key">Chave utilizada na encriptação</param>
		/// <returns>Valor Descriptografado</returns>
		public static string DecryptForURL(string message, byte[] key)
        {
            return Decrypt(message, key, true);
        }

        /// <summary>
        /// Decrypts the int for URL.
        /// </summary>
        /// <param name="value">The value.</param>
        public static int DecryptIntForURL(string value)
        {
            return DecryptInt(value, true);
        }

        public static long DecryptNumberForURL(string value)
        {
            return DecryptNumber(value, true);
        }

        /// <summary>
        /// Try-style counterpart of DecryptNumberForURL that returns false instead of throwing.
        /// </summary>
        public static bool DecryptNumberForURL(string value, out long number)
        {
            number = 0;
            return TryDecryptNumber(value, true, out number);
        }
        #endregion

        #region Routines

        /// <summary>
        /// Monta o objeto de Keys da criptografia.
        /// </summary>
        /// <param name="key">Chave</param>
        private static byte[] GetKeys(string key)
        {
            // Blank keys, including whitespace-only ones, select the shared default vector.
            if (String.IsNullOrWhiteSpace(key))
            {
                return _vector;
            }
            else
            {
                var length = 4;
                // Exactly four characters are required. UTF-16 uses two bytes per character, so
                // abcd becomes eight bytes, the same length as the default vector.
                if (key.Length != length)
                {
                    throw new Exception("Problema no tamanho da Página.");
                }

                return Encoding.Unicode.GetBytes(key);
            }
        }

        /// <summary>
		/// Gets the bytes.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="hexadecimal">if set to <c>true</c> [hexadecimal].</param>
		private static byte[] GetBytes(string message, bool hexadecimal)
		{
			// Hex needs an even length because each byte is two digits. Odd-length text falls
			// through to Base64, mirroring the check in GetString.
			if (hexadecimal && (message.Length % 2 == 0))
				return SELLEZOStringHelper.HexStringToBytes(message);

			return Convert.FromBase64String(message);
		}

		/// <summary>
		/// Gets the string.
		/// </summary>
		/// <param name="results">The results.</param>
		/// <param name="hexadecimal">if set to <c>true</c> [hexadecimal].</param>
		private static string GetString(byte[] results, bool hexadecimal)
		{
			// AES-CBC with PKCS#7 produces whole 16-byte blocks, so the length is always even and
			// the hex branch is taken whenever hexadecimal is true.
			if (hexadecimal && (results.Length % 2) == 0)
				return SELLEZOStringHelper.BytesToHexString(results);

			return Convert.ToBase64String(results);
		}

		#endregion

		#region BaseCode

		internal static byte[] CreateSalt(int lengthInBytes)
        {
            
            // Returns lengthInBytes random bytes from the PCLCrypto platform generator.
            var data = WinRTCrypto.CryptographicBuffer.GenerateRandom(lengthInBytes);
            return data;

        }

        internal static byte[] CreateDerivedKey(string password, byte[] salt, int keyLengthInBytes = 32, int iterations = 1000)
        {
            // The same password, salt, iteration count and length always give the same bytes,
            // which is how DecryptAes rebuilds the key EncryptAes used. The default of 32 bytes
            // gives an AES-256 key, and changing either default makes existing ciphertext
            // undecryptable.
            var data = NetFxCrypto.DeriveBytes.GetBytes(password, salt, iterations, keyLengthInBytes);
            return data;
        }

        /// <summary>
        /// Derives the key on every call, so each encryption pays the 1000 iterations, then
        /// encrypts the UTF-8 bytes of data with AES-CBC and PKCS#7 padding.
        /// </summary>
        internal static byte[] EncryptAes(string data, string password, byte[] salt)
        {
            // Create a key from a password and salt

            var key = CreateDerivedKey(password, salt);

            // Create a provider for AES with CBC and PKCS#7
            var provider = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);

            // Create a symmetric key

            var symetricKey = provider.CreateSymmetricKey(key);

            // Encrypt the cleartext using the symmetric key into a byte array
            var encrypted = WinRTCrypto.CryptographicEngine.Encrypt(symetricKey, Encoding.UTF8.GetBytes(data));

            return encrypted;
        }

        /// <summary>
        /// Must receive the same password and salt as EncryptAes, and reads the decrypted bytes
        /// back as UTF-8, the encoding EncryptAes wrote them in.
        /// </summary>
        internal static string DecryptAes(byte[] data, string password, byte[] salt)
        {
            // Create a key from a password and salt
            var key = CreateDerivedKey(password, salt);

            // Create a provider for AES with CBC and PKCS#7
            var provider = WinRTCrypto.SymmetricKeyAlgorithmProvider.OpenAlgorithm(SymmetricAlgorithm.AesCbcPkcs7);

            // Create a symmetric key

            var symetricKey = provider.CreateSymmetricKey(key);

            // Decrypt the data using the symmetric key into a byte array
            var decrypted = WinRTCrypto.CryptographicEngine.Decrypt(symetricKey, data);

            // Return the value as a UTF-8 string

            return Encoding.UTF8.GetString(decrypted, 0, decrypted.Length);
        }


        	/// <summary>
		/// Vetor de bytes padrão
		/// </summary>
		private static readonly byte[] _vector = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        
        
        #endregion BaseCode
	}
}
