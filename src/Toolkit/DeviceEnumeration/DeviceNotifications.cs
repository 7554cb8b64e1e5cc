using System;
using System.Collections;
using System.Threading;
using System.Xml;
using Tools.Utilities;
using Toolkit.AppTools;

namespace Toolkit.DeviceEnumeration
{
    /// <summary>The device states that listeners can ask to be told about.</summary>
    public enum EventName
    {
        FaxLogChangedNotification,
        FaxMasterHostIDChangedNotification,
        FaxPrintedNotification,
        FaxUploadStateNeededNotification
    }

    /// <summary>One notification: which device, what changed, from which value to which.</summary>
    public class EventInfo
    {
        private string m_deviceAddress;
        private object m_source;
        private EventName m_name;
        private SeverityType m_severity;
        private object m_oldValue;
        private object m_newValue;

        public EventInfo(string deviceAddress, object source, EventName name, SeverityType severity, object oldValue, object newValue)
        {
            m_deviceAddress = deviceAddress;
            m_source = source;
            m_name = name;
            m_severity = severity;
            m_oldValue = oldValue;
            m_newValue = newValue;
        }

        public string DeviceAddress { get { return m_deviceAddress; } }
        public object Source { get { return m_source; } }
        public EventName Name { get { return m_name; } }
        public SeverityType Severity { get { return m_severity; } }
        public object OldValue { get { return m_oldValue; } }
        public object NewValue { get { return m_newValue; } }
    }

    /// <summary>Told when a device state it registered for changes.</summary>
    public interface IDeviceNotificationEventListener
    {
        void OnDeviceNotificationEvent(EventInfo notificationEvent);
    }

    /// <summary>The device object ("DeviceNotificationsHandler") that listeners register with.</summary>
    public interface IDeviceNotificationEventHandler
    {
        bool AddDeviceNotificationEventDelegate(IDeviceNotificationEventListener listener, EventName eventName);
        bool RemoveDeviceNotificationEventDelegate(IDeviceNotificationEventListener listener, EventName eventName);
    }

    /// <summary>
    /// Polls the device pages that carry the notified states while anyone listens: the fax log
    /// (FaxLogChangedNotification), the master host id of the fax tasks
    /// (FaxMasterHostIDChangedNotification) and the list of received faxes waiting for upload
    /// (FaxUploadStateNeededNotification). An event is raised to its listeners when the value read
    /// differs from the one read before; the first read after registering counts as a change.
    /// The first poll comes one period after the first listener registers.
    /// </summary>
    public class DeviceNotificationsHandler : IDeviceNotificationEventHandler, IDeviceObject
    {
        private ClientDevice m_device;
        private int m_pollSeconds;
        private Hashtable m_listeners = new Hashtable();   // EventName -> ArrayList of listeners
        private Hashtable m_lastValues = new Hashtable();  // EventName -> last value read
        private Timer m_timer;
        private int m_polling;

        public DeviceNotificationsHandler(ClientDevice device, int pollSeconds)
        {
            m_device = device;
            m_pollSeconds = pollSeconds;
        }

        public bool AddDeviceNotificationEventDelegate(IDeviceNotificationEventListener listener, EventName eventName)
        {
            lock (m_listeners)
            {
                ArrayList list = (ArrayList)m_listeners[eventName];
                if (list == null)
                    m_listeners[eventName] = list = new ArrayList();
                if (list.Contains(listener))
                    return false;
                list.Add(listener);
                m_lastValues.Remove(eventName);
                if (m_timer == null)
                    m_timer = new Timer(new TimerCallback(OnTimer), null, m_pollSeconds * 1000L, m_pollSeconds * 1000L);
            }
            return true;
        }

        public bool RemoveDeviceNotificationEventDelegate(IDeviceNotificationEventListener listener, EventName eventName)
        {
            lock (m_listeners)
            {
                ArrayList list = (ArrayList)m_listeners[eventName];
                if (list == null || !list.Contains(listener))
                    return false;
                list.Remove(listener);
                if (list.Count == 0)
                    m_listeners.Remove(eventName);
                if (m_listeners.Count == 0 && m_timer != null)
                {
                    m_timer.Dispose();
                    m_timer = null;
                }
            }
            return true;
        }

        private void OnTimer(object state)
        {
            Poll();
        }

        /// <summary>
        /// Reads each state that has listeners and raises its event when it changed. A poll that
        /// is still running makes the next one skip.
        /// </summary>
        public void Poll()
        {
            if (Interlocked.Exchange(ref m_polling, 1) == 1)
                return;
            try
            {
                ArrayList names;
                lock (m_listeners)
                {
                    names = new ArrayList(m_listeners.Keys);
                }
                foreach (EventName name in names)
                {
                    string error;
                    string value = ReadState(name, out error);
                    if (error != null)
                        continue;
                    object oldValue = m_lastValues[name];
                    if (m_lastValues.Contains(name) && String.Equals((string)oldValue, value))
                        continue;
                    m_lastValues[name] = value;
                    Raise(new EventInfo(m_device.PortName, this, name, SeverityType.NotificationSeverity, oldValue, value));
                }
            }
            finally
            {
                m_polling = 0;
            }
        }

        private void Raise(EventInfo info)
        {
            ArrayList listeners;
            lock (m_listeners)
            {
                ArrayList list = (ArrayList)m_listeners[info.Name];
                listeners = list == null ? new ArrayList() : new ArrayList(list);
            }
            foreach (IDeviceNotificationEventListener listener in listeners)
            {
                try
                {
                    listener.OnDeviceNotificationEvent(info);
                }
                catch (Exception e)
                {
                    DebugOutput.WriteLine("DeviceNotificationsHandler: {0} listener failed: {1}", 2, info.Name, e.Message);
                }
            }
        }

        /// <summary>The page and element that carry a state; a null element takes the whole page.</summary>
        private string ReadState(EventName name, out string error)
        {
            string page, element = null;
            switch (name)
            {
                case EventName.FaxLogChangedNotification: page = "FaxLog"; break;
                case EventName.FaxMasterHostIDChangedNotification: page = "FaxTasks"; element = "FaxMasterHostID"; break;
                case EventName.FaxUploadStateNeededNotification: page = "FaxUploadList"; break;
                default: error = "no page"; return null;
            }
            XmlDocument doc = AppUtilities.GetDynamicXMLDocument(m_device, page, out error);
            if (error != null || doc == null || doc.DocumentElement == null)
            {
                error = error ?? "906";
                return null;
            }
            if (element == null)
                return doc.DocumentElement.InnerXml.Trim();
            XmlNode node = doc.SelectSingleNode("//*[local-name()='" + element + "']");
            return node == null ? null : node.InnerText;
        }
    }
}
