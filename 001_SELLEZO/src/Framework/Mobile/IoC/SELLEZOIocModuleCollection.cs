/*
 * Ordered list of module types, duplicates allowed, that the container fills and the manager later
 * instantiates.
 */
using System;
using System.Collections.Generic;
using SELLEZO.Framework.Mobile.Model.Interface;

namespace SELLEZO.Framework.Mobile.IoC
{
    public class SELLEZOIocModuleCollection
    {
        private IList<Type> _modules;
        /// <summary>
        /// Returns the live list itself, not a copy.
        /// </summary>
        public IList<Type> Items => _modules;

        public SELLEZOIocModuleCollection()
        {
            _modules = new List<Type>();
        }

        public void Add<TModule>()
            where TModule : class, ISMCContainerModule
        {
            _modules.Add(typeof(TModule));
        }

        public void AddRangeModules(List<ISMCContainerModule> modules)
        {
            foreach (var item in modules)
            {
                // Keeps only the runtime type, so any state set on the passed instance is lost.
                _modules.Add(item.GetType());
            }
        }



    }
}
