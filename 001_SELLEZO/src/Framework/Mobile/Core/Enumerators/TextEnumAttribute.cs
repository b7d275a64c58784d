using System;

namespace SELLEZO.Framework.Mobile.Core.Enumerators
{
    /// <summary>
    /// Texto de exibição de um valor de enumerador.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TextEnumAttribute : Attribute
    {
        public string Texto { get; set; }
    }
}
