/*
 * Holds the one process-wide IServiceLocator and forwards lookups to it. Current is null until
 * SetLocator is called, and each later call replaces the locator. Without a locator, GetInstance
 * without a fallback throws InvalidOperationException, while the overload with a fallback returns
 * the fallback.
 */
using System;
using System.Linq;

namespace Pritebex.Toolkit
{
    public static class ServiceLocator
    {
        private static IServiceLocator _locator;
        public static IServiceLocator Current
        {
            get { return _locator; }
        }

        /// <summary>
        /// Rejects null, so once a locator is set, Current can no longer go back to null.
        /// </summary>
        public static void SetLocator(IServiceLocator locator)
        {
            if (locator == null)
            {
                throw new ArgumentNullException("locator");
            }
            _locator = locator;
        }

        public static TService GetInstance<TService>()
        {
            if (_locator != null)
            {
                return _locator.GetInstance<TService>();
            }
            var message = string.Format("Unable to GetInstance of {0} from ServiceLocator", typeof(TService));
            throw new InvalidOperationException(message);
        }

        /// <summary>
        /// The fallback applies both when no locator is set and when the locator itself finds
        /// nothing for the type.
        /// </summary>
        public static TService GetInstance<TService>(TService fallbackValue)
        {
            if (_locator == null)
            {
                return fallbackValue;
            }
            return _locator.GetInstance<TService>(fallbackValue);
        }
    }
}
