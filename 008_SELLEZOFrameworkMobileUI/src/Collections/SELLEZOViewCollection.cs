/*
 * Keeps one cell template View per int key, and adding under an existing key replaces the earlier
 * view.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace SELLEZO.Framework.Mobile.UI.Collections
{
    /// <summary>
    /// Modelos de célula guardados pelo controle (hash) onde foram declarados.
    /// </summary>
    public class SELLEZOViewCollection
    {
        private readonly Dictionary<int, View> _views = new Dictionary<int, View>();

        public void Add(int pageHash, View view)
        {
            _views[pageHash] = view;
        }

        public View this[int pageHash]
        {
            get
            {
                View view;
                // An unknown key yields null instead of throwing KeyNotFoundException, so callers
                // must check for null.
                return _views.TryGetValue(pageHash, out view) ? view : null;
            }
        }
    }
}
