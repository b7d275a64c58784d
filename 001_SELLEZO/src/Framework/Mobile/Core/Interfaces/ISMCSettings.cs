namespace SELLEZO.Framework.Mobile.Core.Interfaces
{
    /// <summary>
    /// Configurações do aplicativo guardadas no aparelho (chave e valor).
    /// </summary>
    public interface ISMCSettings
    {
        /// <summary>
        /// Resgata o valor da chave, ou o valor padrão quando a chave não existe.
        /// </summary>
        T GetValueOrDefault<T>(string key, T defaultValue = default(T));

        /// <summary>
        /// Grava o valor da chave.
        /// </summary>
        bool AddOrUpdateValue<T>(string key, T value);
    }
}
