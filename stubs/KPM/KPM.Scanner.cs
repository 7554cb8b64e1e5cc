// Stand-in for the scanner driver's process-module wrapper (KPM): the source-module members the
// scanner source calls, driving one stand-in scanner. The scanner's feeder holds the image files
// (.tif, .tiff, .bmp) of the folder named by the GALTARIX_SCANNER_FEEDER environment variable,
// in name order, one sheet each; a batch start loads it again. With duplex on (setting 1), the
// request after a front gives the sheet's back: the file of the same name with ".back" before
// its extension, or no image when there is none. While the rescan flag (setting 2061) is on, a
// request gives the last sheet fed again, its front or back as setting 2075 (front side) says. A file whose name
// holds ".jam." jams on its first feed (status -38) and feeds on the next request. While a file
// named "in-use" lies in the folder, the scanner is reserved by another program (status -41).
// Settings are kept per settings bag and read back as written; nothing else is processed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using Galtarix.Eclipse.Toolkit.Storage;

namespace Galtarix.Eclipse.Toolkit
{
    public partial class KPM
    {
        public const string FeederVariable = "GALTARIX_SCANNER_FEEDER";

        private const int c_StatusNoPaper = -37;
        private const int c_StatusPaperJam = -38;
        private const int c_StatusInUse = -41;
        private const int c_StatusNoScanner = -58;

        private static int s_LastModule;
        private static bool s_Reserved;
        private static List<string> s_Feeder = new List<string>();
        private static int s_NextSheet;
        private static int s_JammedSheet = -1;
        private static int s_ImageHandle;
        private static string s_BackPending;
        private static string s_LastSheet;
        private static readonly Dictionary<string, object> s_BagSettings = new Dictionary<string, object>();

        /// <summary>
        /// Handle of the settings bag of the driver's user interface.
        /// </summary>
        public static IntPtr UIBag
        {
            get { return (IntPtr)1; }
        }

        /// <summary>
        /// True when the source module reads images from disk rather than from a scanner.
        /// </summary>
        public static bool IsDiskSource { get; set; }

        /// <summary>
        /// Ends the source module in use, if any, and makes a new one: SourceKPM.
        /// </summary>
        public static void CleanupSourceKPM()
        {
            int module = SourceKPM;
            if (module != 0)
                DestroyKPM(ref module, null);
            SourceKPM = ++s_LastModule;
        }

        public static void DestroyKPM(ref int kpm, string errorText)
        {
            if (kpm == SourceKPM)
                SourceKPM = 0;
            kpm = 0;
            s_Reserved = false;
            DropImage();
        }

        public static void SetSimpleSetting(int kpm, int setting, int value, string name)
        {
            s_SimpleSettings[setting] = value;
        }

        public static void SetSettingStringToKPM(int kpm, int setting, string value, string errorText)
        {
            s_BagSettings["kpm." + setting] = value;
        }

        public static int CallMethod(int kpm, int method)
        {
            return CallMethod(kpm, method, null);
        }

        /// <summary>
        /// Runs a driver method: 56 reserves the scanner, 52 lets it go, 11 starts a batch (the
        /// feeder is loaded), 2 aborts the page in progress, 6 stops and 12 ends the batch.
        /// </summary>
        public static int CallMethod(int kpm, int method, string errorText)
        {
            switch (method)
            {
                case 56:
                    string folder = Environment.GetEnvironmentVariable(FeederVariable);
                    if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                        return c_StatusNoScanner;
                    if (File.Exists(Path.Combine(folder, "in-use")))
                        return c_StatusInUse;
                    s_Reserved = true;
                    return 0;
                case 52:
                    s_Reserved = false;
                    return 0;
                case 11:
                    LoadFeeder();
                    return 0;
                case 2:
                    DropImage();
                    s_BackPending = null;
                    return 0;
                case 6:
                case 12:
                    s_Feeder.Clear();
                    DropImage();
                    return 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Process calls: 4128/1 feeds the next sheet, 4128/59 cancels the feed.
        /// </summary>
        public static int KPM_CallProcessProc(int kpm, int proc, int function, int param1, int param2, int param3)
        {
            if (!s_Reserved)
                return c_StatusNoScanner;
            if (proc == 4128 && function == 59)
            {
                s_Feeder.Clear();
                return 0;
            }
            if (proc != 4128 || function != 1)
                return 0;

            DropImage();
            int flag;
            if (s_SimpleSettings.TryGetValue(2061, out flag) && flag == 1 && s_LastSheet != null)
            {
                string side = (s_SimpleSettings.TryGetValue(2075, out flag) && flag == 0) ? BackOf(s_LastSheet) : s_LastSheet;
                if (File.Exists(side))
                    ImageStorage.OpenImage(side, ref s_ImageHandle);
                return ScannerStatus(0);
            }
            if (s_BackPending != null)
            {
                if (File.Exists(s_BackPending))
                    ImageStorage.OpenImage(s_BackPending, ref s_ImageHandle);
                s_BackPending = null;
                return ScannerStatus(0);
            }
            if (s_NextSheet >= s_Feeder.Count)
            {
                return ScannerStatus(0);
            }
            string sheet = s_Feeder[s_NextSheet];
            if (s_JammedSheet != s_NextSheet && Path.GetFileName(sheet).IndexOf(".jam.", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                s_JammedSheet = s_NextSheet;
                return ScannerStatus(c_StatusPaperJam);
            }
            ImageStorage.OpenImage(sheet, ref s_ImageHandle);
            s_NextSheet++;
            s_LastSheet = sheet;
            if (s_SimpleSettings.TryGetValue(1, out flag) && flag == 1)
                s_BackPending = BackOf(sheet);
            return ScannerStatus(0);
        }

        /// <summary>
        /// Process call 4107/32779 hands over the image of the sheet just fed (0 when none); its
        /// new owner closes it.
        /// </summary>
        public static int KPM_CallProcessProc(int kpm, int proc, int function, int param1, ref int value, int size)
        {
            if (!s_Reserved)
                return c_StatusNoScanner;
            value = 0;
            if (proc == 4107 && function == 32779)
            {
                value = s_ImageHandle;
                s_ImageHandle = 0;
            }
            return 0;
        }

        public static int GetSettingStringFromKPM(int kpm, int setting, StringBuilder value, string errorText)
        {
            object stored;
            value.Length = 0;
            if (s_BagSettings.TryGetValue("kpm." + setting, out stored))
                value.Append(stored);
            return 0;
        }

        public static bool KAS_IsError(int status)
        {
            return status != 0;
        }

        public static void KASSetSetting(IntPtr bag, string name, string attribute, int value)
        {
            s_BagSettings[BagKey(bag, name, attribute)] = value;
        }

        public static void KASGetSetting(IntPtr bag, string name, string attribute, ref int value)
        {
            KAS_GetSettingDword(bag, name, attribute, ref value);
        }

        public static int KAS_SetSettingDword(IntPtr bag, string name, string attribute, int value)
        {
            s_BagSettings[BagKey(bag, name, attribute)] = value;
            return 0;
        }

        public static int KAS_SetSettingString(IntPtr bag, string name, string attribute, StringBuilder value)
        {
            s_BagSettings[BagKey(bag, name, attribute)] = value.ToString();
            return 0;
        }

        /// <summary>
        /// A setting never written reads 0 with status 0; one of another kind is an error (-1).
        /// </summary>
        public static int KAS_GetSettingDword(IntPtr bag, string name, string attribute, ref int value)
        {
            object stored;
            value = 0;
            if (!s_BagSettings.TryGetValue(BagKey(bag, name, attribute), out stored))
                return 0;
            if (!(stored is int))
                return -1;
            value = (int)stored;
            return 0;
        }

        public static int KAS_GetSettingSize(IntPtr bag, string name, string attribute, ref int size)
        {
            object stored;
            size = s_BagSettings.TryGetValue(BagKey(bag, name, attribute), out stored) && stored is string
                ? ((string)stored).Length + 1 : 0;
            return size > 0 ? 0 : -1;
        }

        public static int KAS_GetSettingString(IntPtr bag, string name, string attribute, StringBuilder value, int size)
        {
            object stored;
            value.Length = 0;
            if (!s_BagSettings.TryGetValue(BagKey(bag, name, attribute), out stored) || !(stored is string))
                return -1;
            string text = (string)stored;
            value.Append(text.Length >= size ? text.Substring(0, Math.Max(0, size - 1)) : text);
            return 0;
        }

        public static int KAS_GetSettingBuffer(IntPtr bag, string name, string attribute, byte[] buffer, ref int size)
        {
            object stored;
            if (!s_BagSettings.TryGetValue(BagKey(bag, name, attribute), out stored) || !(stored is string))
                return -1;
            byte[] bytes = Encoding.ASCII.GetBytes((string)stored);
            size = Math.Min(size, bytes.Length);
            Array.Copy(bytes, buffer, size);
            return 0;
        }

        /// <summary>
        /// The page bag being filled is the front one: the stand-in scanner feeds fronts only.
        /// </summary>
        public static int KAS_UtilIsCurrentFront(IntPtr globalBag, ref bool isFront)
        {
            isFront = true;
            return 0;
        }

        public static int KAS_UtilGetCurrentBag(IntPtr globalBag, bool front, ref IntPtr bag)
        {
            bag = (IntPtr)(front ? 2 : 3);
            return 0;
        }

        /// <summary>
        /// The scanner's status (simple setting 37) becomes that of the last feed.
        /// </summary>
        private static int ScannerStatus(int status)
        {
            s_SimpleSettings[37] = status;
            return status;
        }

        private static string BackOf(string sheet)
        {
            return Path.Combine(Path.GetDirectoryName(sheet), Path.GetFileNameWithoutExtension(sheet) + ".back" + Path.GetExtension(sheet));
        }

        private static string BagKey(IntPtr bag, string name, string attribute)
        {
            return bag + "|" + name + "|" + attribute;
        }

        private static void LoadFeeder()
        {
            string folder = Environment.GetEnvironmentVariable(FeederVariable);
            string[] kinds = { ".tif", ".tiff", ".bmp" };
            s_Feeder = Directory.GetFiles(folder)
                .Where(file => kinds.Contains(Path.GetExtension(file).ToLowerInvariant()) && !file.Contains(".back."))
                .OrderBy(file => file, StringComparer.Ordinal)
                .ToList();
            s_NextSheet = 0;
            s_JammedSheet = -1;
            s_BackPending = null;
            ScannerStatus(0);
            DropImage();
        }

        private static void DropImage()
        {
            if (s_ImageHandle != 0)
                ImageStorage.CloseImage(s_ImageHandle);
            s_ImageHandle = 0;
        }
    }
}
