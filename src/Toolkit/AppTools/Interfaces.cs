using System;
using System.Collections;

namespace Toolkit.AppTools
{
    /// <summary>State of a module started by the StartupManager.</summary>
    public enum ModuleStatus
    {
        Stopped,
        Running
    }

    /// <summary>A module that startupmodules.xml names; it gets its dependencies by name.</summary>
    public interface IStartupModule
    {
        void InitializeModule(Hashtable modules);
        bool ModuleDisposed { get; }
        void ShutDown();
    }

    /// <summary>A module that takes command line options while it runs.</summary>
    public interface IModifyRunningOptions
    {
        void ModifyRunningOptions(string[] args);
        bool StartIfStopped { get; }
    }

    /// <summary>A page that the toolbar's Refresh reloads from the device.</summary>
    public interface IRefreshable
    {
        void RefreshSettings();
    }

    /// <summary>A page that the toolbar's Print prints.</summary>
    public interface IPrintablePage
    {
        void PrintPage();
    }

    /// <summary>A page that the toolbar's Help explains.</summary>
    public interface INeedsHelp
    {
        void DisplayHelp();
    }

    /// <summary>A page that may refuse to be left, e.g. with unsaved changes.</summary>
    public interface IPageSwitch
    {
        bool SwitchToNextPage();
    }

    /// <summary>A page that the frame's page timer calls.</summary>
    public interface IPageTimer
    {
        void ProcessPageTimer();
    }

    /// <summary>A page that reports the error code of its last device access, or null.</summary>
    public interface IDeviceError
    {
        string RetrieveError();
    }

    /// <summary>A page that offers toolbar items.</summary>
    public interface IToolBarItems
    {
    }

    /// <summary>An object that PersistenceManager stores between runs.</summary>
    public interface IObjectPersistence
    {
    }

    /// <summary>An object held in a device's table.</summary>
    public interface IDeviceObject
    {
    }

    /// <summary>A module that the device polling master switch calls back.</summary>
    public interface IMasterSwitch
    {
        void MasterSwitchCallBack(object sender, DevicePollingEventArgs e);
    }

    /// <summary>The device whose polling the master switch changes.</summary>
    public class DevicePollingEventArgs : EventArgs
    {
        public string DeviceAddress;

        public DevicePollingEventArgs(string deviceAddress)
        {
            DeviceAddress = deviceAddress;
        }
    }
}
