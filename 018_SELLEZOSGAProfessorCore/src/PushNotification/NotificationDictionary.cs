/*
 * Holds push-notification payload fields as string keys with object values, filled from a
 * pipe-and-hash string or a JSON object. Create builds an instance, but the table is static, so
 * every Create starts a new empty table that all instances then share. Add inserts or overwrites,
 * and the indexer returns null for absent keys.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SELLEZO.SGAProfessor.Core.PushNotification
{
    public class NotificationDictionary
    {
        #region Singleton
        private static Dictionary<string, object> _table;
        private NotificationDictionary()
        {
            _table = new Dictionary<string, object>();
        }

        public static NotificationDictionary Create()
        {
            return new NotificationDictionary();
        }
        #endregion

        #region Método para retorno por indexador

        /// <summary>
        /// Order follows Dictionary enumeration, which is not a guaranteed insertion order; an
        /// index outside 0..Count-1 throws.
        /// </summary>
        public object ElementAt(int index)
        {
            return _table.ElementAt(index).Value;
        }

        #endregion

        #region Indexador

        public object this[string key]
        {
            get
            {
                // Linear scan; a found pair never equals the default pair because keys cannot be
                // null, so only a missing key returns null.
                KeyValuePair<string, object> r = _table.FirstOrDefault(c => c.Key == key);
                if (!r.Equals(default(KeyValuePair<string, object>)))
                {
                    return r.Value;
                }

                return null;
            }
        }
        #endregion

        #region Acesso de Leitura

        public int Count
        {
            get { return _table.Count; }
        }

        #endregion Acesso de Leitura

        #region Adição

        public void Add(string key, object value)
        {
            // Null or whitespace keys are dropped silently.
            if (string.IsNullOrWhiteSpace(key))
            {
                return;
            }

            if (!_table.ContainsKey(key))
            {
                _table.Add(key, value);
            }
            else
            {
                _table[key] = value;
            }
        }

        public void AddRange(Dictionary<string, object> dictionary)
        {
            if (dictionary != null)
            {
                // Clears the old table, then adopts the caller's dictionary object itself, so
                // later changes the caller makes to it show here.
                _table.Clear();
                _table = dictionary;
            }
        }

        #endregion Adição

        #region Converter

        public void ConvertToDictionary(string pushStringParameter)
        {
            if (string.IsNullOrWhiteSpace(pushStringParameter))
            {
                return;
            }

            // Example: a#1|b#2 gives a="1", b="2"; a segment a#1#9 keeps "1", and a segment with
            // no # throws IndexOutOfRangeException after earlier pairs are already added.
            string[] values = pushStringParameter.Split('|');
            foreach (var item in values)
            {
                try
                {
                    if (string.IsNullOrWhiteSpace(item))
                    {
                        continue;
                    }
                    string[] itemSplited = item.Split('#');
                    Add(itemSplited[0], itemSplited[1]);
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
        }

        public void ConvertJsonToDictionary(string pushStringParameter)
        {
            try
            {
                // Values are stored as JToken, not strings; input that is not a JSON object throws
                // from Parse and nothing is added.
                JObject o = JObject.Parse(pushStringParameter);
                foreach (KeyValuePair<string, JToken> property in o)
                {
                    Add(property.Key, property.Value);
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        #endregion Converter

        #region Remove

        public void Remove(string key)
        {
            if (!string.IsNullOrWhiteSpace(key))
            {
                _table.Remove(key);
            }
        }

        #endregion Remove

        #region Reset

        public void Reset()
        {
            _table.Clear();
        }

        #endregion Reset
    }
}
