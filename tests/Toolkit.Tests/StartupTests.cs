/*
 * Tests for StartupManager, which builds modules from a startupmodules.xml found in the
 * DefaultsDirectory preference. Each RecordingModule subclass appends strings to one shared Events
 * list when it starts, stops or receives options, and the tests assert on the order of those
 * strings. The constructor clears Events and sets TestHarness. TestManager writes the module list
 * into a temporary folder and points DefaultsDirectory at it before it creates a manager. Dispose
 * restores the DefaultsDirectory value captured when the instance was built, then deletes the
 * folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Toolkit.AppTools;
using Toolkit.FrameworkUI;
using Xunit;

namespace Toolkit.Tests
{
    /// <summary>A module of the test startupmodules.xml that records what is done to it.</summary>
    public abstract class RecordingModule : IStartupModule, IModifyRunningOptions
    {
        /// <summary>
        /// Every module instance shares this list, so the test constructor clears it before each
        /// test.
        /// </summary>
        public static List<string> Events = new List<string>();
        private bool _disposed;

        public virtual void InitializeModule(Hashtable modules)
        {
            // The keys are sorted so the recorded text does not depend on Hashtable order; Alpha,
            // given Beta and Broken, records "Alpha start [Beta,Broken]".
            string[] names = modules.Keys.Cast<string>().OrderBy(n => n).ToArray();
            Events.Add(GetType().Name + " start [" + string.Join(",", names) + "]");
        }

        public bool ModuleDisposed { get { return _disposed; } }

        public void ShutDown()
        {
            // ModuleDisposed reports this flag once ShutDown has run.
            _disposed = true;
            Events.Add(GetType().Name + " stop");
        }

        public void ModifyRunningOptions(string[] args)
        {
            Events.Add(GetType().Name + " options " + string.Join(" ", args));
        }

        /// <summary>
        /// Returning true lets an options command line start Tray when it is not running, as
        /// OptionsStartAStoppedModuleThatAsksForIt expects.
        /// </summary>
        public bool StartIfStopped { get { return true; } }
    }

    public class Alpha : RecordingModule { }
    public class Beta : RecordingModule { }
    public class Tray : RecordingModule { }
    public class Broken : RecordingModule
    {
        public override void InitializeModule(Hashtable modules)
        {
            // It throws on start so the tests can check that other modules still start.
            throw new InvalidOperationException("cannot start");
        }
    }

    public class StartupTests : IDisposable
    {
        /// <summary>
        /// Missing names a class that does not exist. Only Tray has command lines; the /alert
        /// prefix matches any argument that starts with it, such as /alert-on.
        /// </summary>
        private const string Modules = @"<ModuleList>
  <!-- comments are skipped -->
  <Module name='Alpha' assembly='Toolkit.Tests' classname='Toolkit.Tests.Alpha'>
    <DependencyList><!-- started first --><Dependency>Beta</Dependency><Dependency>Broken</Dependency></DependencyList>
  </Module>
  <Module name='Beta' assembly='Toolkit.Tests' classname='Toolkit.Tests.Beta' />
  <Module name='Broken' assembly='Toolkit.Tests' classname='Toolkit.Tests.Broken' />
  <Module name='Missing' assembly='Toolkit.Tests' classname='Toolkit.Tests.NoSuchModule' />
  <Module name='Tray' assembly='Toolkit.Tests' classname='Toolkit.Tests.Tray'>
    <StartupCmdLine>/tray</StartupCmdLine>
    <ShutdownCmdLine>/shutdown</ShutdownCmdLine>
    <ModifyRunningOptionsPrefix>/alert</ModifyRunningOptionsPrefix>
  </Module>
</ModuleList>";

        /// <summary>
        /// Field initializers run before the constructor body, so this holds the value from before
        /// any test changes it.
        /// </summary>
        private readonly string _shippedDefaults = (string)Preferences.GetValue("DefaultsDirectory");
        /// <summary>
        /// Each test instance gets its own folder, named with a fresh GUID.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "toolkit-startup-" + Guid.NewGuid().ToString("N"));

        public StartupTests()
        {
            Directory.CreateDirectory(_dir);
            RecordingModule.Events.Clear();
            // TestHarness keeps a closing frame window from starting the program again with
            // /shutdown; it stays set for the whole test run.
            SetPreferences("<Value name='TestHarness'>yes</Value>");
        }

        public void Dispose()
        {
            // The shipped value is put back so a later test that builds a plain StartupManager
            // finds the real module list.
            SetPreferences("<Value name='DefaultsDirectory'>" + _shippedDefaults + "</Value>");
            Directory.Delete(_dir, true);
        }

        /// <summary>Reads extra preferences the way TOOLKIT_PREFERENCES does.</summary>
        private void SetPreferences(string values)
        {
            string file = Path.Combine(_dir, "prefs.xml");
            File.WriteAllText(file, "<Preferences><ValueList>" + values + "</ValueList></Preferences>");
            Preferences.Load(file);
        }

        private StartupManager TestManager()
        {
            // The list is written before DefaultsDirectory points here and before the manager is
            // created.
            File.WriteAllText(Path.Combine(_dir, "startupmodules.xml"), Modules);
            SetPreferences("<Value name='DefaultsDirectory'>" + _dir + "</Value>");
            return new StartupManager();
        }

        [Fact]
        public void ShippedModulesStartTheWindowModule()
        {
            // A plain manager uses the shipped module list, not the test one.
            StartupManager manager = new StartupManager();
            FrameworkUIForm seen = null;
            EventHandler closeWindow = delegate
            {
                seen = Application.OpenForms.OfType<FrameworkUIForm>().FirstOrDefault();
                if (seen != null && seen.Visible)
                {
                    seen.Close();
                }
            };
            // Idle fires while the message loop waits; the handler closes the frame window once it
            // is visible, so the run can end.
            Application.Idle += closeWindow;
            try
            {
                manager.StartupModules(null, new string[0]);
            }
            finally
            {
                // The handler is removed in finally so that a throw does not leave it attached for
                // later tests.
                Application.Idle -= closeWindow;
            }
            manager.ShutdownModules();

            Assert.NotNull(seen);
            Assert.True(seen.ModuleDisposed);
        }

        [Fact]
        public void DependenciesStartFirstAndAFailingModuleStopsNoOther()
        {
            TestManager().StartupModules(null, new string[0]);

            // Beta, a dependency of Alpha, starts before it; Alpha gets its dependencies by name,
            // the broken one included, and neither the comment in its list nor the broken and
            // missing modules keep anything else from starting. Tray waits for its own command line.
            int beta = RecordingModule.Events.IndexOf("Beta start []");
            int alpha = RecordingModule.Events.IndexOf("Alpha start [Beta,Broken]");
            // On failure, the message lists every recorded event.
            Assert.True(beta >= 0 && alpha > beta, string.Join("; ", RecordingModule.Events));
            Assert.DoesNotContain(RecordingModule.Events, e => e.StartsWith("Tray"));
        }

        [Fact]
        public void CommandLinesStartShutDownAndPassOptions()
        {
            StartupManager manager = TestManager();

            // /tray starts Tray, /alert-on matches its prefix and passes all arguments, and
            // /shutdown stops it.
            manager.StartupModules("/tray", new[] { "/tray" });
            manager.StartupModules("/alert-on", new[] { "/alert-on", "printer1" });
            manager.StartupModules("/shutdown", new[] { "/shutdown" });

            Assert.Equal(new[] { "Tray start []", "Tray options /alert-on printer1", "Tray stop" }, RecordingModule.Events);
        }

        [Fact]
        public void OptionsStartAStoppedModuleThatAsksForIt()
        {
            // Tray is not running, so it starts first and then receives /alert-off.
            TestManager().StartupModules("/alert-off", new[] { "/alert-off" });

            Assert.Equal(new[] { "Tray start []", "Tray options /alert-off" }, RecordingModule.Events);
        }

        [Fact]
        public void ShutdownArgumentStartsNothing()
        {
            TestManager().StartupModules("/shutdown", new[] { "/shutdown" });

            // With /shutdown, none of the modules start, not even those without command lines.
            Assert.Empty(RecordingModule.Events);
        }
    }
}
