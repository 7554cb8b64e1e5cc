/*
 * Reads and writes auto-profile configuration through native entry points exported by
 * AutoProfileUtil.dll. Each public operation brackets its native calls with APCFG_Initialize("")
 * and APCFG_Terminate(), so no native session stays open between calls. load() copies four paths
 * and four on/off flags into fields. save() writes back only the train and auto-profile flags.
 * retrain() runs fnprelim lazily through APCLS_init before APCLS_Retrain. removeAllData() depends
 * on the folder paths that load() caches, so load() must run first. Methods return int codes,
 * where 0 equals Errors.SUCCESS.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace Galtarix.Eclipse.Toolkit
{
    public class AutoProfileConfig
    {
        #region Constructor and Destructor
        public AutoProfileConfig()
        {
            // Repeats the field initializer; retrain() clears this flag only after fnprelim
            // succeeds.
            m_needs_init = true;
        }

        /**
         * Initialize Auto Profile, must be invoked before invoke any method or property
         */
        public int load()
        {
            // rtn is reassigned by every native call, so the value returned is the code from
            // APCFG_Terminate.
            int rtn = Errors.SUCCESS;
            rtn = APCFG_Initialize("");

            // One 1024-character buffer is reused for all four path queries. Each result is copied
            // out with ToString before the next call writes into the buffer.
            int len = 1024;
            StringBuilder buffer = new StringBuilder(len);

            rtn = APCFG_GetProjectFolderName(buffer, len);
            projectFolder = buffer.ToString();

            rtn = APCFG_GetLogFileName(buffer, len);
            logFile = buffer.ToString();

            rtn = APCFG_GetProjectFileName(buffer, len);
            projectFile = buffer.ToString();

            rtn = APCFG_GetTrainSetFolderName(buffer, len);
            trainRootFolder = buffer.ToString();

            // Any nonzero dword reads as true; for example, 2 gives true and 0 gives false.
            int ivalue = 0;
            rtn = APCFG_GetSettingDword(APCFG_SettingID.TRAINMODE_ENABLED, out ivalue);
            trainEnable = ((ivalue == 0) ? false : true);

            rtn = APCFG_GetSettingDword(APCFG_SettingID.AUTOPROFILE_ENABLED, out ivalue);
            autoProfileEnable = ((ivalue == 0) ? false : true);

            rtn = APCFG_GetSettingDword(APCFG_SettingID.EXTERNALLOG_ENABLED, out ivalue);
            externalLogEnable = ((ivalue == 0) ? false : true);

            rtn = APCFG_GetSettingDword(APCFG_SettingID.EXTERNALLOG_DUMP_IMAGE_ENABLED, out ivalue);
            externalLogDumpImageEnable = ((ivalue == 0) ? false : true);

            rtn = APCFG_Terminate();

            return rtn;
        }

        /// <summary>
        /// Only TrainEnable and AutoProfileEnable are persisted, as 1 or 0. The paths and both
        /// external-log flags set through properties are not written.
        /// </summary>
        public int save()
        {
            int rtn = Errors.SUCCESS;
            rtn = APCFG_Initialize("");

            int ivalue = ((trainEnable) ? 1 : 0);
            rtn = APCFG_SetSettingDword(APCFG_SettingID.TRAINMODE_ENABLED, ivalue);

            ivalue = ((autoProfileEnable) ? 1 : 0);
            rtn = APCFG_SetSettingDword(APCFG_SettingID.AUTOPROFILE_ENABLED, ivalue);

            rtn = APCFG_Terminate();

            return rtn;
        }

        /**
         * retrain all classifiers
         */
        public int retrain()
        {
            // The session is opened before APCLS_init, so fnprelim and APCLS_Retrain both run
            // inside it. The result is the APCFG_Terminate code.
            int rtn = Errors.SUCCESS;
            rtn = APCFG_Initialize("");
            rtn = APCLS_init();
            rtn = APCLS_Retrain();
            rtn = APCFG_Terminate();
            return rtn;
        }

        /**
         * Remove all classifiers and training samples
         * for all project
         */
        public int removeAllData()
        {
            // projectFolder and trainRootFolder come from load(); before load() runs,
            // projectFolder is null and the Length check throws NullReferenceException.
            string TrainSetFolder = trainRootFolder;
            int rtn = 0;

            //Since we are releasing ownership of the VRP during the course of this method,
            //Terminate and rely on future invocations to Initialize again.
            if (projectFolder.Length <= 0)   // project file not specified, that's wrong
            {
                // An empty project folder returns 1 without touching native data or disk. A folder
                // that does not exist returns 0, also with nothing removed.
                rtn = 1;
            }
            else if (Directory.Exists(projectFolder))
            {
                rtn = APCFG_Initialize("");
                // The native removal with the NONPROJECT option runs in its own session, which is
                // closed before any files are deleted.
                rtn = APCFG_RemoveData(APCFG_RemoveDataOpt.NONPROJECT);
                rtn = APCFG_Terminate();

                // remove all data files in active project
                string[] files = Directory.GetFiles(projectFolder);
                foreach (string file in files)
                {
                    File.Delete(file);
                }
                bool lockError = false;

                // remove all classifiers and training samples
                string[] dirs = Directory.GetDirectories(TrainSetFolder);
                foreach (string dir in dirs)
                {
                    try
                    {
                        Directory.Delete(dir, true);
                    }
                    catch (Exception ex)
                    {
                        lockError = true;
                        string message = string.Format(Resources.AutoProfileUnableToDeleteTrainingSet, dir, ex.Message);
                        ToolkitMessageBox.Show(message, Resources.AutoProfileCaption);
                    }
                }
                //Only consider the folders empty (and thus deletion a success) if they got removed without errors
                //due to being locked
                if (!lockError)
                {
                    // The folder is listed again, because a delete that raised no error can still
                    // leave folders behind. Any that remain produce one message naming the
                    // training root. The return value does not reflect these outcomes.
                    dirs = Directory.GetDirectories(TrainSetFolder);
                    if (dirs.GetLength(0) > 0)
                    {
                        string message = string.Format(Resources.AutoProfileUnableToDeleteTrainingSet, TrainSetFolder,"");
                        ToolkitMessageBox.Show(message, Resources.AutoProfileCaption);
                    }
                }
            }
            return rtn;
        }
        #endregion
        #region Auto Profile API

        /// <summary>
        /// Option codes passed to APCFG_RemoveData; the values have to match the native side.
        /// </summary>
        struct APCFG_RemoveDataOpt
        {
            public const int ALL = 1;
            public const int NONPROJECT = 2;
        };
        /// <summary>
        /// Setting IDs passed to APCFG_GetSettingDword and APCFG_SetSettingDword.
        /// </summary>
        struct APCFG_SettingID
        {
            public const int AUTOPROFILE_ENABLED = 1;
            public const int TRAINMODE_ENABLED = 2;
            public const int EXTERNALLOG_ENABLED = 3;
            public const int EXTERNALLOG_DUMP_IMAGE_ENABLED = 4;
        };

        /// <summary>
        /// Galtarix task to load Process VRP
        /// </summary>
        [DllImport("AutoProfileUtil.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern int fnprelim();

        /// <summary>
        /// Every import loads AutoProfileUtil.dll only from this assembly's directory, with the
        /// StdCall convention.
        /// </summary>
        [DllImport("AutoProfileUtil.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern int APCFG_Initialize(string notUsed);

        /// <summary>
        /// The native side fills the StringBuilder up to buffersize characters, and load() passes
        /// the buffer's 1024 capacity.
        /// </summary>
        [DllImport("AutoProfileUtil.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern int APCFG_GetProjectFileName(StringBuilder filename, int buffersize);

        [DllImport("AutoProfileUtil.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern int APCFG_GetLogFileName(StringBuilder filename, int buffersize);

        [DllImport("AutoProfileUtil.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern int APCFG_GetProjectFolderName(StringBuilder foldername, int buffersize);

        [DllImport("AutoProfileUtil.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern int APCFG_GetTrainSetFolderName(StringBuilder foldername, int buffersize);

        [DllImport("AutoProfileUtil.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern int APCFG_GetSettingDword(int nSettingID, out int dwValue);

        [DllImport("AutoProfileUtil.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern int APCFG_SetSettingDword(int nSettingID, int dwValue);

        [DllImport("AutoProfileUtil.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern int APCFG_Terminate();

        [DllImport("AutoProfileUtil.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern int APCFG_RemoveData(int nRemoveOpt);

        [DllImport("AutoProfileUtil.dll", CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.AssemblyDirectory)]
        public static extern int APCLS_Retrain();
        #endregion
        #region Property

        /// <summary>
        /// The setters change only the in-memory fields; nothing reaches the native configuration
        /// until save(), and that writes just two flags.
        /// </summary>
        public string LogFile
        { get { return logFile; } set { logFile = value; } }
        public bool ExternalLogEnable
        { get { return externalLogEnable; } set { externalLogEnable = value; } }
        public bool ExternalLogDumpImageEnable
        { get { return externalLogDumpImageEnable; } set { externalLogDumpImageEnable = value; } }
        public bool AutoProfileEnable 
        { get { return autoProfileEnable; } set { autoProfileEnable = value; } }
        public bool TrainEnable
        { get { return trainEnable; } set { trainEnable = value; } }
        public string ProjectFolder
        { get { return projectFolder; } set { projectFolder = value; } }
        public string ProjectFile
        { get { return projectFile; } set { projectFile = value; } }
        public string TrainRootFolder
        { get { return trainRootFolder; } set { trainRootFolder = value; } }
        #endregion
        #region definition
        /// <summary>
        /// SUCCESS is 0, the same value APCLS_init treats as success from fnprelim.
        /// </summary>
        public struct Errors
        {
            public const int SUCCESS = 0;
            public const int NOTLOADED = 1;
        };
        #endregion
        #region Member variable
        private string projectFolder;
        private string trainRootFolder;
        private string logFile;
        private bool externalLogEnable;
        private bool externalLogDumpImageEnable;
        private string projectFile;
        private bool trainEnable;
        private bool autoProfileEnable;
        /// <summary>
        /// Starts true; it is cleared once fnprelim returns 0, so a successful fnprelim runs at
        /// most once per instance.
        /// </summary>
        private bool m_needs_init = true;
        #endregion
        #region Private method
        /**
         * Invoke scanner to load VRP/Classifier database
         * It seems this will not load ssvrp.vrp. So we have explicitly call fnprelim here.
         */
        private int APCLS_init()
        {
            int rtn = 0;
            if (m_needs_init == true)
            {
                rtn = fnprelim();
                // A nonzero result leaves the flag set, so the next retrain() calls fnprelim
                // again. In retrain() that nonzero code is overwritten by later calls.
                if (rtn == 0)
                {
                    m_needs_init = false;
                }
            }

            return rtn;
        }
        #endregion
    }

}
