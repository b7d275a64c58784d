/*
 * Checks that the portable security helpers round-trip their data. A generated token decrypts back
 * to its fields, URL encryption returns the original text with the default or a given key, and
 * token validation rejects a past date.
 */
using System;
using SELLEZO.Framework.Security.Portable;
using Xunit;

namespace SELLEZO.ValsaZo.Tests
{
    /// <summary>
    /// Joins the collection named by ColecaoApp.Nome, so xunit does not run these tests in parallel
    /// with others in that collection.
    /// </summary>
    [Collection(ColecaoApp.Nome)]
    public class SegurancaTeste
    {
        [Fact]
        public void GenerateToken_DecifradoDevolveOsCampos()
        {
            var data = new DateTime(2030, 5, 17, 10, 30, 0);
            var token = SELLEZOSecTokenHelper.GenerateToken("aluno", "senha", "APP", data, 2, "15", "123", "127.0.0.1");

            // The expected text is the eight arguments joined with pipes, so DecryptyForURL must
            // return them in generation order.
            Assert.Equal(string.Join("|", "aluno", "senha", "APP", data, 2, "15", "123", "127.0.0.1"), SELLEZOSecTokenHelper.DecryptyForURL(token));

            var campos = SELLEZOSecTokenHelper.DecryptToken(token);
            Assert.Equal(("aluno", "senha", "APP", data, 2, "15", "123", "127.0.0.1"), (campos.Login, campos.Password, campos.SiglaAplicacao, campos.Data, campos.TipoLogin, campos.Seq, campos.Identificacao, campos.IP));
        }

        [Fact]
        public void EncryptForURL_DecryptForURLDevolveOTexto()
        {
            // Accented letters and a pipe check that non-ASCII and separator characters survive
            // the round trip.
            const string texto = "matrícula 123|ação";

            var cifrado = SMCPCLCryto.EncryptForURL(texto);
            Assert.NotEqual(texto, cifrado);
            Assert.Equal(texto, SMCPCLCryto.DecryptForURL(cifrado));
            // The keyed overloads must round-trip when both sides use the same key.
            Assert.Equal(texto, SMCPCLCryto.DecryptForURL(SMCPCLCryto.EncryptForURL(texto, "abcd"), "abcd"));
        }

        [Fact]
        public void ValidateToken_RecusaTokenVencido()
        {
            // Validity is judged against UtcNow: five minutes past fails, thirty minutes ahead
            // passes.
            Assert.False(SELLEZOSecTokenHelper.ValidateToken(SELLEZOSecTokenHelper.GenerateToken("aluno", "senha", "APP", DateTime.UtcNow.AddMinutes(-5))));
            Assert.True(SELLEZOSecTokenHelper.ValidateToken(SELLEZOSecTokenHelper.GenerateToken("aluno", "senha", "APP", DateTime.UtcNow.AddMinutes(30))));
        }
    }
}
