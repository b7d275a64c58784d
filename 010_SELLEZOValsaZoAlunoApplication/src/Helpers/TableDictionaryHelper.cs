/*
 * Keeps a process-wide, string-keyed store of objects, reached through the lazily created
 * Instance, where each key is added once, read by key and cleared together.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace SELLEZO.ValsaZo.Aluno.Application.Helpers
{
    public class TableDictionaryHelper
    {
        private Dictionary<string, object> _dictionary;
        private static TableDictionaryHelper _instance;
        /// <summary>
        /// Created on first read; the public constructor can still make separate stores.
        /// </summary>
        public static TableDictionaryHelper Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new TableDictionaryHelper();

                return _instance;
            }
        }

        public TableDictionaryHelper()
        {
            _dictionary = new Dictionary<string, object>();
        }

        public object this[string key]
        {
            get
            {
                // A missing key yields the default pair, whose Value is null, so absent keys
                // return null.
                var value = this._dictionary.SingleOrDefault(c => c.Key == key).Value;
                return value == null ? null : value;
            }
        }

        public void Add(string key, object value)
        {
            if (string.IsNullOrWhiteSpace(key) || value == null)
                return;
                       
            // An existing key keeps its first value.
            if (this._dictionary.ContainsKey(key) == true)
                return;
            
            this._dictionary.Add(key, value);
        }


        /// <summary>
        /// Callers cannot await this, so the clear may finish after it returns.
        /// </summary>
        public async void ClearAll()
        {
            await Task.Run(() => {
                this._dictionary.Clear();
            });
        }
    }
}
