// Stands in for the Android settings store of the platform module (ISMCSettings, shared preferences): a key/value JSON file in the data folder.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SELLEZO.Framework.Mobile.Core.Interfaces;

namespace SELLEZO.Framework.Mobile.Droid1
{
    /// <summary>
    /// Configurações do aplicativo guardadas no arquivo "configuracoes.json" da pasta de dados; cada
    /// gravação reescreve o arquivo, então o que foi gravado sobrevive a um novo início do programa.
    /// </summary>
    public class ConfiguracoesHost : ISMCSettings
    {
        #region Constantes

        public const string NomeArquivo = "configuracoes.json";

        #endregion

        #region Campos

        private readonly object _trava = new object();
        private readonly Dictionary<string, JToken> _valores;

        #endregion

        #region Construtor

        /// <summary>
        /// Lê as configurações já gravadas na pasta (criada se ainda não existir).
        /// </summary>
        public ConfiguracoesHost(string pasta)
        {
            Directory.CreateDirectory(pasta);
            Arquivo = Path.Combine(pasta, NomeArquivo);

            // Datas ficam como texto ao ler, para que um texto gravado volte igual.
            var leitura = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };
            _valores = File.Exists(Arquivo) ? JsonConvert.DeserializeObject<Dictionary<string, JToken>>(File.ReadAllText(Arquivo), leitura) : null;
            _valores = _valores ?? new Dictionary<string, JToken>();
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Caminho do arquivo das configurações.
        /// </summary>
        public string Arquivo { get; }

        #endregion

        #region Métodos

        public T GetValueOrDefault<T>(string key, T defaultValue = default(T))
        {
            lock (_trava)
            {
                JToken valor;

                if (!_valores.TryGetValue(key, out valor) || valor.Type == JTokenType.Null)
                {
                    return defaultValue;
                }

                return valor.ToObject<T>();
            }
        }

        public bool AddOrUpdateValue<T>(string key, T value)
        {
            lock (_trava)
            {
                _valores[key] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
                File.WriteAllText(Arquivo, JsonConvert.SerializeObject(_valores, Formatting.Indented));
                return true;
            }
        }

        #endregion
    }
}
