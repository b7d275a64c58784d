/*
 * Renames or drops members during Json.NET serialization based on their attributes:
 * SELLEZOIgnoreJsonAttribute marks the property ignored, and SELLEZOMapJsonPropertyAttribute
 * overrides its JSON name. SELLEZOJsonHelper plugs this resolver in for DynamicParse and for
 * Stringify with dynamic set.
 */
using System;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using SELLEZO.Framework.Mobile.Core.Attributes;

namespace SELLEZO.Framework.Mobile.Service.Util
{
    public class SELLEZODynamicCustomResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var property = base.CreateProperty(member, memberSerialization);

            if (member.GetCustomAttribute(_ignore) == null)
            {
                Attribute map;

                // Ignore takes precedence over map, and a map attribute with a null PropertyName
                // keeps the default name.
                if ((map = member.GetCustomAttribute(_map)) != null)
                    property.PropertyName = (map as SELLEZOMapJsonPropertyAttribute).PropertyName ?? property.PropertyName;
            }
            else
                property.Ignored = true;

            return property;
        }

        private static readonly System.Type _ignore = typeof(SELLEZOIgnoreJsonAttribute);
        private static readonly System.Type _map = typeof(SELLEZOMapJsonPropertyAttribute);
    }
}
