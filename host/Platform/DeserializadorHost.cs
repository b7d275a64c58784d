// Stands in for Xamarin.Forms.Platform.Android's Deserializer (Application.Properties kept in isolated storage).
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace SELLEZO.ValsaZo.Host
{
    /// <summary>
    /// Keeps Application.Properties in the file "PropertyStore.forms" of the isolated storage.
    /// </summary>
    public class DeserializadorHost : IDeserializer
    {
        #region Constantes

        /// <summary>
        /// One file name shared by the read and write methods; it is relative, so it lands in the
        /// root of the store that the platform services return.
        /// </summary>
        private const string Arquivo = "PropertyStore.forms";

        #endregion

        #region Métodos

        public async Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            // The store is fetched from Device.PlatformServices on every call, so platform
            // services must be set before properties are loaded or saved.
            var armazenamento = Device.PlatformServices.GetUserStoreForApplication();

            if (!await armazenamento.GetFileExistsAsync(Arquivo))
            {
                // Null means nothing was saved; a missing file is not treated as an error.
                return null;
            }

            using (var fluxo = await armazenamento.OpenFileAsync(Arquivo, FileMode.Open, FileAccess.Read))
            {
                // A zero-length file is treated like a missing one instead of being handed to
                // ReadObject.
                if (fluxo.Length == 0)
                {
                    return null;
                }

                var serializador = new DataContractSerializer(typeof(Dictionary<string, object>));
                return (IDictionary<string, object>)serializador.ReadObject(fluxo);
            }
        }

        public async Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            var armazenamento = Device.PlatformServices.GetUserStoreForApplication();
            var serializador = new DataContractSerializer(typeof(Dictionary<string, object>));

            using (var fluxo = await armazenamento.OpenFileAsync(Arquivo, FileMode.Create, FileAccess.Write))
            {
                // Copied into a concrete Dictionary because the serializer was built for exactly
                // that type; FileMode.Create truncates the old file, so each save replaces it
                // entirely.
                serializador.WriteObject(fluxo, new Dictionary<string, object>(properties));
            }
        }

        #endregion
    }
}
