/*
 * Installs a dictionary-backed locator as the global ServiceLocator from its static constructor
 * and exposes helpers for registering services. Calling the empty Configure method is enough to
 * make that static constructor run. The locator caches one instance per requested type. An
 * instance comes from explicit registration, from a type mapping or from the requested type's
 * parameterless constructor, and every later request returns the cached object. The registration
 * helpers throw if the global locator has since been replaced by another implementation.
 */
using System;
using System.Collections.Generic;

namespace Pritebex.Toolkit
{
    public static class ServiceKit
    {
        private class SimpleServiceLocator : IServiceLocator
        {
            #region Pubic Methods
            /// <summary>
            /// Example: after Register&lt;IFoo, Foo&gt;(), the first GetInstance&lt;IFoo&gt;()
            /// creates a Foo and caches it under IFoo. An unmapped interface or a type without a
            /// public parameterless constructor makes Activator throw.
            /// </summary>
            public TService GetInstance<TService>()
            {
                var type = typeof(TService);
                object service;
                if (!_store.TryGetValue(type, out service))
                {
                    Type realType;
                    if (_types.TryGetValue(type, out realType))
                    {
                        service = Activator.CreateInstance(realType);
                    }
                    else
                    {
                        service = Activator.CreateInstance<TService>();
                    }
                    // Caching here makes every later request for TService return this same object,
                    // and the entry is keyed by the requested type.
                    _store.Add(type, service);
                }
                return (TService)service;
            }
            /// <summary>
            /// Only looks in the cache and never creates anything, so a type that is merely mapped,
            /// but not yet created, still yields the fallback.
            /// </summary>
            public TService GetInstance<TService>(TService fallbackValue)
            {
                object service;
                if (!_store.TryGetValue(typeof(TService), out service))
                    return fallbackValue;
                return (TService)service;
            }

            /// <summary>
            /// The key is the static TService: Register&lt;IFoo&gt;(foo) stores under IFoo, while a
            /// call inferred from a Foo variable stores under Foo. Dictionary.Add throws if that
            /// type is already cached, including an instance made earlier by GetInstance.
            /// </summary>
            public void Register<TService>(TService instance)
            {
                _store.Add(typeof(TService), instance);
            }

            /// <summary>
            /// The mapping is read only when no instance is cached, so mapping a type after it has
            /// been created has no effect; mapping the same T1 twice throws.
            /// </summary>
            public void Register<T1, T2>()
            {
                _types.Add(typeof(T1), typeof(T2));
            }
            #endregion

            #region Private Fields
            private readonly Dictionary<Type, object> _store = new Dictionary<Type, object>();
            private readonly Dictionary<Type, Type> _types = new Dictionary<Type, Type>(); 
            #endregion
        }

        /// <summary>
        /// This runs once, before the first use of any ServiceKit member, and replaces any locator
        /// set earlier.
        /// </summary>
        static ServiceKit()
        {
            ServiceLocator.SetLocator(new SimpleServiceLocator());
        }
        // force static constructor
        public static void Configure()
        {
        }

        /// <summary>
        /// Registration works only while the global locator is still the one installed by the
        /// static constructor.
        /// </summary>
        public static void Register<TService>(TService instance)
        {
            var locator = ServiceLocator.Current as SimpleServiceLocator;
            if (locator == null)
                throw new InvalidOperationException("The current IServiceLocator doesn't supports to be registered.");
            locator.Register(instance);
        }
        public static void Register<T1, T2>()
        {
            var locator = ServiceLocator.Current as SimpleServiceLocator;
            if (locator == null)
                throw new InvalidOperationException("The current IServiceLocator doesn't supports to be registered.");
            locator.Register<T1, T2>();
        }

        /// <summary>
        /// Creates the instance immediately with its parameterless constructor and caches it under
        /// TService.
        /// </summary>
        public static void RegisterInstance<TService>()
        {
            var locator = ServiceLocator.Current as SimpleServiceLocator;
            if (locator == null)
                throw new InvalidOperationException("The current IServiceLocator doesn't supports to be registered.");
            var service = Activator.CreateInstance<TService>();
            locator.Register(service);
        }
    }
}
