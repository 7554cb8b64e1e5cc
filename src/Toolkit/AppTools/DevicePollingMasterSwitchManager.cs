using System;
using System.Collections;

namespace Toolkit.AppTools
{
    /// <summary>
    /// Startup module "MasterPollingSwitch": modules that poll a device register here for it, and
    /// are called back (IMasterSwitch.MasterSwitchCallBack) when the polling of that device is
    /// turned off.
    /// </summary>
    public class DevicePollingMasterSwitchManager : IStartupModule
    {
        private Hashtable m_registered = new Hashtable(); // device address -> ArrayList of IMasterSwitch
        private bool m_disposed;

        public virtual void InitializeModule(Hashtable modules)
        {
        }

        public virtual bool ModuleDisposed
        {
            get { return m_disposed; }
        }

        public virtual void ShutDown()
        {
            m_disposed = true;
        }

        public void Register(string deviceAddress, IMasterSwitch masterSwitch)
        {
            lock (m_registered)
            {
                ArrayList list = (ArrayList)m_registered[deviceAddress];
                if (list == null)
                    m_registered[deviceAddress] = list = new ArrayList();
                if (!list.Contains(masterSwitch))
                    list.Add(masterSwitch);
            }
        }

        public void UnRegister(string deviceAddress, IMasterSwitch masterSwitch)
        {
            lock (m_registered)
            {
                ArrayList list = (ArrayList)m_registered[deviceAddress];
                if (list != null)
                    list.Remove(masterSwitch);
            }
        }

        /// <summary>Calls back every module registered for the device.</summary>
        public void TurnOffPolling(string deviceAddress)
        {
            ArrayList list;
            lock (m_registered)
            {
                list = m_registered.Contains(deviceAddress) ? new ArrayList((ArrayList)m_registered[deviceAddress]) : new ArrayList();
            }
            foreach (IMasterSwitch masterSwitch in list)
            {
                masterSwitch.MasterSwitchCallBack(this, new DevicePollingEventArgs(deviceAddress));
            }
        }
    }
}
