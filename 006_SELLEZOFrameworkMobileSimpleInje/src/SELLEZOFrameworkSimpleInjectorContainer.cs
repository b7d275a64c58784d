/*
 * Adapts the framework's IoC container to Simple Injector. The Register overloads only pass
 * through to the base class, and Configure later copies each recorded item in Dependencies.Items
 * into the private Simple Injector container. Configure uses reflection for delegate items and for
 * items with no service type. Create and Resolve read from that container. When a dynamic proxy is
 * set and the Dependencies flag for the requested type is true, they wrap the instance through the
 * proxy. Simple Injector locks its registrations once an instance has been resolved, so Configure
 * has to run before the first Create or Resolve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SimpleInjector.Advanced;
using SELLEZO.Framework.Mobile.Core.AOP;
using SELLEZO.Framework.Mobile.IoC;
using SELLEZO.Framework.Mobile.IoC.Interface;
using SELLEZO.Framework.Mobile.Model.Enumerators;
using SELLEZO.Framework.Mobile.Model.Interface;

namespace SELLEZO.Framework.Mobile.SimpleInjector
{
    public class SELLEZOFrameworkSimpleInjectorContainer : SELLEZOIocContainer
    {
        #region Private Fields

        /// <summary>
        /// Only this class touches this container, because the field is private. Configure writes
        /// to it and the Create and Resolve methods read from it.
        /// </summary>
        private global::SimpleInjector.Container _container = new global::SimpleInjector.Container();
        /// <summary>
        /// Set once this instance has run Configure, so its own container is registered only once.
        /// </summary>
        private bool _isRegistered;

        #endregion

        #region Constructors

        public SELLEZOFrameworkSimpleInjectorContainer()
        {
            // If a service is registered twice, the later registration replaces the earlier one
            // instead of throwing. So a duplicate item in Dependencies.Items, or a second replay
            // of the items, ends with the last registration winning.
            this._container.Options.AllowOverridingRegistrations = true;
            // A singleton may hold a shorter-lived dependency (the institutional repository holds
            // its context), as the modules register them.
            this._container.Options.SuppressLifestyleMismatchVerification = true;
            // This calls the parameterless override, which is empty here, so construction
            // registers nothing.
            this.RegisterModules();
        }

        #endregion

        #region RegisterModules

        public override void RegisterModules()
        {
        }

        public override void RegisterModules(IEnumerable<ISMCContainerModule> modules)
        {
            base.RegisterModules(modules);
        }

        #endregion

        #region Configuration

        public override void Configure()
        {
            // Registration runs at most once per instance; calling Configure again does nothing.
            if (!_isRegistered)
            {
                string methodName = "Register";

                // Collects the generic Register overloads of the container that take one type
                // argument and at least one parameter. The query is lazy, so it is evaluated again
                // at each FirstOrDefault below.
                var methods = typeof(global::SimpleInjector.Container)
                                        .GetTypeInfo()
                                        .DeclaredMethods
                                        .Where(c =>
                                            c.Name == methodName &&
                                            c.IsGenericMethod &&
                                            c.GetParameters().Length > 0 &&
                                            c.GetGenericArguments().Length == 1);

                foreach (var item in Dependencies.Items)
                {
                    if (IsDelegateDependency(item))
                    {
                        var parameterInfo = FuncPropertyInfo(item);
                        // Picks a Register overload that has more than one parameter, where some
                        // parameter is Lifestyle or is named Func`1. The Func<TService>, Lifestyle
                        // overload meets this test.
                        var method = methods.FirstOrDefault(c => c.GetParameters().Length > 1 && c.GetParameters().Any(d => d.ParameterType == typeof(Lifestyle) || d.ParameterType.Name == "Func`1"));
                        // If the item's type has no DelegateInstance property, the
                        // null-conditional leaves obj as null.
                        object obj = parameterInfo?.GetValue(item);
                        // Closes the chosen overload over item.Service, then passes the delegate
                        // and the mapped Simple Injector lifestyle.
                        method.MakeGenericMethod(item.Service).Invoke(_container, new object[] { obj, item.Lifestyle.GetImplementationLifestyle() });
                    }
                    else
                    {
                        // With no service type, the implementation is registered as itself through
                        // the single-parameter Register<T>(Lifestyle) overload.
                        if (item.Service == null)
                            methods.FirstOrDefault(c => c.GetParameters().Length == 1 && c.GetParameters().Any(d => d.ParameterType == typeof(global::SimpleInjector.Lifestyle))).MakeGenericMethod(item.Implementation).Invoke(_container, new object[] { item.Lifestyle.GetImplementationLifestyle() });
                        else
                            _container.Register(item.Service, item.Implementation, item.Lifestyle.GetImplementationLifestyle());
                    }
                }

                // The flag is set only after the loop. If a registration throws, it stays false,
                // and a later Configure replays every item.
                _isRegistered = true;
            }
        }

        private bool IsDelegateDependency(ISMCIoCDependencyItem item)
        {
            // True when the item's runtime type implements any generic interface. The check does
            // not look at which interface it is.
            return item.GetType().GetTypeInfo().ImplementedInterfaces.Any(c => c.GetTypeInfo().IsGenericType);
        }

        private PropertyInfo FuncPropertyInfo(ISMCIoCDependencyItem item)
        {
            // DeclaredProperties lists only properties declared on the runtime type itself, so an
            // inherited DelegateInstance is not found and the result is null.
            return item.GetType().GetTypeInfo().DeclaredProperties.FirstOrDefault(c => c.Name == "DelegateInstance");
        }

        #endregion

        #region Register Methods

        public override void Register<TImplementation>(bool IsDependencyProxy = false)
        {
            base.Register<TImplementation>(IsDependencyProxy);
        }

        public override void Register<TImplementation>(Lifestyle lifestyle, bool IsDependencyProxy = false)
        {
            base.Register<TImplementation>(lifestyle, IsDependencyProxy);
        }

        public override void Register<TService, TImplementation>(Lifestyle lifestyle = Lifestyle.Transient, bool IsDependencyProxy = false)
        {
            base.Register<TService, TImplementation>(lifestyle, IsDependencyProxy);
        }

        public override void Register<TService>(Func<TService> instanceCreator, Lifestyle lifestyle, bool IsDependencyProxy = false)
        {
            base.Register<TService>(instanceCreator, lifestyle, IsDependencyProxy);
        }

        public override void Register<TService>(object instance, Lifestyle lifestyle, bool IsDependencyProxy = false)
        {
            base.Register<TService>(instance, lifestyle, IsDependencyProxy);
        }

        public override void RegisterGeneric(Type service, Type implementation, bool IsDependencyProxy = false)
        {
            base.RegisterGeneric(service, implementation, IsDependencyProxy);
        }

        #endregion

        #region Create Methods

        /// <summary>
        /// For example, with a proxy set and a true flag for the service, the container's instance
        /// goes through DynamicProxy.Get. Otherwise it is returned unwrapped.
        /// </summary>
        public override TService Create<TService>()
        {
            if (this.DynamicProxy != null)
            {
                if (this.Dependencies[typeof(TService)])
                {
                    TService instance = this._container.GetInstance<TService>();
                    return this.DynamicProxy.Get<TService>(instance);
                }
            }
            return this._container.GetInstance<TService>();
        }

        /// <summary>
        /// The non-generic path never goes through the dynamic proxy, even for flagged types.
        /// </summary>
        public override object Create(Type serviceType)
        {
            return this._container.GetInstance(serviceType);
        }

        #endregion

        #region Resolve Methods

        /// <summary>
        /// Follows the same proxy rule as the generic Create.
        /// </summary>
        public override TService Resolve<TService>()
        {
            if (this.DynamicProxy != null)
            {
                if (this.Dependencies[typeof(TService)])
                {
                    TService instance = this._container.GetInstance<TService>();
                    return this.DynamicProxy.Get<TService>(instance);
                }
            }
            return this._container.GetInstance<TService>();
        }

        #endregion
    }
}
