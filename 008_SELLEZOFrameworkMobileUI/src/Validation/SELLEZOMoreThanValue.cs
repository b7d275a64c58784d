/*
 * Validation rule that reads an integer property from a model by reflection and passes when the
 * value is at least the given bound.
 */
using System;
using System.Reflection;
using SELLEZO.Framework.Mobile.UI.Validation.Interfaces;

namespace SELLEZO.Framework.Mobile.UI.Validation
{
    /// <summary>
    /// Regra: o valor da propriedade deve ser de no mínimo o valor informado.
    /// </summary>
    public class SELLEZOMoreThanValue : ISMCValidationCriteria
    {
        private readonly ISMCModelValidation _model;
        private readonly PropertyInfo _property;
        private readonly int _value;

        public string Message { get; private set; }

        public SELLEZOMoreThanValue(ISMCModelValidation model, PropertyInfo property, int value, string message)
        {
            _model = model;
            _property = property;
            _value = value;
            // With no message given, one is built from the property name and the bound; for
            // example, Idade and 18 give "Idade deve ser no mínimo 18.".
            Message = message ?? string.Format("{0} deve ser no mínimo {1}.", property.Name, value);
        }

        public bool IsValid()
        {
            // Convert.ToInt32 turns a null property value into 0 and throws when the value can't
            // be converted or is outside the Int32 range; equality passes, so 18 is valid for a
            // bound of 18.
            return Convert.ToInt32(_property.GetValue(_model)) >= _value;
        }
    }
}
