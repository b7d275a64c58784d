/*
 * Mutable list of container modules that can only be created through New, because the constructor
 * is private. Add and Remove ignore null arguments, and Items exposes a read-only wrapper over the
 * live list instead of a copy.
 */
using SELLEZO.Framework.Mobile.Model.Interface;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SELLEZO.Framework.Mobile.Model.IoC
{
    public class SELLEZOContainerModuleCollection
    {
        private List<ISMCContainerModule> _collection;

        public ReadOnlyCollection<ISMCContainerModule> Items
        {
            get
            {
                // A new wrapper is built on each read; because it wraps the same list, it reflects
                // later Add, Remove or Clear calls.
                return new ReadOnlyCollection<ISMCContainerModule>(this._collection);
            }
        }

        private SELLEZOContainerModuleCollection()
        {
            this._collection = new List<ISMCContainerModule>();
        }

        public void Add(ISMCContainerModule container)
        {
            if (container != null)
                this._collection.Add(container);
        }

        public void AddRange(IEnumerable<ISMCContainerModule> containers)
        {
            // Only a null sequence is ignored; null elements inside it are added as they are,
            // unlike in Add.
            if (containers != null)
                foreach (ISMCContainerModule container in containers)
                    this._collection.Add(container);
        }

        public void Remove(ISMCContainerModule container)
        {
            if (container != null)
                this._collection.Remove(container);
        }

        public void Clear()
        {
            this._collection.Clear();
        }

        public static SELLEZOContainerModuleCollection New()
        {
            return new SELLEZOContainerModuleCollection();
        }
    }
}
