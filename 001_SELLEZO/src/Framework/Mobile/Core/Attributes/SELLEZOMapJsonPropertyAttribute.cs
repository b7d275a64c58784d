/*
 * Marks a property or field with the name it has in JSON; the name is given once in the
 * constructor and can then only be read through PropertyName.
 */
using System;

namespace SELLEZO.Framework.Mobile.Core.Attributes
{
    /// <summary>
    /// Nome da propriedade no JSON.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SELLEZOMapJsonPropertyAttribute : Attribute
    {
        public string PropertyName { get; private set; }

        public SELLEZOMapJsonPropertyAttribute(string propertyName)
        {
            PropertyName = propertyName;
        }
    }
}
