/*
 * Packs user login data into a '|' separated string, encrypts it into hexadecimal text through
 * SMCPCLCryto using the class's token byte array as key material, and reverses that to rebuild a
 * SELLEZOSecToken. Version 1 tokens carry eight fields, and version 2 adds TipoPessoa as a ninth.
 * DecryptToken tells the two apart only by counting fields. Validation compares the token's Data
 * against a moment, the current UTC time by default, so Data acts as the expiry.
 */
using System;

namespace SELLEZO.Framework.Security.Portable
{
    /// <summary>
    /// Every method here passes the same byte array to SMCPCLCryto, so the code that generates a
    /// token and the code that decrypts it must share that array.
    /// </summary>
    public static class SELLEZOSecTokenHelper
    {

		public static string GenerateToken(string login, string password, string siglaAplicacao, DateTime data, int tipoLogin = 1, string seq = "0", string identificao = "1", string ip = "")
		{
			// Fields are joined in a fixed order that DecryptToken reads back by position. The
			// date goes through string.Format, so it is written in the current culture's default
			// format, and Convert.ToDateTime on the reading side must run under a compatible
			// culture; fractions of a second are dropped.
			var value = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}", login, password, siglaAplicacao, data, tipoLogin, seq, identificao, ip);
			// Uses the byte[] overload, so the array goes in directly as the salt without GetKeys'
			// length check, and the result is uppercase hex text.
			return SMCPCLCryto.EncryptForURL(value, _tokenKeyHash);
		}

		/// <summary>
		/// Encrypts any text with the token array into the same hex format as tokens;
		/// DecryptyForURL reverses it.
		/// </summary>
		public static string EncryptForURL(string value)
		{
			return SMCPCLCryto.EncryptForURL(value, _tokenKeyHash);
		}

		public static string DecryptyForURL(string value)
		{
			return SMCPCLCryto.DecryptForURL(value, _tokenKeyHash);
		}

        // Métodos para a versão v2 do token - inclusão do parâmetro TipoPessoa
		public static string GenerateTokenV2(string login, string password, string siglaAplicacao, DateTime data, int tipoLogin = 1, string seq = "0", string identificao = "1", string ip = "", string tipoPessoa = "")
		{
			// Same layout as GenerateToken with TipoPessoa added at index 8, giving the nine
			// fields that DecryptToken treats as version 2.
			var value = string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}", login, password, siglaAplicacao, data, tipoLogin, seq, identificao, ip, tipoPessoa);
			return SMCPCLCryto.EncryptForURL(value, _tokenKeyHash);
		}

		/// <summary>
		/// Decripta do formato especial para a aplicação
		/// </summary>
		/// <param name="tokenEncrypt">Token encriptado</param>
		/// <returns>Token utilizado no Sellezo</returns>
		public static SELLEZOSecToken DecryptToken(string tokenEncrypt)
		{
			// An empty or whitespace token decrypts to an empty string instead of throwing, while
			// errors raised during decoding or decryption propagate from here uncaught.
			var token = SMCPCLCryto.DecryptForURL(tokenEncrypt, _tokenKeyHash);

			// Example: a version 1 token built with default options splits into eight parts,
			// ending with tipoLogin 1, seq 0, identificacao 1 and an empty IP.
			string[] vetorToken = token.Split('|');
            SELLEZOSecToken sellezoToken = new SELLEZOSecToken();

            // Nine fields means version 2 and eight means version 1. Any other count, including
            // the single empty part from an empty token, leaves every property at its default, so
            // Data stays DateTime.MinValue and validation against the current time fails.
            if (vetorToken.Length == 9)
            {
                sellezoToken.Login = vetorToken[0];
                sellezoToken.Password = vetorToken[1];
                sellezoToken.SiglaAplicacao = vetorToken[2];
                sellezoToken.Data = Convert.ToDateTime(vetorToken[3]);
				sellezoToken.TipoLogin = Convert.ToInt32(vetorToken[4]);
				sellezoToken.Seq = vetorToken[5];
				sellezoToken.Identificacao = vetorToken[6];
                sellezoToken.IP = vetorToken[7];
                sellezoToken.TipoPessoa = vetorToken[8];
            }
            if (vetorToken.Length == 8)
            {
                sellezoToken.Login = vetorToken[0];
                sellezoToken.Password = vetorToken[1];
                sellezoToken.SiglaAplicacao = vetorToken[2];
                sellezoToken.Data = Convert.ToDateTime(vetorToken[3]);
                sellezoToken.TipoLogin = Convert.ToInt32(vetorToken[4]);
                sellezoToken.Seq = vetorToken[5];
                sellezoToken.Identificacao = vetorToken[6];
                sellezoToken.IP = vetorToken[7];
            }

			return sellezoToken;
		}

		/// <summary>
		/// Valida o token recebido
		/// </summary>
		/// <param name="tokenEncrypt">Token</param>
		/// <param name="token">Retorna o token devidamente desencryptado.</param>
		/// <returns>Indica se o token é valido</returns>
		public static bool ValidateToken(string tokenEncrypt, out SELLEZOSecToken token)
		{
			// The decrypted token is returned through out even when validation fails.
			token = DecryptToken(tokenEncrypt);
			return ValidateToken(token);
		}

		/// <summary>
		/// Valida o token recebido
		/// </summary>
		/// <param name="tokenEncrypt">Token</param>
		/// <returns>Indica se o token é valido</returns>
		public static bool ValidateToken(string tokenEncrypt)
		{
			return ValidateToken(DecryptToken(tokenEncrypt));
		}

		/// <summary>
		/// Valida o token recebido
		/// </summary>
		/// <param name="token">Token</param>
		/// <returns>Indica se o token é valido</returns>
		public static bool ValidateToken(SELLEZOSecToken token)
		{
			// Compares with UtcNow, so Data has to hold a UTC moment for the check to line up.
			return ValidateToken(token, DateTime.UtcNow);
		}

		/// <summary>
		/// Valida o token recebido
		/// </summary>
		/// <param name="token">Token</param>
		/// <param name="dataExpiracao">Data de Expiração do Login</param>
		/// <returns>Indica se o token é valido</returns>
		public static bool ValidateToken(SELLEZOSecToken token, DateTime dataExpiracao)
		{
			// True while Data is at or after the given moment. DateTime comparison uses ticks
			// alone and ignores Kind, so a parsed Data with Kind Unspecified is compared as if it
			// were in the argument's zone.
			return (token.Data >= dataExpiracao);
		}

		#region Routines

		/// <summary>
		/// Array de bytes da Chave de logon.
		/// </summary>
		private static readonly byte[] _logonTokenKey = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

		/// <summary>
		/// Array de bytes da Senha.
		/// </summary>
		private static readonly byte[] _passwordKey = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

		/// <summary>
		/// Array de bytes da Hash da chave do Token.
		/// </summary>
		private static readonly byte[] _tokenKeyHash = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Prefixo utilizado para geração da chave
        /// </summary>
        private const string _prefixPassword = "<password-prefix>";

        /// <summary>
		/// Formato da data para o token.
		/// </summary>
		private const string _dataFormat = "{0}+{1:yyyy-MM-dd HH:mm}";


        #endregion
    }

    /// <summary>
    /// Plain data holder filled by DecryptToken; TipoPessoa stays null for version 1 tokens.
    /// </summary>
    public class SELLEZOSecToken
    {
        /// <summary>
        /// Seq do usuário
        /// </summary>
        public string Seq { get; set; }

        /// <summary>
        /// Matricula do usuário
        /// </summary>
        public string Identificacao { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Sigla da Aplicação
        /// </summary>
        public string SiglaAplicacao { get; set; }

        /// <summary>
        /// Data utilizada para criptografar o código.
        /// </summary>
        public DateTime Data { get; set; }
        
        /// <summary>
        /// Tipo do Login
        /// </summary>
        public int TipoLogin { get; set; }

        /// <summary>
        /// Field 7 of the token, empty when the generator was called without an ip.
        /// </summary>
        public string IP { get; set; }

        /// <summary>
        /// Determina o tipo pessoa do usuário
        /// </summary>
        public string TipoPessoa { get; set; }
    }
}
