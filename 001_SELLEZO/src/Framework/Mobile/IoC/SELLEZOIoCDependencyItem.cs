/*
 * Plain mutable registration records. The non-generic record holds types or an instance, and the
 * generic one adds a factory delegate typed to the service.
 */
using System;
using SELLEZO.Framework.Mobile.IoC.Interface;
using SELLEZO.Framework.Mobile.Model.Enumerators;

namespace SELLEZO.Framework.Mobile.IoC
{
    public class SELLEZOIoCDependencyItem : ISMCIoCDependencyItem
    {
        public Type Implementation { get; set; }
        public Type Service { get; set; }
        public object Instance { get; set; }
        public Lifestyle Lifestyle { get; set; }
        public bool IsDynamicProxy { get; set; }
    }

    /// <summary>
    /// Used by the factory-based Add in the dependency collection, which fills Service and
    /// DelegateInstance and leaves Implementation null.
    /// </summary>
    public class SELLEZOIoCDependencyItem<TDelegateImplementation> : ISMCDelegateDependencyBehavior<TDelegateImplementation>
            where TDelegateImplementation : class
    {
        public Type Implementation { get; set; }

        public Type Service { get; set; }

        public object Instance { get; set; }

        public Func<TDelegateImplementation> DelegateInstance { get; set; }

        public Lifestyle Lifestyle { get; set; }

        public bool IsDynamicProxy { get; set; }
    }
}
