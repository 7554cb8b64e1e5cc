/*
 * Tests the static ServiceLocator with the two locators installed by Services.Configure and
 * ServiceKit.Configure. The static constructor calls each Configure in turn and captures
 * ServiceLocator.Current after each call, so both locators are kept even though the second
 * replaces the first. Each test then installs the one it needs with SetLocator, because the
 * current locator is shared static state and test order is not fixed.
 */
using System;
using System.Reflection;
using Pritebex.Toolkit;
using Xunit;

namespace Pritebex.Tests
{
    public interface IAlpha { }
    public class Alpha : IAlpha { }
    public interface IBeta { }
    public class Beta : IBeta { }
    public interface IGamma { }
    public class Gamma : IGamma { }

    public class ServiceLocationTests
    {
        // Each static class installs its own locator once; both are kept so every test can choose.
        private static readonly IServiceLocator ServicesLocator;
        private static readonly IServiceLocator ServiceKitLocator;

        static ServiceLocationTests()
        {
            Services.Configure();
            // This must be read right after Configure, before the next Configure replaces Current.
            ServicesLocator = ServiceLocator.Current;
            ServiceKit.Configure();
            ServiceKitLocator = ServiceLocator.Current;
        }

        [Fact]
        public void Services_RegisteredMapping_ResolvesOneSharedInstance()
        {
            ServiceLocator.SetLocator(ServicesLocator);
            Services.Register<IAlpha, Alpha>();

            var first = ServiceLocator.GetInstance<IAlpha>();

            Assert.IsType<Alpha>(first);
            Assert.Same(first, ServiceLocator.GetInstance<IAlpha>());
        }

        [Fact]
        public void GetInstanceWithFallback_NeverCreates_AndRegisterAfterResolveThrows()
        {
            ServiceLocator.SetLocator(ServiceKitLocator);
            ServiceKit.Register<IBeta, Beta>();
            var fallback = new Beta();

            // Beta is registered but not yet created, so the fallback overload returns the
            // fallback itself rather than creating a Beta.
            Assert.Same(fallback, ServiceLocator.GetInstance<IBeta>(fallback));
            var created = ServiceLocator.GetInstance<IBeta>();
            Assert.NotSame(fallback, created);
            // Once an instance exists, the fallback is ignored and the shared instance is
            // returned.
            Assert.Same(created, ServiceLocator.GetInstance<IBeta>(fallback));
            // Registering an instance for a type that has already been resolved is rejected with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => ServiceKit.Register<IBeta>(fallback));
        }

        [Fact]
        public void Register_WhenCurrentLocatorIsAnother_Throws()
        {
            ServiceLocator.SetLocator(ServiceKitLocator);
            // Each Services registration method checks that its own locator is the current one.
            // With ServiceKit's locator installed, all three calls throw.
            Assert.Throws<InvalidOperationException>(() => Services.Register<IGamma>(new Gamma()));
            Assert.Throws<InvalidOperationException>(() => Services.Register<IGamma, Gamma>());
            Assert.Throws<InvalidOperationException>(() => Services.RegisterInstance<Gamma>());

            ServiceLocator.SetLocator(ServicesLocator);
            Assert.Throws<InvalidOperationException>(() => ServiceKit.Register<IGamma>(new Gamma()));
        }

        [Fact]
        public void GetInstance_WithNoLocator_ThrowsOrReturnsFallback()
        {
            // The private static _locator is cleared by reflection because SetLocator refuses
            // null. The saved value is put back in finally so the other tests still find a
            // locator.
            FieldInfo field = typeof(ServiceLocator).GetField("_locator", BindingFlags.NonPublic | BindingFlags.Static);
            object saved = field.GetValue(null);
            field.SetValue(null, null);
            try
            {
                var fallback = new Gamma();
                Assert.Throws<InvalidOperationException>(() => ServiceLocator.GetInstance<IGamma>());
                Assert.Same(fallback, ServiceLocator.GetInstance<IGamma>(fallback));
                Assert.Throws<ArgumentNullException>(() => ServiceLocator.SetLocator(null));
            }
            finally
            {
                field.SetValue(null, saved);
            }
        }
    }
}
