using System;
using System.Collections;

using System.Runtime.Remoting;
using System.IO;
using System.Reflection;
using Tools.XMLConfig;
using System.Xml;

namespace Toolkit.AppTools
{
    /// <summary>
    /// Manages the startup and shutdown of modules with command line arguments. 
    /// </summary>
    public class StartupManager
    {
        private Hashtable _startupModules;
        private Hashtable _modules;

        /// <summary>
        /// Constructs a StartupManager that wraps the IStartupModule with reference
        /// monitoring of the memory
        /// </summary>
        public StartupManager()
        {
            _startupModules = new Hashtable();
            _modules = new Hashtable();

            InitStartupModules();
        }

        /// <summary>
        /// Initializes the Startup Module, uses the startupmodules.xml file.
        /// </summary>
        private void InitStartupModules()
        {
            // The file is read from the DefaultsDirectory preference; any parse or attribute
            // failure is logged and the list is kept as loaded so far.
            XmlConfig startupModulesConfig = new XmlConfig((string)Preferences.GetValue(@"DefaultsDirectory") + Path.DirectorySeparatorChar + "startupmodules.xml");
            try
            {
                XmlNode xmlNodeModuleList = startupModulesConfig.GetNode("ModuleList");
                if (xmlNodeModuleList == null)
                {
                    return;
                }
                for (int idxModuleNode = 0; idxModuleNode < xmlNodeModuleList.ChildNodes.Count; idxModuleNode++)
                {
                    XmlNode xmlNodeModule = xmlNodeModuleList.ChildNodes.Item(idxModuleNode);
                    // The element check skips comments and whitespace nodes, which have no
                    // attributes.
                    if (xmlNodeModule.Name.Equals("Module") && xmlNodeModule.GetType().ToString().Equals("System.Xml.XmlElement"))
                    {
                        InitModule initModule = new InitModule();
                        if (initModule != null)
                        {
                            initModule.Name = xmlNodeModule.Attributes["name"].InnerText;
                            initModule.assembly = xmlNodeModule.Attributes["assembly"].InnerText;
                            initModule.ClassName = xmlNodeModule.Attributes["classname"].InnerText;

                            for (int idx = 0; idx < xmlNodeModule.ChildNodes.Count; idx++)
                            {
                                XmlNode xmlNode = xmlNodeModule.ChildNodes.Item(idx);
                                if (xmlNode.Name.Equals("StartupCmdLine"))
                                {
                                    initModule.StartupCmdLine = xmlNode.InnerText;
                                }
                                else if (xmlNode.Name.Equals("ShutdownCmdLine"))
                                {
                                    initModule.ShutdownCmdLine = xmlNode.InnerText;
                                }
                                else if (xmlNode.Name.Equals("ModifyRunningOptionsPrefix"))
                                {
                                    initModule.ModifyRunningOptionsPrefix = xmlNode.InnerText;
                                }
                                else if (xmlNode.Name.Equals("DependencyList"))
                                {
                                    // The array is sized by all child nodes, so any child not
                                    // named Dependency leaves a null slot.
                                    string[] dependList = new string[xmlNode.ChildNodes.Count];

                                    for (int idxDependencyList = 0; idxDependencyList < xmlNode.ChildNodes.Count; idxDependencyList++)
                                    {
                                        XmlNode dependencyNode = xmlNode.ChildNodes.Item(idxDependencyList);
                                        if (dependencyNode.Name.Equals("Dependency"))
                                        {
                                            dependList[idxDependencyList] = dependencyNode.InnerText;
                                        }
                                    }
                                    initModule.dependencyList = dependList;
                                }
                            }

                            // Module names must be unique, otherwise Add throws and, because of
                            // the catch, the remaining modules are not loaded.
                            _startupModules.Add(initModule.Name, initModule);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Tools.Utilities.ErrorLog.WriteEvent("SollaZo_ErrorVer", "Exception Error", e.Message + ",\r\n\r\nStack trace:\r\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Gets an InitModule based on the module name retrieved from
        /// the XML file.
        /// </summary>
        /// <param name="moduleName">module name</param>
        /// <returns>InitModule</returns>
        private InitModule GetInitModule(string moduleName)
        {
            // This is a linear search on Name, which matches the hashtable key because modules are
            // stored under their Name.
            foreach (InitModule initModule in _startupModules.Values)
            {
                if (initModule.Name.Equals(moduleName))
                {
                    return initModule;
                }
            }
            return null;
        }

        /// <summary>
        /// gets a startup module which is wrapped by reference monitoring of the memory
        /// </summary>
        /// <param name="initModule">initialization module</param>
        /// <returns>Module</returns>
        private Module GetModule(InitModule initModule, Hashtable dependencyModules)
        {
            // The dependency table is used only when the module is first created; later calls keep
            // the table from that first call.
            if (!_modules.ContainsKey(initModule.Name))
            {
                Module module = new Module(dependencyModules);
                _modules.Add(initModule.Name, module);
                return module;
            }
            else
            {
                return (Module)_modules[initModule.Name];
            }
        }

        /// <summary>
        /// This is a recursive function that processes the dependencys in the 
        /// dependencyList of string tokens.  The result is available on the method return.
        /// </summary>
        /// <param name="dependencyList">the list of commandline tokens</param>
        /// <returns>the hashtable result</returns>
        private Hashtable ProcessDependencyList(string[] dependencyList)
        {
            Hashtable returnDependencyModules = new Hashtable();

            //non null dependencylist
            if (dependencyList != null)
            {
                //go through all dependencys in list
                foreach (string dependency in dependencyList)
                {
                    if (dependency == null)
                    {
                        continue;
                    }
                    //Is dependency already present in modules list? 
                    //no, go on to find IT
                    if (!_modules.Contains(dependency))
                    {
                        // Names absent from startupmodules.xml are silently skipped.
                        InitModule initModule = GetInitModule(dependency);
                        if (initModule != null)
                        {
                            //process its own dependency list
                            Hashtable dependencyModules = ProcessDependencyList(initModule.dependencyList);
                            Module module = new Module(dependencyModules);
                            // Started before registration, so a failed start still registers the
                            // module, in the Stopped state.
                            module.StartModule(initModule);

                            //add to manager
                            _modules.Add(initModule.Name, module);

                            //add to list, which will be passed up
                            returnDependencyModules.Add(initModule.Name, module.StartupModule);
                        }
                        //since the initModule is null for whatever reason, move on
                    }
                    else
                    {
                        //extrace the module from the manager
                        Module module = (Module)_modules[dependency];

                        //get the corresponding initModule
                        //if not found, then there is no startupmodules.xml definition
                        //and it should be ignored
                        InitModule initModule = GetInitModule(dependency);
                        if (initModule != null)
                        {
                            //depended on module is in a stopped state, start it!
                            if (module.Status == ModuleStatus.Stopped)
                            {
                                module.StartModule(initModule);
                            }

                            //add to the dependency list
                            returnDependencyModules.Add(initModule.Name, module.StartupModule);
                        }
                    }
                }
            }
            return returnDependencyModules;
        }

        /// <summary>
        /// Startsup the modules for referenced args.
        /// </summary>
        /// <param name="param">the command line option that selects the modules</param>
        /// <param name="args">the argument list of string's to be processed</param>
        public void StartupModules(string param, string[] args)
        {
            Hashtable dependencyModules;
            Module module;

            //go through the startModule List
            foreach (InitModule initModule in _startupModules.Values)
            {
                //if nothing is passed in, then start the module
                //it is assumed that the startupCmdLine is null
                if (param == null || param.Equals(string.Empty))
                {
                    if (initModule.StartupCmdLine == null)
                    {
                        dependencyModules = ProcessDependencyList(initModule.dependencyList);
                        module = GetModule(initModule, dependencyModules);

                        //if module is running, pass on the options, otherwise start module
                        if (!(module.Status == ModuleStatus.Stopped))
                        {
                            module.ModifyRunningModule(args);
                        }
                        else
                        {
                            module.StartModule(initModule);
                        }
                    }
                }
                //if module StartupCmdLine and cfgValue is equal, StartupModule
                else if (initModule.StartupCmdLine != null && initModule.StartupCmdLine.Equals(param))
                {
                    dependencyModules = ProcessDependencyList(initModule.dependencyList);
                    module = GetModule(initModule, dependencyModules);

                    if (module.Status == ModuleStatus.Stopped)
                    {
                        module.StartModule(initModule);
                    }
                }
                //if module ShutdownCmdLine and cfgValue is equal, shutdown the module
                else if (initModule.ShutdownCmdLine != null && initModule.ShutdownCmdLine.Equals(param))
                {
                    // Dependencies are still processed, and so may be started, even though this
                    // branch shuts the module down.
                    dependencyModules = ProcessDependencyList(initModule.dependencyList);
                    module = GetModule(initModule, dependencyModules);

                    if (module.Status == ModuleStatus.Running)
                    {
                        module.ShutDownModule();
                    }
                }
                //if the option starts with the module's prefix, start the module
                //if needed and pass the options on
                else if (initModule.ModifyRunningOptionsPrefix != null &&
                    param.StartsWith(initModule.ModifyRunningOptionsPrefix))
                {
                    dependencyModules = ProcessDependencyList(initModule.dependencyList);
                    module = GetModule(initModule, dependencyModules);

                    //if the module is stopped and asks to be started, start IT
                    if (module.Status == ModuleStatus.Stopped && module.StartIfStopped(initModule))
                    {
                        module.StartModule(initModule);
                    }

                    //pass these options off to the running module
                    module.ModifyRunningModule(args);
                }
            }
        }

        /// <summary>
        /// Shuts down all the modules
        /// </summary>
        public void ShutdownModules()
        {
            Module module;
            // Modules that are already stopped are handled without harm, since ShutDownModule
            // tolerates a missing instance.
            foreach(String key in _modules.Keys )
            {
                module = (Module)_modules[key];
                module.ShutDownModule();
            }
        }
    }
}
