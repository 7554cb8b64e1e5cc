using System;
using System.Collections;
using Toolkit.AppTools;
using Toolkit.DeviceEnumeration;

namespace Toolkit.FaxUtilities
{
    /// <summary>
    /// Startup module "FaxLogPollingSwitch": turns the fax log polling of a device on or off
    /// through the device's FaxLogProcessor. Turning it off also throws the master switch for the
    /// device, so the modules polling it stop as well.
    /// </summary>
    public class FaxLogPollingSwitch : IStartupModule
    {
        private DeviceEnumList m_deviceList;
        private DevicePollingMasterSwitchManager m_masterSwitch;
        private bool m_disposed;

        public virtual void InitializeModule(Hashtable modules)
        {
            m_deviceList = (DeviceEnumList)modules["Enumeration"];
            m_masterSwitch = (DevicePollingMasterSwitchManager)modules["MasterPollingSwitch"];
        }

        public virtual bool ModuleDisposed
        {
            get { return m_disposed; }
        }

        public virtual void ShutDown()
        {
            m_disposed = true;
        }

        public void SetPollingState(string deviceAddress, bool onOff)
        {
            ClientDevice device = m_deviceList == null ? null : m_deviceList[deviceAddress];
            FaxLogProcessor flp = (device != null && device.Contains("FaxLogProcessor")) ? (FaxLogProcessor)device["FaxLogProcessor"] : null;
            if (flp != null && flp.IsFaxLogProcessingEnabled())
            {
                flp.SetFaxLogPollingState(onOff);
            }
            if (!onOff && m_masterSwitch != null)
            {
                m_masterSwitch.TurnOffPolling(deviceAddress);
            }
        }
    }
}
