/*
 * Adds a sequence of items to a collection and returns that collection for chaining.
 */
using System.Collections.Generic;

namespace SELLEZO.ValsaZo.Aluno.Application.Extensions
{
    public static class CollectionExtensions
    {
        public static ICollection<TItem> AddRange<TItem>(this ICollection<TItem> collection, IEnumerable<TItem> items) where TItem : class
        {
            // A null collection returns null without enumerating items. A null items argument
            // throws at the foreach.
            if (collection == null)
            {
                return null;
            }

            foreach (var item in items)
            {
                collection.Add(item);
            }

            return collection;
        }
    }
}
