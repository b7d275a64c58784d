/*
 * Base container, constructible only by subclasses, that records modules and registrations. A
 * single static instance, set once through Current, is shared with the container manager. Modules
 * are kept as types in a module collection. Each Register overload turns its arguments into a
 * record in Dependencies, and the lifestyle defaults to transient where one is not given.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using SELLEZO.Framework.Mobile.Core.AOP;
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;

namespace SELLEZO.Framework.Mobile.IoC
{
    public class SELLEZOIocContainer : ISMCIocContainer
    {
        /// <summary>
        /// Shared by every caller through Current; the manager reads and writes it through its own
        /// Container property.
        /// </summary>
        private static ISMCIocContainer _container;

        public static ISMCIocContainer Current
        {
            get { return _container; }
            // Write-once: while a container is set, later assignments, including null, are
            // silently ignored, so the first container stays in place.
            set
            {
                if (_container == null)
                    _container = value;
            }
        }


        public ISMCPortableDynamicProxy DynamicProxy
        {
            get;
            set;
        }

        private SELLEZOIocModuleCollection _modules;
        public IReadOnlyCollection<Type> Modules
        {
            // Cached wrapper over the module collection's own list, so modules added later are
            // still visible through it.
            get { return _readOnlyModules ?? (_readOnlyModules = new ReadOnlyCollection<Type>(_modules.Items)); }
        }
        private IReadOnlyCollection<Type> _readOnlyModules;

        public SELLEZOIoCDependencyItemCollection Dependencies
        {
            get;
            set;
        }

        /// <summary>
        /// Both collections start empty here.
        /// </summary>
        protected SELLEZOIocContainer()
        {
            _modules = new SELLEZOIocModuleCollection();
            this.Dependencies = new SELLEZOIoCDependencyItemCollection();
        }

        public void AddModule<TModule>()
            where TModule : class, ISMCContainerModule
        {
            // Stores the module type, not an instance; the manager later creates instances through
            // the parameterless constructor.
            _modules.Add<TModule>();
        }

        public void AddRangeModules(List<ISMCContainerModule> modules)
        {
            _modules.AddRangeModules(modules);
        }

        /// <summary>
        /// Adds the five standard modules each time it runs, so calling it twice lists each module
        /// twice and configures it twice.
        /// </summary>
        public void RegisterBaseModules()
        {
            this.AddModule<Model.IoC.SELLEZOFrameworkMobileModelModule>();
            this.AddModule<SQLite.IoC.Module.SELLEZOFrameworkMobileSQLiteModule>();
            this.AddModule<Service.IoC.Module.SELLEZOFrameworkMobileServiceModule>();
            this.AddModule<MetroLog.IoC.SELLEZOFrameworkMobileMetroLogModule>();
            this.AddModule<UI.IoC.Module.SELLEZOFrameworkMobileUIModule>();
        }

        public virtual void RegisterModules()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Materializes the sequence once and stores each module's runtime type, so the passed
        /// instances themselves are not kept.
        /// </summary>
        public virtual void RegisterModules(IEnumerable<ISMCContainerModule> modules)
        {
            this.AddRangeModules(modules.ToList());
        }

        public virtual void Configure()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Maps the service type to the implementation type; the generic constraints check at
        /// compile time that the implementation is assignable to the service.
        /// </summary>
        public virtual void Register<TService, TImplementation>(Lifestyle lifestyle = Lifestyle.Transient, bool isDependencyProxy = false)
            where TService : class
            where TImplementation : class, TService
        {
            this.Dependencies.Add(typeof(TService), typeof(TImplementation), lifestyle, isDependencyProxy);
        }

        /// <summary>
        /// Self-registration with the transient lifestyle; Service stays null in the record.
        /// </summary>
        public virtual void Register<TImplementation>(bool isDependencyProxy = false)
            where TImplementation : class
        {
            this.Dependencies.Add(typeof(TImplementation), Lifestyle.Transient, isDependencyProxy);
        }

        public virtual void Register<TImplementation>(Lifestyle lifestyle, bool isDependencyProxy = false)
            where TImplementation : class
        {
            this.Dependencies.Add(typeof(TImplementation), lifestyle, isDependencyProxy);
        }

        /// <summary>
        /// Stores the delegate under TService without calling it.
        /// </summary>
        public virtual void Register<TService>(Func<TService> instanceCreator, Lifestyle lifestyle, bool isDependencyProxy = false)
            where TService : class
        {
            this.Dependencies.Add(instanceCreator, lifestyle, isDependencyProxy);
        }

        public virtual void Register<TService>(Func<TService> instanceCreator, bool isDependencyProxy = false)
            where TService : class
        {
            this.Dependencies.Add(instanceCreator, Lifestyle.Transient, isDependencyProxy);
        }

        /// <summary>
        /// The instance is recorded under TService, as a factory that hands it back.
        /// </summary>
        public virtual void Register<TService>(object instance, Lifestyle lifestyle, bool isDependencyProxy = false)
            where TService : class
        {
            // The cast runs each time the factory is invoked, so an instance of the wrong type
            // fails only then, with InvalidCastException, and not at registration.
            this.Dependencies.Add<TService>(() => (TService)instance, lifestyle, isDependencyProxy);
        }

        /// <summary>
        /// Takes plain Type values, so open generic types can be recorded; the lifestyle is always
        /// transient.
        /// </summary>
        public virtual void RegisterGeneric(Type service, Type implementation, bool isDependencyProxy = false)
        {
            Dependencies.Add(service, implementation, Lifestyle.Transient, isDependencyProxy);
        }

        public virtual TService Create<TService>()
            where TService : class
        {
            throw new NotImplementedException();
        }
        public virtual object Create(Type serviceType)
        {
            throw new NotImplementedException();
        }

        public virtual TService Resolve<TService>()
            where TService : class
        {
            throw new NotImplementedException();
        }
    }
}
