using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Toolkit.DeviceEnumeration;
using Toolkit.AppTools;
using Toolkit.EWS.Xml;
using Toolkit.EWS.Xml.Static;
using Tools.Utilities;

namespace Toolkit.FaxUtilities
{
    /// <summary>
    /// Manages upload of incoming fax jobs from a device to a master host
    /// </summary>
    public class IncomingFaxFactory : IDeviceNotificationEventListener, IDeviceObject
    {
        /// <summary>
        /// Replaced with a new list on every notification; it is not accumulated.
        /// </summary>
        private ArrayList m_faxJobIDs; // list of the fax job IDs, includes buffer ID and ImageBlock ID for each page of the fax job
        private FaxLogProcessor m_faxLogProcessor; // used to keep device and master host synchronized
        private bool m_faxUploadInitialized; // default to false, will turn to true if InitializeFaxUpload is called without error
        private string m_masterHost; // unique fax master host
        private ClientDevice m_device; // client device
        /// <summary>
        /// Holds the manager for the most recent job only; FinishFaxUpload reads its log entry, so
        /// StartFaxUpload must run first for the same job.
        /// </summary>
        private FaxJobUploadManager m_uploadManager; // used to control incoming fax upload after a new fax job is detected

        public event FaxUploadedEventHandler FaxUploaded;

        /// <summary>
        /// conditional constructor
        /// </summary>
        /// <param name="device"></param>
        /// <param name="faxLog"></param>
        public IncomingFaxFactory(ClientDevice device, FaxLogProcessor faxLog)
        {
            m_device = device;
            m_faxLogProcessor = faxLog;
            m_faxUploadInitialized = false;
        }

        /// <summary>
        /// Clean up
        /// </summary>
        public virtual void CleanUp()
        {
            // Runs before the fields are cleared, because TurnOffFaxUpload still reads m_device.
            TurnOffFaxUpload();

            // properly dispose of all fax event handlers
            this.FaxUploaded = null;

            if (m_faxJobIDs != null)
            {
                m_faxJobIDs.Clear();
                m_faxJobIDs = null;
            }
            if (m_uploadManager != null)
            {
                m_uploadManager.CleanUp();
                m_uploadManager = null;
            }
            m_masterHost = null;
            m_faxLogProcessor = null;
            m_device = null;
        }

        /// <summary>
        /// call back on each completed fax page upload, calls any FaxUpload event hold
        /// </summary>
        /// <param name="faxJobIdentifier">fax job XML identifier</param>
        protected void FinishFaxUpload(FaxJobIdentifier faxJobIdentifier)
        {
            DebugOutput.WriteLine("IncomingFaxFactory: FinishFaxUpload, {0}, entering...",
                5, new object[]{m_device.PortName});
            // Nothing is read from the upload manager unless the job is complete and someone is
            // subscribed.
            if (!faxJobIdentifier.FaxComplete // upload is not complete
                || FaxUploaded == null) // no listeners are interested in the callback
                return;
            DebugOutput.WriteLine("IncomingFaxFactory: FinishFaxUpload, {0}, informing listeners fax has been retrieved",
                3, new object[]{m_device.PortName});
            // The entry comes from the manager created by the last StartFaxUpload call.
            FaxLogEntry logEntry = m_uploadManager.GetFaxLogEntry();
            FaxUploadedEventArgs faxUploadedArgs = new FaxUploadedEventArgs(m_device.PortName, logEntry);
            FaxUploaded(this, faxUploadedArgs);
        }

        /// <summary>
        /// Retrieve identifiers of fax job waiting for processing, the identifiers are inserted in a dynamic element called "FaxUploadList" 
        /// </summary>
        /// <returns></returns>
        protected ArrayList GetFaxJobIdentifiers()
        {
            DebugOutput.WriteLine("IncomingFaxFactory: GetFaxJobIdentifiers, {0}, retrieving XML that identifies fax job",
                3, new object[]{m_device.PortName});
            string response;
            // A response with no NewFax elements gives an empty list, so the caller's loop does
            // nothing.
            FaxUploadList faxJobs = (FaxUploadList)AppUtilities.GetDynamicObject(m_device, "FaxUploadList", out response);
            ArrayList results = new ArrayList();
            if (faxJobs.NewFax != null)
            {
                foreach (NewFaxType faxJob in faxJobs.NewFax)
                {
                    FaxJobIdentifier faxJobIdentifier = new FaxJobIdentifier(faxJob.FileHandle, faxJob.id, faxJob.FirstPageInMemory, faxJob.LastPageInMemory, faxJob.FaxComplete);
                    results.Add(faxJobIdentifier);
                }
            }
            return results;
        }

        /// <summary>
        /// The same host returns the current state. If upload is already on for a different host,
        /// it returns true and keeps the old host, so call TurnOffFaxUpload before switching hosts.
        /// If the device has no notification handler, the result stays false and a later call tries
        /// again.
        /// </summary>
        public bool InitializeFaxUpload(string host)
        {
            if (m_masterHost != null && host.Equals(m_masterHost))
                return m_faxUploadInitialized;
            else if (m_faxUploadInitialized)
                return m_faxUploadInitialized;
            DebugOutput.WriteLine("IncomingFaxFactory: InitializeFaxUpload, {0}, registering with DeviceNotificationHandler",
                3, new object[]{m_device.PortName});
            IDeviceNotificationEventHandler deviceNotificationsHandler = (IDeviceNotificationEventHandler)m_device["DeviceNotificationsHandler"];
            if (deviceNotificationsHandler != null)
            {
                // Every event on this registration is treated as a new fax, because
                // OnDeviceNotificationEvent ignores the event data.
                deviceNotificationsHandler.AddDeviceNotificationEventDelegate(this, EventName.FaxUploadStateNeededNotification);
                m_masterHost = host;
                m_faxUploadInitialized = true;
            }
            return m_faxUploadInitialized;
        }

        /// <summary>
        /// Start the required procedures when notified of new fax job
        /// </summary>
        private void NewFaxNotification()
        {
            DebugOutput.WriteLine("IncomingFaxFactory: NewFaxNotification, {0}, new incoming fax", 3, new object[]{m_device.PortName});
            // The device is woken first; if that write fails, no job list is fetched.
            if(SetDeviceToActiveState())
            {
                m_faxJobIDs = GetFaxJobIdentifiers();
                // Jobs are handled one after another: each job's upload is started and then its
                // completion is reported before the next job.
                foreach(FaxJobIdentifier faxJobID in m_faxJobIDs)
                {
                    StartFaxUpload(faxJobID);
                    FinishFaxUpload(faxJobID);
                }
            }
        }

        /// <summary>
        /// IDeviceNotificationEventListener interface implementaion
        /// </summary>
        /// <param name="notificationEvent">new event notification event data</param>
        public virtual void OnDeviceNotificationEvent(EventInfo notificationEvent)
        {
            // The event contents are not examined.
            NewFaxNotification();
        }

        /// <summary>
        /// On startup, the fax framework forces the device to wake-up using the SetDeviceToActiveState function
        /// </summary>
        /// <returns></returns>
        protected bool SetDeviceToActiveState()
        {
            DebugOutput.WriteLine("IncomingFaxFactory: SetDeviceToActiveState, {0}", 
                3, new object[]{m_device.PortName});
            // forces the device to wake-up
            string response;
            StaticTree staticTree = m_device.StaticTree(out response);
            NameValueCollection elements = new NameValueCollection();
            // Writes the static tree's Active value into the "FaxUpload" dynamic element, which
            // forces the device awake.
            elements["FaxUpload"] = staticTree.FaxUploadStateSupport.Active.ToString();
            return AppUtilities.SetDynamicElements(m_device, elements, out response);
        }

        /// <summary>
        /// start the incoming fax job upload processing by starting as many threads a fax pages in the fax job
        /// </summary>
        /// <param name="faxJobIDs">identifies XML for both Buffer ID and ImageBlock ID</param>
        protected void StartFaxUpload(FaxJobIdentifier faxJobIDs)
        {
            DebugOutput.WriteLine("IncomingFaxFactory: StartFaxUpload, {0}", 3, new object[]{m_device.PortName});
            m_uploadManager = new FaxJobUploadManager(faxJobIDs, m_faxLogProcessor, m_masterHost, m_device);
        }

        public override string ToString()
        {
            return this.GetType().FullName;  
        }

        /// <summary>
        /// turn off fax upload notification
        /// </summary>
        public void TurnOffFaxUpload()
        {
            if (!m_faxUploadInitialized)
                return;
            DebugOutput.WriteLine("IncomingFaxFactory: TurnOffFaxUpload, {0}, unregistering with DeviceNotificationHandler",
                3, new object[]{m_device.PortName});
            // remove the IncomingFaxFactory as an event listener
            IDeviceNotificationEventHandler deviceNotificationsHandler = (IDeviceNotificationEventHandler)m_device["DeviceNotificationsHandler"];
            // If the handler is no longer on the device, the listener stays registered and the
            // host and initialized flag are kept.
            if (deviceNotificationsHandler != null)
            {
                deviceNotificationsHandler.RemoveDeviceNotificationEventDelegate(this, EventName.FaxUploadStateNeededNotification);
                m_masterHost = null;
                m_faxUploadInitialized = false;
            }
        }

    }

    /// <summary>
    /// Raised by IncomingFaxFactory when a received fax has been uploaded to the PC
    /// </summary>
    public delegate void FaxUploadedEventHandler(object sender, FaxUploadedEventArgs e);

    /// <summary>
    /// Class for event data that must include address of device that as uploaded fax log entry
    /// </summary>
    public class FaxUploadedEventArgs : EventArgs
    {
        // Fax Device Address
        private string m_devAddress;
        // fax log that was uploaded
        private FaxLogEntry m_logEntry;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="devAddress">insert device address into event data</param>
        public FaxUploadedEventArgs(string devAddress, FaxLogEntry logEntry)
        {
            m_devAddress = devAddress;
            m_logEntry = logEntry;
        }

        /// <summary>
        /// Return Fax Device Address
        /// </summary>
        public string DeviceAddress
        {
            get
            {
                return m_devAddress;
            }
        }

        /// <summary>
        /// Return fax log that was uploaded
        /// </summary>
        public FaxLogEntry UploadedEntry
        {
            get
            {
                return m_logEntry;
            }
        }

    }

    /// <summary>
    /// This class represents a FaxUploadList from EWS
    /// </summary>
    public class FaxUploadList
    {
        public NewFaxType[] NewFax;
    }

    /// <summary>
    /// This class represents a NewFax from EWS
    /// </summary>
    public class NewFaxType
    {
        public Boolean FaxComplete;
        public string FileHandle;
        public int FirstPageInMemory;
        public int id;
        public int LastPageInMemory;
    }
}
