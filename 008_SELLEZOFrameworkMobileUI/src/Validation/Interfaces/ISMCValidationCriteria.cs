namespace SELLEZO.Framework.Mobile.UI.Validation.Interfaces
{
    /// <summary>
    /// Regra de validação de uma propriedade.
    /// </summary>
    public interface ISMCValidationCriteria
    {
        /// <summary>
        /// Indica se a propriedade atende a regra.
        /// </summary>
        bool IsValid();

        /// <summary>
        /// Mensagem de erro da regra.
        /// </summary>
        string Message { get; }
    }
}
