using System.Collections.Generic;
using System.Linq;
using SELLEZO.Framework.Mobile.UI.Validation.Interfaces;

namespace SELLEZO.Framework.Mobile.UI.Validation
{
    /// <summary>
    /// Model validada pelas regras adicionadas em Criterias.
    /// </summary>
    public class SELLEZOModelValidation : ISMCModelValidation
    {
        private readonly List<ISMCValidationCriteria> _criterias = new List<ISMCValidationCriteria>();

        public IList<ISMCValidationCriteria> Criterias => _criterias;

        /// <summary>
        /// Mensagem da primeira regra não atendida na última validação.
        /// </summary>
        public string ModelError { get; private set; }

        public bool IsValid()
        {
            ModelError = _criterias.FirstOrDefault(c => !c.IsValid())?.Message;
            return ModelError == null;
        }
    }
}
