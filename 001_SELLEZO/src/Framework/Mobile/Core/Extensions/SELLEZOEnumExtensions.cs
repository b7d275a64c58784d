using System;
using System.Reflection;
using SELLEZO.Framework.Mobile.Core.Attributes;

namespace SELLEZO.Framework.Mobile.Core.Extensions
{
    public static class SELLEZOEnumExtensions
    {
        /// <summary>
        /// Resgata a descrição (SELLEZODescription) do valor do enumerador, ou o seu nome quando não tem.
        /// </summary>
        public static string GetDescriptionValue(this Enum value)
        {
            var field = value.GetType().GetRuntimeField(value.ToString());
            var attribute = field?.GetCustomAttribute<SELLEZODescriptionAttribute>();
            return attribute != null ? attribute.Description : value.ToString();
        }
    }
}
