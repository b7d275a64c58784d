using System.Collections.Generic;

namespace SELLEZO.Framework.Mobile.UI.Validation.Interfaces
{
    /// <summary>
    /// Model validada pelas regras (critérios) que lhe são adicionadas.
    /// </summary>
    public interface ISMCModelValidation
    {
        IList<ISMCValidationCriteria> Criterias { get; }

        bool IsValid();

        string ModelError { get; }
    }
}
