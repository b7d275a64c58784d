using System.Collections.ObjectModel;
using System.Linq;

namespace SELLEZO.Framework.Mobile.Core.Collections
{
    /// <summary>
    /// Grupo de uma lista agrupada: os itens do grupo e a sua chave.
    /// </summary>
    public class SELLEZOObservableGroupCollection<TKey, TItem> : ObservableCollection<TItem>
    {
        public TKey Key { get; private set; }

        public SELLEZOObservableGroupCollection(IGrouping<TKey, TItem> group)
            : base(group)
        {
            Key = group.Key;
        }
    }
}
