using System;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security.Principal;
using Galtarix.Eclipse.Toolkit.Pages;
using System.IO;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// VRS is a singleton class that manages a queue of messages, each of which
    /// corresponds to a Sheet (comprised of one or two Pages).
    /// 
    /// The class manages a queue of Sheet objects that need VRS processing.
    /// When a Sheet is added to the queue, VRS is sent a message describing
    /// what it needs to do with the images associated with it.
    /// 
    /// Each Page object has three Image objects, two of which are inputs, and
    /// one of which is an output.  The input images are 'color' images.
    /// The VrsCmdSettings property is a container for settings that instruct VRS
    /// how to perform processing on the input images.  Those settings are sent
    /// to VRS processors as text commands (in XML format).
    /// </summary>
    public class VRS
    {

        /// <summary>
        /// This VRS class is a Singleton; this member holds the only instance of a VRS object.
        /// </summary>
        static VRS m_Instance;

        /// <summary>
        /// Array of Process objects representing the VRS servers.
        /// </summary>
        Process[] m_vrsServers;

        /// <summary>
        /// Number of entries in the m_vrsServers array with valid Process objects.
        /// </summary>
        int m_numVrsServers;

        /// <summary>
        /// The process id of the current process for which VRS processing is being coordinated.
        /// </summary>
        string m_strPid;

        /// <summary>
        /// Arguments sent to the VrsServer when it is launched.
        /// </summary>
        string m_VrsServerArgs;

        /// <summary>
        /// Registry category where the Condor installation can be found.
        /// </summary>
        string m_CatSWGaltarixCondor;

        /// <summary>
        /// IPC queue that is shared by VRS processors and this class.
        /// </summary>
        VrsQueue m_vrsQueue;

        /// <summary>
        /// URL that VRS processors use to access the VrsQueue object in this process.
        /// </summary>
        string m_url;

        /// <summary>
        /// Profile used to control VRS.  See VRS documentation for a list.
        /// </summary>
        string m_profile = String.Empty;

        /// <summary>
        /// Path to the VRS server executable.
        /// </summary>
        string m_VrsServerPath = String.Empty;

        /// <summary>
        /// Determines if only one VRS server will be launched.
        /// 
        /// This is used internally as a way to force only one instance, even when the number
        /// of CPUs available would dictate more than one.
        /// </summary>
        static bool m_limitOneInstance = false;

        /// <summary>
        /// Object lock for thread synchronization.
        /// </summary>
        object m_lock = new object();

        #region Constructor/initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="VRS"/> class.  Also
        /// starts the VRS server processes.
        /// </summary>
        private VRS()
        {
            // Set the process priority, since there may be multiple VRS Servers (EC007103)
            m_strPid = Process.GetCurrentProcess().Id.ToString();
            try
            {
                Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.High;
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // Raising the priority needs rights the user may lack; processing goes on without.
                ToolkitManager.LogAppend("Process priority not raised: " + ex.Message);
            }

            // Try an IPC implementation

            // Create a binary formatter sink provider for the server.
            // the sink provider will be used for the server channel.
            // This piece of code is taken from a Microsoft sample:
            // http://msdn.microsoft.com/en-us/library/ms998542.aspx
            BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
            provider.TypeFilterLevel = TypeFilterLevel.Full;
            
            // We need a client sink provider if the client is to be on the same machine and in the same AppDomain.
            BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();

            // PortVRS<pid> is the name of the channel that will be used for communication:
            string strPortName = "PortVrs" + m_strPid;

            // This is the name of the queue that this class manages:
            string strQueueName = "VrsQueue" + m_strPid;

            // This is the url for accessing this shared object from other processes
            m_url = "ipc://" + strPortName + "/" + strQueueName;

            // Creates an IpcChannel with the specified properties,
            // and which uses the client and server sink providers.
            // Access to the pipe is limited to the account running this process,
            // which is also the account the VRS servers are launched under.
            System.Collections.Hashtable hashProperties = new System.Collections.Hashtable();
            // The port and queue names carry this process id, so several host processes on one
            // machine get separate channels.
            hashProperties["portName"] = strPortName;
            using (WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent())
            {
                hashProperties["authorizedGroup"] = currentIdentity.Name;
            }
            // With exclusive use, creating the channel fails if another process already holds this
            // port name, instead of sharing it.
            hashProperties["exclusiveAddressUse"] = true;
            IpcChannel channel = new IpcChannel(hashProperties, clientProvider, provider);

            // Registers the specified channel
            ChannelServices.RegisterChannel(channel, false);

            // Register the singleton object on the server side
            // there is currently no scenario in which more than one instance of this object will be created:
            RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(VrsQueueRemote), strQueueName,
                    WellKnownObjectMode.Singleton);

            // Now set up an IPC queue
            m_vrsQueue = new VrsQueue();

            // and set up a delegate for restarting VRS servers if they exit:
            m_vrsQueue.ServerRestart = new VrsQueue.ServerRestartDelegate(this.RestartServer);
            // These delegates let the queue check and restart servers without holding the Process
            // objects itself.
            m_vrsQueue.IsActiveServer = new VrsQueue.IsActiveServerDelegate(this.IsActiveVrsServer);
            m_vrsQueue.ServerExited = new VrsQueue.ServerExitedDelegate(this.VrsServerExited);

            // Prepare the arguments for the VrsServer

            // CallerId
            string strCallerId = ToolkitManager.CallerId.Length > 0 ? "/id" + ToolkitManager.CallerId + " " : string.Empty;

            // LogFolder
            string strLogFolder = (ToolkitManager.LogFolder != null && ToolkitManager.LogFolder.Length > 0) ?
                    "/log" + "\"" + ToolkitManager.LogFolder + "\" " : string.Empty;
            
            // Build the arguments up
            m_VrsServerArgs = m_strPid + " " + strCallerId + strLogFolder + m_url;

            // Now start the server process
            m_CatSWGaltarixCondor = "KFXREGISTRY\\Registry\\HKEY_LOCAL_MACHINE\\Software\\Galtarix\\Condor";
            KfxConfigIO.KCIOConfigParam.GetConfigParamStr(m_CatSWGaltarixCondor, "Path", out String strPath);
            // The server is expected under bin of the install path read from the registry.
            m_VrsServerPath = Path.Combine(strPath, "bin\\VrsServer.exe");
            // The executable is checked before any launch. The exception propagates out of
            // Instance, so m_Instance stays unset.
            if (!File.Exists(m_VrsServerPath))
            {
                ToolkitMessageBox.Show(Resources.VrsServerNotFoundError, ToolkitManager.ApplicationName);
                throw new FileNotFoundException(string.Format(Resources.VrsServerNotFoundError, m_VrsServerPath));
            }
            StartServers();
        }

        /// <summary>
        /// Indicates if the process with the given pid is one of the VRS servers.
        /// </summary>
        /// <param name="pid">System process id to check</param>
        /// <returns><c>true</c> if the <paramref name="pid"/> is one of the active VRS servers</returns>
        public bool IsActiveVrsServer(int pid)
        {
            // Only the first m_numVrsServers slots are checked.
            for (int i = 0; i < m_numVrsServers; i++)
            {
                if (m_vrsServers[i].Id == pid) return true;
            }
            return false;
        }

        /// <summary>
        /// Starts the VRS servers.  If there are existing servers, it kills them before starting.
        /// </summary>
        public void StartServers()
        {
            // If the number of CPUs hasn't changed, then there is nothing to do
            if (m_numVrsServers == ToolkitManager.VrsProcessorCount)
            {
                // The comparison is against the unadjusted VrsProcessorCount. If the registry
                // value or LimitOneInstance changed the count at the last launch, the early return
                // does not apply and the servers are relaunched.
                return;
            }

            // Stop any running VRS servers
            for (int i = 0; i < m_numVrsServers; i++)
            {
                if (m_vrsServers[i] != null)
                {
                    if (!m_vrsServers[i].HasExited)
                    {
                        m_vrsServers[i].Kill();
                        // Waiting for exit makes sure the old server is gone before its Process
                        // object is disposed and new servers attach to the queue.
                        m_vrsServers[i].WaitForExit();
                    }
                    m_vrsServers[i].Dispose();
                    m_vrsServers[i] = null;
                }
            }

            // Now determine how many need to be started
            m_numVrsServers = ToolkitManager.VrsProcessorCount;

            // Check if +VrsServers is set in the registry:
            int nVrsServers = KfxConfigIO.KCIOConfigParam.GetConfigParamInt(m_CatSWGaltarixCondor, "VrsServers");
            // A registry value of 1 or more overrides the processor count; 0 or less leaves it
            // unchanged.
            if (nVrsServers >= 1)
            {
                m_numVrsServers = nVrsServers;
            }

            // LimitOneInstance takes precedence over both the processor count and the registry
            // value.
            if (LimitOneInstance)
            {
                m_numVrsServers = 1;
            }

            // At least one server is always launched.
            if (m_numVrsServers <= 0)
            {
                m_numVrsServers = 1;
            }

            ToolkitManager.LogAppend(string.Format("Launching {0} VRS Servers", m_numVrsServers));

            // The array is sized to exactly the number of servers, and the old array is dropped.
            m_vrsServers = new Process[m_numVrsServers];
            for (int i = 0; i < m_numVrsServers; i++)
            {
                try
                {
                    m_vrsServers[i] = Process.Start(m_VrsServerPath, m_VrsServerArgs);
                }
                catch (Exception ex)
                {
                    ToolkitMessageBox.Show(Resources.CannotLaunchVrsServerError, ToolkitManager.ApplicationName);
                    // Servers already started in this loop keep running and stay in the array when
                    // a later launch fails.
                    throw new ToolkitException(this, ex, Resources.CannotLaunchVrsServerError);
                }
                ToolkitManager.LogAppend(string.Format("{0} is process Id of VrsServer #{1}", m_vrsServers[i].Id, i));
            }
        }
        #endregion // Constructor/initialization

        #region Public properties

        /// <summary>
        /// VRS is a Singleton.  This is the single instance of a VRS object.
        /// </summary>
        public static VRS Instance
        {
            get
            {
                // The first access builds the instance, which registers the channel and launches
                // the servers.
                if (m_Instance == null)
                {
                    m_Instance = new VRS();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// When set, this class will start only ONE VRS server.
        /// 
        /// This is used internally as a way to force only one instance, even when the number
        /// of CPUs available would dictate more than one.
        /// </summary>
        public static bool LimitOneInstance
        {
            get { return m_limitOneInstance; }
            // The new value is used by the next StartServers call that gets past its early return.
            set { m_limitOneInstance = value; }
        }

        /// <summary>
        /// VRS Profile.  Available profiles are listed in the Galtarix Toolkit documentation.
        /// </summary>
        public string Profile
        {
            get { return m_profile; }
            set { m_profile = value; }
        }

        /// <summary>
        /// Returns the default number of VrsServers that would be launched,
        /// given the number of processors on this computer.
        /// </summary>
        public static int DefaultVrsProcessorCount
        {
            // This is the logical processor count reported by the runtime.
            get { return Environment.ProcessorCount; }
        }

        #endregion // Public properties

        #region Public methods

        /// <summary>
        /// Sends the given sheet for VRS processing. This method returns
        /// almost immediately - there is no guarantee of when the VRS
        /// processing will actually occur. In many cases the VRS processing
        /// will already have been completed at the time that this method
        /// returns.
        /// </summary>
        /// <param name="sheet">Sheet to be processed.</param>
        public void SendSheet(Sheet sheet)
        {
            // This is the same lock RestartServer takes, so server slots are not replaced while a
            // request is being queued.
            lock (m_lock)
            {
                if (sheet != null)
                {
                    foreach (Page page in sheet.Pages)
                    {
                        // Check to see if scan dpi is set:
                        if (page.VrsCmdSettings.ScanDPI == null)
                        {
                            // Not set, so take an average of the DPI from the input image:
                            ImageInfo imageInfo = page.MasterImage.ImageInfo;
                            // For example, 300 horizontal and 200 vertical give 250.
                            page.VrsCmdSettings.ScanDPI = (imageInfo.HorizontalDPI + imageInfo.VerticalDPI) / 2;
                        }
                    }
                }
                VrsRequest req = new VrsRequest(sheet, m_profile); //Add profile to VrsRequest construction

                // The sheet's _DSO field/property contains a COM object
                // proxy instance. This object automatically is considered
                // "garbage" and is released when this method returns if we
                // don't copy a reference into the VrsRequest. This would
                // cause problems when invoking methods on the DSO in the
                // Sheet instance. Galtarix.Eclipse.Toolkit.ImageProcessor.GetScanRestartPages()
                // is an example of such a method.
                req._DSO = sheet._DSO;
                // The request goes to the shared queue, where any of the server processes can pick
                // it up.
                m_vrsQueue.SendRequest(req, ToolkitManager.ImageProcessorTimeout);
            }
        }

        /// <summary>
        /// Receives a VRS response for the given sheet. This method waits
        /// until the given sheet is processed by VRS and then invokes the VRS
        /// response handler for that Sheet. Note that this method is blocking
        /// and will return only after the response handler for the given
        /// Sheet has executed.
        /// </summary>
        /// <param name="sheet">Sheet to be processed.</param>
        public void ReceiveResponse(Sheet sheet)
        {
            // EC007868 - replaced sheet hashtable by passing sheet to ReceiveResponse
            VrsResponse response = m_vrsQueue.ReceiveResponse(sheet, ToolkitManager.ImageProcessorTimeout);

            // The response must refer to the very same Sheet object, compared by reference, that
            // was passed in.
            if (sheet != response.VrsRequest.Sheet)
            {
                throw new ToolkitException(this, Resources.SheetResponseMismatchException);
            }

            // If this sheet was canceled, just return
            if (sheet.ProcessingCancelled)
            {
                // A cancelled sheet returns with its pages and timings left untouched.
                return;
            }

            // Classifier responses are plain colon-separated text rather than XML, and they are
            // told apart only by this prefix.
            if (response.Results.StartsWith("Classifier"))
            {
                // Receive classifier results:
                ReceiveClassifierResponse(sheet, response);
            }
            else
            {
                // Receive regular VRS results:
                AdjustResponse(response);
                // A sheet has one or two pages, so the list starts with capacity 2.
                System.Collections.Generic.List<VrsResults> vrsResultsList = new System.Collections.Generic.List<VrsResults>(2);
                System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(new StringReader(response.Results));
                xmlReader.Read();
                // The document root must be VRS_results; any other root makes ReadStartElement
                // throw.
                xmlReader.ReadStartElement("VRS_results");
                while (xmlReader.IsStartElement("page"))
                {
                    VrsResults vrsResults = new VrsResults();
                    vrsResultsList.Add(vrsResults);
                    // Every page's ResultsXML holds the whole response document, not just its own
                    // page element.
                    vrsResults.ResultsXML = response.Results;

                    // This Read steps into the page's children. Each AddVrsProcessResult call must
                    // consume its whole element, or the inner IsStartElement loop stops on the
                    // same node.
                    xmlReader.Read();
                    while (xmlReader.IsStartElement())
                    {
                        string strName = xmlReader.LocalName;
                        AddVrsProcessResult(xmlReader, vrsResults, strName);
                    }
                    xmlReader.ReadEndElement();
                }
                xmlReader.ReadEndElement();

                int nPage = 0;
                foreach (Page page in sheet.Pages)
                {
                    // Pages are matched to page elements by position, not by the id attribute. If
                    // there are fewer page elements than pages, the list index throws
                    // ArgumentOutOfRangeException.
                    VrsResults vrsResults = vrsResultsList[nPage];
                    page.VrsResults = vrsResults;
                    // The output image was written by the VRS server, so it is marked saved here
                    // rather than by this process.
                    page.OutputImage.IsSaved = true;
                    page.OutputImage.ImageInfo = new ImageInfo(vrsResults);
                    // ColorMode is read back from the produced image, so the settings reflect what
                    // VRS actually output.
                    page.VrsCmdSettings.ColorMode = VrsCmdSettings.ColorModeToInt(page.OutputImage.ColorMode);
                    nPage++;
                }

                sheet.ElapsedTime = response.ElapsedTime;
                sheet.CPUTime = response.CPUTime;
            } // else (not a classifier result, but regular VRS result)
        } // ReceiveResponse

        /// <summary>
        /// Receives classifier results from VRS and populates the Page objects
        /// of the passed Sheet object with the results.
        /// </summary>
        /// <param name="sheet">Sheet that was sent for processing.</param>
        /// <param name="vrsResponse">VRS response from which to extract results.</param>
        void ReceiveClassifierResponse(Sheet sheet, VrsResponse vrsResponse)
        {
            foreach (Page page in sheet.Pages)
            {
                // The results must split into exactly four colon-separated fields. For example,
                // "Classifier:Invoice:7:87" gives class "Invoice" and score 87, and the third
                // field is not used. Every page of the sheet gets the same class and score. A
                // non-numeric score makes Int32.Parse throw FormatException.
                string[] strRecords = vrsResponse.Results.Split(':');
                if (strRecords.GetLength(0) != 4)
                {
                    throw new ToolkitException(this, Resources.AutoProfileUnableToParseClassifierResultError);
                }

                // EC007956: Change back to grabbing the class name from the classify response file:
                page.ClassifierClassName = strRecords[1];
                page.ClassifierScore = Int32.Parse(strRecords[3]);
            }
            sheet.ElapsedTime = vrsResponse.ElapsedTime;
            sheet.CPUTime = vrsResponse.CPUTime;
        }

        /// <summary>
        /// Ensures that if the VRS Response had an error, is is properly reported.
        /// </summary>
        /// <param name="vrsResponse">VRS response from which to extract results.</param>
        void AdjustResponse(VrsResponse vrsResponse)
        {
            if (vrsResponse.VrsStatus != 0)
            {
                vrsResponse.Results = "<VRS_results>";
            }
            int nPage = 0;
            foreach (Page page in vrsResponse.VrsRequest.Sheet.Pages)
            {
                nPage++;
                // A page that already carries its own nonzero status keeps it. Only pages with
                // status 0 take the response status.
                if (page.Status == 0 && vrsResponse.VrsStatus != 0)
                {
                    page.Status = vrsResponse.VrsStatus;
                    page.StatusMessage = ToolkitManager.StatusToErrorText(page.Status);
                }

                if (page.Status != 0)
                {
                    if (page.InputFolderScan != null && page.InputFolderScan.StopOnError)
                    {
                        page.InputFolderScan.Stopped = true;
                    }
                    // Failed pages get the default image copied over their output path, replacing
                    // any existing file. DefaultOutputImage.tif must exist in the application's
                    // startup folder.
                    string strErrorImage = Path.Combine(System.Windows.Forms.Application.StartupPath, "DefaultOutputImage.tif");
                    File.Copy(strErrorImage, page.OutputImage.Pathname, true);
                }

                if (vrsResponse.VrsStatus != 0)
                {
                    // Adds one placeholder page element per page, with ids starting at 1. It
                    // supplies fixed values so the parse in ReceiveResponse and the ImageInfo
                    // construction still get a complete page.
                    vrsResponse.Results = vrsResponse.Results +
                     string.Format("<page id='{0}'>", nPage) +
                     "<ImageWidth>1750</ImageWidth>" +
                     "<ImageLength>2200</ImageLength>" +
                     "<ImageCmpFormat>16</ImageCmpFormat>" +
                     "<ImageDataSize>448102</ImageDataSize>" +
                     "<ImageHDPI>300</ImageHDPI>" +
                     "<ImageVDPI>300</ImageVDPI>" +
                     "<ImageSamplesPerPixel>3</ImageSamplesPerPixel>" +
                     "<ImageBitsPerSample>8</ImageBitsPerSample>" +
                     "<DetectedBrightness>115</DetectedBrightness>" +
                     "<DetectedContrast>128</DetectedContrast>" +
                     "<OptimizedBrightness>128</OptimizedBrightness>" +
                     "<OptimizedContrast>128</OptimizedContrast>" +
                     "<DespecRemoved>0</DespecRemoved>" +
                     "<NumHolesDetected>0</NumHolesDetected>" +
                     "<FinalRotation>1</FinalRotation>" +
                     "</page>";
                }

            }
            if (vrsResponse.VrsStatus != 0)
            {
                vrsResponse.Results += "</VRS_results>";
            }

            // Check invalid xml characters and replace them with '*'
            string strXML = "";
            string xmlString = vrsResponse.Results;
            // Characters outside the accepted range are replaced one UTF-16 unit at a time. A
            // character outside the basic plane is stored as two surrogate halves, so it becomes
            // "**".
            foreach (char chr in xmlString)
            {
                if (IsValidXmlChar(chr))
                    strXML += chr;
                else
                {
                    // This should replace the invalid char
                    strXML += '*';
                }                
            }

            // Store xml with possibly replaced invalid xml chars
            vrsResponse.Results = strXML;

        }     


        /// <summary>
        /// Processes a Sheet by sending it to VRS and waiting for a
        /// response.
        /// </summary>
        /// <param name="sheet">Sheet object to process.</param>
        public void ProcessSheet(Sheet sheet)
        {
            // The sheet is queued before the master files are checked. A missing file therefore
            // throws after the request is already in the queue.
            SendSheet(sheet);
            // At least one side must exist, and every side that is present needs its master image
            // file on disk.
            if (((sheet.Front == null) && (sheet.Back == null)) ||
                ((sheet.Front != null) && (!File.Exists(sheet.Front.MasterImage.Filename))) ||
                ((sheet.Back != null) && (!File.Exists(sheet.Back.MasterImage.Filename))))
            {
                throw new ToolkitException(this, Resources.MasterImageFileNotFoundException);
            }
            ReceiveResponse(sheet);
        }

        /// <summary>
        /// This method is used to process a Page that is not part of a
        /// Sheet object. This method is used by the InputFolderScan
        /// class when the op.InputFolderScan property has been specified.
        /// </summary>
        /// <param name="page">Page to process.</param>
        public void ProcessPage(Page page)
        {
            // A standalone page is wrapped as a one-page sheet so it takes the same path as any
            // other sheet.
            Sheet sheet = new Sheet(page);
            ProcessSheet(sheet);
        }

        /// <summary>
        /// Cancels all queued requests currently processed by the VRS process
        /// </summary>
        public void CancelSheetsQueuedForProcessing()
        {
            m_vrsQueue.CancelAllPendingRequests();
        }

        #endregion // Public methods

        #region Private methods

        /// <summary>
        /// Iterate through the set of VRS servers looking for a process that has exited
        /// </summary>
        public bool VrsServerExited()
        {
            // Returns true as soon as any server has exited; the queue uses this through its
            // ServerExited delegate.
            for (int i = 0; i < m_numVrsServers; i++)
            {
                if (m_vrsServers[i].HasExited)
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Iterate through the set of VRS servers, restarting any VRS
        /// server instance that has exited.
        /// </summary>
        void RestartServer()
        {
            lock (m_lock)
            {
                for (int i = 0; i < m_numVrsServers; i++)
                {
                    // Only exited servers are replaced, and each keeps its index. Slots that are
                    // null are skipped.
                    if (m_vrsServers[i] != null && m_vrsServers[i].HasExited)
                    {
                        m_vrsServers[i].Dispose();
                        m_vrsServers[i] = null;
                        ToolkitManager.LogAppend(string.Format("Launching VRS Server at index {0}", i));
                        try
                        {
                            m_vrsServers[i] = Process.Start(m_VrsServerPath, m_VrsServerArgs);
                        }
                        catch (System.Exception ex)
                        {
                            ToolkitMessageBox.Show(Resources.CannotLaunchVrsServerError, ToolkitManager.ApplicationName);
                            // When the relaunch fails, the exception leaves this slot null.
                            throw new ToolkitException(this, ex, Resources.CannotLaunchVrsServerError);
                        }
                        ToolkitManager.LogAppend(string.Format("{0} is process Id of VrsServer #{1}", m_vrsServers[i].Id, i));
                    }
                }
            }
        }

        /// <summary>
        /// Read the result from the xmlReader and assign it to the VrsResult object provided.
        /// </summary>
        void AddVrsProcessResult(System.Xml.XmlReader xmlReader, VrsResults results, string name)
        {
            // The match is on the exact, case-sensitive local name. Any element name without a
            // case here throws, so every new field the server emits needs its own case.
            switch (name)
            {
                case "BackgroundColorConfidence":
                    results.BackgroundColorConfidence = xmlReader.ReadElementContentAsInt();
                    break;
                case "barcodenumfound":
                    results.BarcodeNumFound = xmlReader.ReadElementContentAsInt();
                    break;
                case "BarCoordinatesFound":
                    results.BarCoordinatesFound = xmlReader.ReadElementContentAsInt();
                    break;
                case "barcode":
                    ReadBarcodeResults(xmlReader, results);
                    break;
                case "ColorConfidence":
                    results.ColorConfidence = xmlReader.ReadElementContentAsInt();
                    break;
                case "ColorDetectIsColor":
                    // Only 1 means true; any other value reads as false.
                    results.ColorDetectIsColor = xmlReader.ReadElementContentAsInt() == 1;
                    break;
                case "DespecRemoved":
                    results.NumSpecklesRemoved = xmlReader.ReadElementContentAsInt();
                    break;
                case "DetectedBrightness":
                    results.DetectedBrightness = xmlReader.ReadElementContentAsInt();
                    break;
                case "DetectedContrast":
                    results.DetectedContrast = xmlReader.ReadElementContentAsInt();
                    break;
                case "DetectedOrientation":
                    results.DetectedOrientation = xmlReader.ReadElementContentAsInt();
                    break;
                case "DetectedOrientationConfidence":
                    results.DetectedOrientationConfidence = xmlReader.ReadElementContentAsInt();
                    break;
                case "ImageCmpFormat":
                    results.ImageCompressionFormat = (Storage.CompressionFormat)xmlReader.ReadElementContentAsInt();
                    break;
                case "ImageDataSize":
                    results.ImageDataSize = xmlReader.ReadElementContentAsInt();
                    break;
                case "ImageHDPI":
                    results.ImageHDPI = xmlReader.ReadElementContentAsInt();
                    break;
                case "ImageLength":
                    results.ImageHeight = xmlReader.ReadElementContentAsInt();
                    break;
                case "ImageSamplesPerPixel":
                    results.ImageSamplesPerPixel = xmlReader.ReadElementContentAsInt();
                    break;
                case "ImageBitsPerSample":
                    results.ImageBitsPerSample = xmlReader.ReadElementContentAsInt();
                    break;
                case "ImageVDPI":
                    results.ImageVDPI = xmlReader.ReadElementContentAsInt();
                    break;
                case "ImageWidth":
                    results.ImageWidth = xmlReader.ReadElementContentAsInt();
                    break;
                case "IsBackGroundColor":
                    results.IsBackgroundColor = xmlReader.ReadElementContentAsInt() == 1;
                    break;
                case "OptimizedBrightness":
                    results.OptimizedBrightness = xmlReader.ReadElementContentAsInt();
                    break;
                case "OptimizedContrast":
                    results.OptimizedContrast = xmlReader.ReadElementContentAsInt();
                    break;
                case "pageisblank":
                    results.IsBlank = xmlReader.ReadElementContentAsInt() == 1;
                    break;
                case "patchcode":
                    results.PatchCode = (PatchCodeType)xmlReader.ReadElementContentAsInt();
                    break;
                case "patchorient":
                    results.PatchCodeOrientation = (Orientation)xmlReader.ReadElementContentAsInt();
                    break;
                case "NumHolesDetected":
                    results.NumHolesDetected = xmlReader.ReadElementContentAsInt();
                    break;
                case "FinalRotation":
                    results.Rotation = (Toolkit.Rotation)xmlReader.ReadElementContentAsInt();
                    break;
                case "SkewAngleDetected":
                    // The value read is divided by 100, so 250 becomes 2.5.
                    results.SkewAngleDetected = (double)xmlReader.ReadElementContentAsDouble()/100.0;
                    break;
                case "TrapError":
                    results.TrapError = xmlReader.ReadElementContentAsInt();
                    break;
                case "CHealthFoundTarget":
                    results.CHealthFoundTarget = xmlReader.ReadElementContentAsInt();
                    break;
                case "CHealthAnalysisStatus":
                    results.CHealthAnalysisStatus = xmlReader.ReadElementContentAsInt();
                    break;
                case "CHealthDataValidStatus":
                    results.CHealthDataValidStatus = xmlReader.ReadElementContentAsInt();
                    break;
                case "CHealthUniformity":
                    results.CHealthUniformity = xmlReader.ReadElementContentAsInt();
                    break;
                case "CHealthClarity":
                    results.CHealthClarity = xmlReader.ReadElementContentAsInt();
                    break;
                case "CHealthRollers":
                    results.CHealthRollers = xmlReader.ReadElementContentAsInt();
                    break;
                case "DeleteThisImage":
                    results.DeleteThisImage = xmlReader.ReadElementContentAsInt();
                    break;
                case "TrapTable":
                    results.TrapTable = xmlReader.ReadElementContentAsString();
                    break;
                case "ImageAddressString":
                    results.ImageAddressString = xmlReader.ReadElementContentAsString();
                    break;
                case "IsScannerEBCPermitted":
                    results.IsScannerEBCPermitted = xmlReader.ReadElementContentAsInt();
                    break;
                case "AnnotationString":
                    results.AnnotationString = xmlReader.ReadElementContentAsString();
                    break;
                case "AnnotationPageIndexStartValue":
                    results.AnnotationPageIndexStartValue = xmlReader.ReadElementContentAsInt();
                    break;
                case "SidesMerged":
                    results.SidesMerged = xmlReader.ReadElementContentAsInt();
                    break;
                case "NoVRSProcessing":
                    results.NoVRSProcessing = xmlReader.ReadElementContentAsInt();
                    break;
                case "errinfo>errno": // Error number
                    break;
                default:
                    throw new ToolkitException(this, Resources.UnexpectedResultNameFromVrsServerException, name);
            }
        }

        /// <summary>
        /// Small shim for the rather involved process of reading barcodes
        /// </summary>
        static void ReadBarcodeResults(System.Xml.XmlReader xmlReader, VrsResults results)
        {
            // All barcodes are listed in a single tag, barcodes
            // within that tag are enclosed in a tag <barcode index ...>
            // here we grab the index out as we fill our array
            xmlReader.MoveToAttribute("index");
            // The attribute text is used directly as an index into BarcodesDetected, so it must
            // fall within that array.
            xmlReader.ReadAttributeValue();
            int index = Int32.Parse(xmlReader.Value);
            xmlReader.MoveToElement();
            // this is the 'text' element
            xmlReader.Read();
            // and the content for the text is a fully fledged XML node
            xmlReader.Read();
            // After the two Reads, the reader sits on the text node inside the first child
            // element.
            results.BarcodesDetected[index].Value = xmlReader.Value;
            //and there might be some whitespace, so skip it
            bool leave = false;
            while (!leave)
            {
                // Each scan stops at the named node or at end of input. At end of input, the Read
                // and Int32.Parse that follow fail.
                if (!xmlReader.Read() || xmlReader.Name.Equals("type"))
                    leave = true;
            }
            //here we are where we want - 'type', grab the value
            xmlReader.Read();
            results.BarcodesDetected[index].BarcodeType = (BarcodeTypeFlags)Int32.Parse(xmlReader.Value);
            //and skip all that whitespace
            leave = false;
            while (!leave)
            {
                if (!xmlReader.Read() || xmlReader.Name.Equals("xpos"))
                    leave = true;
            }
            xmlReader.Read();
            results.BarcodesDetected[index].X = Int32.Parse(xmlReader.Value);
            leave = false;
            while (!leave)
            {
                if (!xmlReader.Read() || xmlReader.Name.Equals("ypos"))
                    leave = true;
            }
            xmlReader.Read();
            results.BarcodesDetected[index].Y = Int32.Parse(xmlReader.Value);
            leave = false;
            while (!leave)
            {
                if (!xmlReader.Read() || xmlReader.Name.Equals("direction"))
                    leave = true;
            }
            xmlReader.Read();
            results.BarcodesDetected[index].Direction = (Orientation)Int32.Parse(xmlReader.Value);
            // Coordinate elements are read only when BarCoordinatesFound is above zero, so that
            // element has to come before any barcode element in the page for the coordinates to be
            // read.
            if (results.BarCoordinatesFound > 0)
            {
                leave = false;
                while (!leave)
                {
                    if (!xmlReader.Read() || xmlReader.Name.Equals("BarXTopMost"))
                        leave = true;
                }
                xmlReader.Read();
                results.BarcodesDetected[index].XTopMost = Int32.Parse(xmlReader.Value);
                leave = false;
                while (!leave)
                {
                    if (!xmlReader.Read() || xmlReader.Name.Equals("BarYTopMost"))
                        leave = true;
                }
                xmlReader.Read();
                results.BarcodesDetected[index].YTopMost = Int32.Parse(xmlReader.Value);
                leave = false;
                while (!leave)
                {
                    if (!xmlReader.Read() || xmlReader.Name.Equals("BarXLeftMost"))
                        leave = true;
                }
                xmlReader.Read();
                results.BarcodesDetected[index].XLeftMost = Int32.Parse(xmlReader.Value);
                leave = false;
                while (!leave)
                {
                    if (!xmlReader.Read() || xmlReader.Name.Equals("BarYLeftMost"))
                        leave = true;
                }
                xmlReader.Read();
                results.BarcodesDetected[index].YLeftMost = Int32.Parse(xmlReader.Value);
                leave = false;
                while (!leave)
                {
                    if (!xmlReader.Read() || xmlReader.Name.Equals("BarXBottomMost"))
                        leave = true;
                }
                xmlReader.Read();
                results.BarcodesDetected[index].XBottomMost = Int32.Parse(xmlReader.Value);
                leave = false;
                while (!leave)
                {
                    if (!xmlReader.Read() || xmlReader.Name.Equals("BarYBottomMost"))
                        leave = true;
                }
                xmlReader.Read();
                results.BarcodesDetected[index].YBottomMost = Int32.Parse(xmlReader.Value);
                leave = false;
                while (!leave)
                {
                    if (!xmlReader.Read() || xmlReader.Name.Equals("BarXRightMost"))
                        leave = true;
                }
                xmlReader.Read();
                results.BarcodesDetected[index].XRightMost = Int32.Parse(xmlReader.Value);
                leave = false;
                while (!leave)
                {
                    if (!xmlReader.Read() || xmlReader.Name.Equals("BarYRightMost"))
                        leave = true;
                }
                xmlReader.Read();
                results.BarcodesDetected[index].YRightMost = Int32.Parse(xmlReader.Value);
            }
            // We shouldn't be going anywhere - the caller will take care of reading up to
            // the end element. Key part here - in some cases (no coordinates, picked up
            // on the whitespace loop above, no direction, BarcodeNumFound = 0), the XML
            // may be empty for the barcode node, resulting in a valid node with whitespace
            // between the tags, which is picked up as white space, so we just need to skip
            // to the next start element, or past the end of this barcode node. This prevents us from throwing an error pretty 
            // much every time to no barcodes are found.
            while (!xmlReader.IsStartElement() && !xmlReader.EOF &&
                   !(xmlReader.NodeType == System.Xml.XmlNodeType.EndElement && xmlReader.LocalName == "barcode")) xmlReader.Read();
            // Consuming the barcode end element lets the caller's IsStartElement loop land on the
            // next sibling of the page.
            if (xmlReader.NodeType == System.Xml.XmlNodeType.EndElement && xmlReader.LocalName == "barcode") xmlReader.Read();
        }

        private static bool IsValidXmlChar(char chr)
        {
            // Accepts tab, LF, CR, 0x20..0xD7FF and 0xE000..0xFFFD. Lone surrogate halves and
            // 0xFFFE/0xFFFF are rejected.
            return (chr >= 0x20 && chr <= 0xD7FF || // Valid characters roughly from space to 0xD7FF
                       chr >= 0xE000 && chr <= 0xFFFD ||   // Also valid
                       chr == 0x9 || chr == 0xA || chr == 0xD);    // special characters   
        }
        #endregion // Private methods
    } // class VRS
}
