/*
 * Provides a process-wide service locator backed by a type-keyed dictionary cache. The static
 * constructor hands a SimpleServiceLocator to ServiceLocator.SetLocator. The static Register
 * methods reach it again through ServiceLocator.Current and throw if that is no longer a
 * SimpleServiceLocator. Lookups create and cache one instance per requested type, using a
 * registered implementation type when there is one.
 */
using System;
using System.Collections.Generic;

namespace Pritebex.Toolkit
{
	public static class Services
	{
		private class SimpleServiceLocator : IServiceLocator
		{
			#region Fields.
			private readonly Dictionary<Type, object> _store = new Dictionary<Type, object>();
			private readonly Dictionary<Type, Type> _types = new Dictionary<Type, Type>();
			#endregion

			#region Methods.

			public TService GetInstance<TService>()
			{
				var serviceType = typeof(TService);

				object instance;
				// The first request for a type creates it. For example, after Register<IFoo,
				// Foo>(), GetInstance<IFoo>() builds a Foo with its parameterless constructor, and
				// every later call returns that same object.
				if (_store.TryGetValue(serviceType, out instance) == false)
				{
					Type type;
					if (_types.TryGetValue(serviceType, out type))
					{
						instance = Activator.CreateInstance(type);
					}
					else
					{
						instance = Activator.CreateInstance<TService>();
					}
					// Dictionary.Add throws on a duplicate key, so registering an instance for a
					// type already created or registered fails.
					_store.Add(serviceType, instance);
				}

				return (TService)instance;
			}

			public TService GetInstance<TService>(TService fallbackValue)
			{
				object instance;

				var serviceType = typeof(TService);

				if (_store.TryGetValue(serviceType, out instance) == false)
				{
					// Unlike the other overload, this never creates or caches an instance.
					return fallbackValue;
				}

				return (TService)instance;
			}

			#endregion

			#region Explicit register.
			public void Register<TService>(TService instance)
			{
				_store.Add(typeof(TService), instance);
			}

			public void Register<T1, T2>()
			{
				_types.Add(typeof(T1), typeof(T2));
			}
			#endregion
		}

		static Services()
		{
			ServiceLocator.SetLocator(new SimpleServiceLocator());
		}

		public static void Configure()
		{
		}

		#region Manual registration.
		public static void Register<TService>(TService instance)
		{
			var locator = ServiceLocator.Current as SimpleServiceLocator;
			if (locator == null)
			{
				throw new InvalidOperationException("The current IServiceLocator doesn't supports to be registered.");
			}

			locator.Register(instance);
		}

		public static void Register<T1, T2>()
		{
			var locator = ServiceLocator.Current as SimpleServiceLocator;
			if (locator == null)
			{
				throw new InvalidOperationException("The current IServiceLocator doesn't supports to be registered.");
			}

			locator.Register<T1, T2>();
		}
		#endregion

		public static void RegisterInstance<TService>()
		{
			var locator = ServiceLocator.Current as SimpleServiceLocator;
			if (locator == null)
			{
				throw new InvalidOperationException("The current IServiceLocator doesn't supports to be registered.");
			}

			// Requires a public parameterless constructor, and the instance is keyed by TService
			// itself.
			TService instance = Activator.CreateInstance<TService>();
			locator.Register(instance);
		}
	}
}
