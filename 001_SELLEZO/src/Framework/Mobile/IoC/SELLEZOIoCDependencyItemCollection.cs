/*
 * Append-only list of registration records that the container builds up. Each Add overload fills a
 * different subset of fields and leaves the rest null or default. The indexer reports whether a
 * type was marked for proxying, and Items gives a read-only view without copying the entries.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SELLEZO.Framework.Mobile.IoC.Interface;
using SELLEZO.Framework.Mobile.Model.Enumerators;

namespace SELLEZO.Framework.Mobile.IoC
{
    public class SELLEZOIoCDependencyItemCollection
    {
        private IList<ISMCIoCDependencyItem> _dependencyCollection;


        private IReadOnlyCollection<ISMCIoCDependencyItem> _items;
        public IReadOnlyCollection<ISMCIoCDependencyItem> Items
        {
            // Created once and cached. ReadOnlyCollection wraps the list rather than copying it,
            // so records added after the first read still appear.
            get { return _items ?? (_items = new ReadOnlyCollection<ISMCIoCDependencyItem>(_dependencyCollection)); }
        }

        public SELLEZOIoCDependencyItemCollection()
        {
            _dependencyCollection = new List<ISMCIoCDependencyItem>();
        }

        /// <summary>
        /// Service stays null, so the indexer can match this record only by its implementation
        /// type.
        /// </summary>
        public void Add(Type implementation, Lifestyle lifestyle = Lifestyle.Transient, bool isDynamicProxy = false)
        {
            _dependencyCollection.Add(new SELLEZOIoCDependencyItem
            {
                Implementation = implementation,
                Lifestyle = lifestyle,
                IsDynamicProxy = isDynamicProxy,
            });
        }

        public void Add(Type service, Type implementation, Lifestyle lifestyle = Lifestyle.Transient, bool isDynamicProxy = false)
        {
            _dependencyCollection.Add(new SELLEZOIoCDependencyItem
            {
                Implementation = implementation,
                Service = service,
                Lifestyle = lifestyle,
                IsDynamicProxy = isDynamicProxy,
            });
        }

        /// <summary>
        /// Uses the first record, in insertion order, whose implementation or service equals the
        /// type. Example: after Add(typeof(A), isDynamicProxy: true) and then Add(typeof(I),
        /// typeof(A)), this[typeof(A)] is true, because the first record matches even though the
        /// later one is false.
        /// </summary>
        public bool this[Type mainType]
        {
            get
            {
                // FirstOrDefault yields null when nothing matches, so the result is then false.
                var item = _dependencyCollection.FirstOrDefault(c => c.Implementation == mainType || c.Service == mainType);
                return item != null && item.IsDynamicProxy;
            }
        }

        public void Add(Type service, Type implementation, object instance, Lifestyle lifestyle = Lifestyle.Transient, bool isDynamicProxy = false)
        {
            _dependencyCollection.Add(new SELLEZOIoCDependencyItem
            {
                Implementation = implementation,
                Service = service,
                Instance = instance,
                Lifestyle = lifestyle,
                IsDynamicProxy = isDynamicProxy,
            });
        }


        /// <summary>
        /// Implementation stays null, and the delegate is stored without being run, so nothing is
        /// created at registration.
        /// </summary>
        public void Add<TService>(Func<TService> instance, Lifestyle lifestyle = Lifestyle.Transient, bool isDynamicProxy = false)
            where TService : class
        {
            _dependencyCollection.Add(new SELLEZOIoCDependencyItem<TService>
            {
                Service = typeof(TService),
                DelegateInstance = instance,
                Lifestyle = lifestyle,
                IsDynamicProxy = isDynamicProxy,
            });
        }

        /// <summary>
        /// Neither type is set; only the instance, its lifestyle and the proxy flag are recorded.
        /// </summary>
        public void Add(object instance, Lifestyle lifestyle = Lifestyle.Transient, bool isDynamicProxy = false)
        {
            this._dependencyCollection.Add(new SELLEZOIoCDependencyItem
            {
                Instance = instance,
                Lifestyle = lifestyle,
                IsDynamicProxy = isDynamicProxy,
            });
        }

    }
}
