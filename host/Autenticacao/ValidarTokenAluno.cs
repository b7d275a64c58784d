// Stands in for part 020's ValidarTokenAluno (SELLEZO.SGAProfessor.Droid.Autenticacao, set by MainActivity as
// TokenManagerHelper.Instance; the class is missing): the token the student services send, made with the
// framework's own SELLEZOSecTokenHelper so that the server side (DecryptToken, ValidateToken) reads it.
using System;
using System.Globalization;
using SELLEZO.Framework.Security.Portable;
using SELLEZO.SGAProfessor.Core.Interfaces;

namespace SELLEZO.SGAProfessor.Droid.Autenticacao
{
    /// <summary>
    /// Gera o token do aluno (TokenHelper.Renew): login (matrícula, o e-mail no stricto sensu ou o
    /// SeqVinculo, como o chamador o passa), senha, aplicação do aluno, data da geração em UTC escrita
    /// em pt-BR (a cultura do aplicativo, com que o servidor a lê) e a origem como identificação
    /// (as duas valem "1" quando não informadas).
    /// </summary>
    public class ValidarTokenAluno : IValidarToken
    {
        #region Constantes

        /// <summary>
        /// Aplicação do aluno, a mesma que o login do aluno informa ao SAS.
        /// </summary>
        public const string SiglaAplicacao = "SGA.Aluno";

        /// <summary>
        /// Tipo de login do aluno (o padrão do login do aluno no SAS).
        /// </summary>
        public const int TipoLoginAluno = 2;

        #endregion

        #region Campos

        private static readonly CultureInfo _culturaAplicativo = CultureInfo.GetCultureInfo("pt-BR");

        #endregion

        #region Métodos

        /// <summary>
        /// A instância que MainActivity entrega a TokenManagerHelper.Instance.
        /// </summary>
        public static IValidarToken Create()
        {
            return new ValidarTokenAluno();
        }

        public string GerarToken(string matricula, string senha, string origem)
        {
            var anterior = CultureInfo.CurrentCulture;

            try
            {
                // GenerateToken escreve a data com a cultura corrente.
                CultureInfo.CurrentCulture = _culturaAplicativo;

                return SELLEZOSecTokenHelper.GenerateToken(
                    login: matricula,
                    password: senha,
                    siglaAplicacao: SiglaAplicacao,
                    data: DateTime.UtcNow,
                    tipoLogin: TipoLoginAluno,
                    seq: "0",
                    identificao: string.IsNullOrEmpty(origem) ? "1" : origem,
                    ip: string.Empty);
            }
            finally
            {
                CultureInfo.CurrentCulture = anterior;
            }
        }

        #endregion
    }
}
