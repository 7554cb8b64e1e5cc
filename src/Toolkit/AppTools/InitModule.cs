using System.Reflection;
using System.Runtime.Remoting;
using Tools.XMLConfig;
using Tools.Utilities;

namespace Toolkit.AppTools
{
    /// <summary>
    /// This class contains information for Initializing a module, such as
    /// name, dll,  startupCmdLine, shutdownCmdLine, and moduleClasName.
    /// This class is used by StartupManager to create Module objects.
    /// </summary>
    public class InitModule
    {
        public string Name;
        public string assembly;
        public string ClassName;
        public string StartupCmdLine;
        public string ShutdownCmdLine;
        public string ModifyRunningOptionsPrefix;
        public string[] dependencyList;

        public InitModule()
        {
            // The strings that identify the module start empty, while the optional command lines
            // stay null, because StartupManager compares against null to decide which branch
            // applies.
            Name = string.Empty;
            assembly = string.Empty;
            ClassName = string.Empty;
            StartupCmdLine = null;
            ShutdownCmdLine=null;
            ModifyRunningOptionsPrefix = null;
            // A null dependency list means the module has no dependencies.
            dependencyList = null;
        }
    }
}
