using System;

namespace SELLEZO.Framework.Mobile.Core.Attributes
{
    /// <summary>
    /// Propriedade que não é serializada em JSON.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SELLEZOIgnoreJsonAttribute : Attribute
    {
    }
}
