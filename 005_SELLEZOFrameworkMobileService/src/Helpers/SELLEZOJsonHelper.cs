using System;
using Newtonsoft.Json;
using SELLEZO.Framework.Mobile.Service.Util;

namespace SELLEZO.Framework.Mobile.Service.Helpers
{
    /// <summary>
    /// JSON helpers with shared settings: reference loops are serialized and objects get "$id" and
    /// "$ref" markers.
    /// </summary>
    public static class SELLEZOJsonHelper
    {
        /// <summary>
        /// Parses a string as json into an object.
        /// </summary>
        public static object Parse(string jsonData)
        {
            var settings = GetOptions();
            return JsonConvert.DeserializeObject(jsonData, settings);
        }

        /// <summary>
        /// Parses a string as json into an object of T type
        /// </summary>
        public static T Parse<T>(string jsonData)
        {
            var settings = GetOptions();
            return JsonConvert.DeserializeObject<T>(jsonData, settings);
        }

        /// <summary>
        /// Parses a string as json into an object of the given type.
        /// </summary>
        public static object Parse(string jsonData, Type type)
        {
            var settings = GetOptions();
            return JsonConvert.DeserializeObject(jsonData, type, settings);
        }

        /// <summary>
        /// Parses a string as json into an object of the given type applying dynamic reading (properties replacement aware)
        /// </summary>
        public static object DynamicParse(string jsonData, Type type)
        {
            var settings = GetOptions(@dynamic: true);
            return JsonConvert.DeserializeObject(jsonData, type, settings);
        }

        /// <summary>
        /// Transform an object into its json (string) representation.
        /// </summary>
        public static string Stringify(object obj, bool @dynamic = false, bool indented = false)
        {
            var settings = GetOptions(@dynamic);
            // Only Stringify can use the dynamic resolver when serializing; the Parse methods
            // never use it.
            return JsonConvert.SerializeObject(obj, indented ? Formatting.Indented : Formatting.None, settings);
        }

        /// <summary>
        /// Check if a json string is really a json document
        /// </summary>
        public static bool IsJson(string input)
        {
            // Shape check only: the text is not parsed, so "{x}" passes. A null input throws.
            input = input.Trim();
            return input.StartsWith("{") && input.EndsWith("}")
                   || input.StartsWith("[") && input.EndsWith("]");
        }

        private static JsonSerializerSettings GetOptions(bool @dynamic = false)
        {
            var settings = new JsonSerializerSettings()
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Serialize,
                PreserveReferencesHandling = PreserveReferencesHandling.Objects,
            };

            if (@dynamic)
            {
                // A fresh resolver on each call, so contract caching is lost between calls.
                settings.ContractResolver = new SELLEZODynamicCustomResolver();
            }

            return settings;
        }
    }
}
