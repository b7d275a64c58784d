/*
 * Registration record variant that carries a factory delegate producing the service, instead of a
 * type or a ready instance.
 */
using System;

namespace SELLEZO.Framework.Mobile.IoC.Interface
{
    public interface ISMCDelegateDependencyBehavior<TDelegateImplementation>
        : ISMCIoCDependencyItem
            where TDelegateImplementation : class
    {
        Func<TDelegateImplementation> DelegateInstance { get; set; }
    }
}
