namespace SELLEZO.SGAProfessor.Core.PushNotification
{
    /// <summary>
    /// Enum com as formas do Usuário ser reditecionado quando tocar no push
    /// </summary>
    public enum RedirectionActionType
    {
        /// <summary>
        /// Habilita a forma de redirecionar o Usuário de acordo com o pageType 
        /// </summary>
        Enabled = 0,

        /// <summary>
        /// Desabilita a forma de redirecionar o Usuário 
        /// </summary>
        Disabled = 1,

        /// <summary>
        /// Same as Enabled.
        /// </summary>
        Active = Enabled,
    }
}
