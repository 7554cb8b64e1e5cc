using System;
using System.Collections;

using Toolkit.AppTools;

using System.Reflection;

namespace Toolkit.AppTools
{
    /// <summary>
    /// Represents an instance of a module with an object handle
    /// </summary>
    public class Module
    {
        private Hashtable _dependencyModules;

        private ModuleStatus _moduleStatus;

        private IStartupModule _theModule;

        /// <summary>
        /// Constructs a Startup Module
        /// </summary>
        /// <param name="dependencyModules">A list of dependencys contained within an initModule</param>
        public Module(Hashtable dependencyModules)
        {
            _dependencyModules = dependencyModules;
            _moduleStatus = ModuleStatus.Stopped;
            _theModule = null;
        }

        /// <summary>
        /// gets theStartupModule class
        /// </summary>
        public IStartupModule StartupModule
        {
            get
            {
                return _theModule;
            }
        }

        /// <summary>
        /// refreshes the application memory
        /// </summary>
        public void RefreshMemory()
        {
            AppUtilities.RefreshMemory();
        }

        /// <summary>
        /// gets the module status
        /// </summary>
        public ModuleStatus Status
        {
            get
            {
                // Reading Status is not free of side effects: if the instance has disposed itself,
                // it is shut down and the module is reported as Stopped.
                if (_theModule != null && (_theModule.ModuleDisposed))
                {
                    ShutDownModule();
                }
                return _moduleStatus;
            }
        }

        /// <summary>
        /// Startup the module where InitModule is the class of variables that are needed for a
        /// startupModule to be created
        /// </summary>
        /// <param name="initModule"></param>
        public void StartModule(InitModule initModule)
        {
            try
            {
                // Any load, lookup or cast failure is logged, and the status then stays as it was,
                // usually Stopped.
                Assembly assembly = Assembly.Load(initModule.assembly);
                Type classType = assembly.GetType(initModule.ClassName);
                _theModule = (IStartupModule)Activator.CreateInstance(classType);
                _theModule.InitializeModule(_dependencyModules);
                // Running is set only after InitializeModule returns without throwing.
                _moduleStatus = ModuleStatus.Running;
            }
            catch (Exception e)
            {
                Tools.Utilities.ErrorLog.WriteEvent("SollaZo_ErrorVer", "Exception Error", e.Message + ",\r\n\r\nStack trace:\r\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// If the module is running it can be modified via command line options
        /// </summary>
        /// <param name="args">the modify commend line options</param>
        public void ModifyRunningModule(string[] args)
        {
            // This does nothing when no instance exists or when the instance does not implement
            // the options interface.
            IModifyRunningOptions imodifyrunningoptions = _theModule as IModifyRunningOptions;
            if (imodifyrunningoptions != null)
            {
                imodifyrunningoptions.ModifyRunningOptions(args);
            }
        }

        /// <summary>
        /// If the module is stopped, checks whether it should be started
        /// </summary>
        /// <param name="initModule">the initialization module of the module</param>
        /// <returns>true if the stopped module asks to be started</returns>
        public bool StartIfStopped(InitModule initModule)
        {
            if (_moduleStatus == ModuleStatus.Stopped)
            {
                try
                {
                    Assembly assembly = Assembly.Load(initModule.assembly);
                    Type classType = assembly.GetType(initModule.ClassName);
                    // A separate throwaway instance is created only to read the StartIfStopped
                    // flag; it is not kept and is not initialized.
                    IModifyRunningOptions imodifyrunningoptions = (IModifyRunningOptions)Activator.CreateInstance(classType);

                    if (imodifyrunningoptions.StartIfStopped)
                    {
                        return true;
                    }
                }
                catch (Exception e)
                {
                    Tools.Utilities.ErrorLog.WriteEvent("SollaZo_ErrorVer", "Exception Error", e.Message + ",\r\n\r\nStack trace:\r\n" + e.StackTrace);
                }
            }
            return false;
        }

        /// <summary>
        /// Shutdown the module, calls shutdown and releases the memory for the reference object
        /// </summary>
        public void ShutDownModule()
        {
            // ShutDown is skipped for an instance that already reports itself disposed, which
            // avoids a second shutdown of the same instance.
            if (_theModule != null && !_theModule.ModuleDisposed)
            {
                _theModule.ShutDown();
            }
            // The reference and status are reset even when no instance exists, so calling this
            // twice is harmless.
            _theModule = null;
            _moduleStatus = ModuleStatus.Stopped;
            RefreshMemory();
        }
    }
}
