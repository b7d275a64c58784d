using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Text;
using SELLEZO.Framework.Mobile.Core.Resource;

namespace SELLEZO.Framework.Mobile.Resources
{
    /// <summary>
    /// Gerenciador de assembly com resources para a aplicação
    /// </summary>
    public class SELLEZOResourceManager : ISMCResourceManager
    {
        /// <summary>
        /// Instancia do gerenciador de resources
        /// </summary>
        private static ISMCResourceManager _sellezoResourceManager;

        /// <summary>
        /// Lista de assemblies
        /// </summary>
        public static List<Assembly> Assemblies { get; private set; }

        /// <summary>
        /// Construtor
        /// </summary>
        private SELLEZOResourceManager(List<Assembly> assemblies = null)
        {
            // The caller's list itself is kept, not a copy, so the framework assembly is appended
            // to it. It goes last, so registered assemblies take precedence.
            Assemblies = assemblies ?? new List<Assembly>();

            // Adiciona o assembly do framework
            Assemblies.Add(this.GetType().GetTypeInfo().Assembly);
        }

        /// <summary>
        /// Recupera a string do resources buscando localmente e no framework
        /// </summary>
        /// <param name="key">Chave</param>
        /// <returns>Valor do resources</returns>
        public static string GetString(string key)
        {
            // Percorre a lista de assemblies procurando a string
            foreach (Assembly assembly in Assemblies)
            {
                // Percorre os resources de cada assembly
                foreach (String resource in assembly.GetManifestResourceNames())
                {
                    // Remove a parte de resources
                    int resourceIndex = resource.IndexOf(".resources");
                    // ResourceManager expects the base name without the suffix. For example,
                    // "App.Strings.resources" becomes "App.Strings". A name with no ".resources"
                    // (a .xaml page, an image) is not a string table and is skipped.
                    if (resourceIndex <= 0)
                        continue;
                    String baseName = resource.Substring(0, resourceIndex);
                    ResourceManager resourceManager = new ResourceManager(baseName, assembly);

                    // Pega o resource
                    String value;
                    try
                    {
                        value = resourceManager.GetString(key);
                    }
                    catch (MissingManifestResourceException)
                    {
                        // Not a compiled resources file, so move on to the next one.
                        continue;
                    }

                    // Null, empty or whitespace values count as missing, so the search moves on to
                    // later resources and assemblies.
                    if (!String.IsNullOrWhiteSpace(value))
                    {
                        return value;
                    }
                }
            }

            // Callers get an empty string, never null, when no assembly has the key.
            return string.Empty;
        }


        public static void Register(List<Assembly> assemblies = null)
        {
            // Each call replaces the shared instance and the assembly list.
            _sellezoResourceManager = new SELLEZOResourceManager(assemblies);
        }

    }
}
