namespace SELLEZO.SGAProfessor.Core.PushNotification
{
    /// <summary>
    /// Enum com os Aplicativos
    /// </summary>
    public enum ApplicationType
    {
        /// <summary>
        /// Zero default, so an unset application type reads as NONE.
        /// </summary>
        NONE = 0,

        /// <summary>
        /// Notificação de Push do Aplicativo SELLEZO.ValsaZo
        /// </summary>
        NOTIFICACAO_ZENDEREN_MOBILE = 1,
        
        /// <summary>
        /// Notificação de Push do Aplicativo SELLEZO.SGAAluno.Android
        /// </summary>
        NOTIFICACAO_SGA_ALUNO = 2,

        /// <summary>
        /// Notificação de Push do Aplicativo SELLEZO.SGAProfessor.Android
        /// </summary>
        NOTIFICACAO_SGA_PROFESSOR = 3,

        /// <summary>
        /// Names the app code uses for the same applications.
        /// </summary>
        ValsaZo = NOTIFICACAO_ZENDEREN_MOBILE,
        Aluno = NOTIFICACAO_SGA_ALUNO,
        ProfessorSGA = NOTIFICACAO_SGA_PROFESSOR,
        Professor = NOTIFICACAO_SGA_PROFESSOR
    }
}
