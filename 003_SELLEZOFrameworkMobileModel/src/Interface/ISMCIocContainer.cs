/*
 * Abstraction of a dependency-injection container. Callers register services by type pair, single
 * type, open generic type, factory or existing instance, each with an optional Lifestyle and an
 * IsDependencyProxy flag, then get objects through Create or Resolve. Grouped registrations come
 * from ISMCContainerModule instances applied through RegisterModules, and DynamicProxy exposes an
 * ISMCPortableDynamicProxy.
 */
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Core.AOP;
using System;
using System.Collections.Generic;

namespace SELLEZO.Framework.Mobile.Model.Interface
{
    public interface ISMCIocContainer
    {
        void Configure();
        IReadOnlyCollection<Type> Modules { get; }
        ISMCPortableDynamicProxy DynamicProxy { get; set; }
        
        void RegisterBaseModules();
        void RegisterModules();
        void RegisterModules(IEnumerable<ISMCContainerModule> modules);
        /// <summary>
        /// TImplementation must be a class assignable to TService; when no lifestyle is given, the
        /// registration is transient.
        /// </summary>
        void Register<TService, TImplementation>(Lifestyle lifestyle = Lifestyle.Transient, bool IsDependencyProxy = false)
            where TService : class
            where TImplementation : class, TService;
        void Register<TImplementation>(bool IsDependencyProxy = false) where TImplementation : class;
        void Register<TImplementation>(Lifestyle lifestyle, bool IsDependencyProxy = false) where TImplementation : class;
        void Register<TService>(Func<TService> instanceCreator, Lifestyle lifestyle, bool IsDependencyProxy = false) where TService : class;
        /// <summary>
        /// Without a lifestyle, the factory registration is transient.
        /// </summary>
        void Register<TService>(Func<TService> instanceCreator, bool IsDependencyProxy = false) where TService : class;
        /// <summary>
        /// The instance is typed as object, so the compiler does not check that it is compatible
        /// with TService.
        /// </summary>
        void Register<TService>(object instance, Lifestyle lifestyle, bool IsDependencyProxy = false) where TService : class;
        void RegisterGeneric(Type service, Type implementation, bool IsDependencyProxy = false);
        TService Create<TService>() where TService : class;
        object Create(Type serviceType);
        TService Resolve<TService>() where TService : class;
    }
}
