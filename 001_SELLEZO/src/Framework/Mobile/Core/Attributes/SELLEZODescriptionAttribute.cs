/*
 * Attaches a display text to an enum field; GetDescriptionValue reads it and falls back to the
 * field's name when the field has none.
 */
using System;

namespace SELLEZO.Framework.Mobile.Core.Attributes
{
    /// <summary>
    /// Descrição de um valor de enumerador.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SELLEZODescriptionAttribute : Attribute
    {
        public string Description { get; private set; }

        public SELLEZODescriptionAttribute(string description)
        {
            Description = description;
        }
    }
}
