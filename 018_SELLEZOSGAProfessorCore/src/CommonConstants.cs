/*
 * Holds app-wide constants: three notification topic names in the "/topics/" form used for topic
 * messaging, an identity name for authentication, and a compile-time notification flag.
 */
namespace SELLEZO.SGAProfessor.Core
{
    public class CommonConstants
    {
        #region Notificacao
        /// <summary>
        /// Also the value CommonProperties.TopicoCorrente returns when no topic has been stored.
        /// </summary>
        public const string TopicoInstitucional = "/topics/NOTIFICACAO_ZENDEREN_MOBILE";
        public const string TopicoSGAAluno = "/topics/NOTIFICACAO_SGA_ALUNO";
        public const string TopicoSGAProfessor = "/topics/NOTIFICACAO_SGA_PROFESSOR";
        #endregion

        #region Autenticacao
        public const string APPLICATION_IDENTITY_NAME = "ValsaZo";
        #endregion AutenticacaO

        #region Login
        public const bool PERMITE_NOTIFICACOES = true;
        #endregion
    }
}
