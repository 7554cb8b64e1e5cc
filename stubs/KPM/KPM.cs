// Stand-in for the scanner driver's process-module wrapper (KPM), which cannot be had here.
// Compiled into the scanning library; it holds only the members the library calls. There is no
// driver, so there is no driver settings bag: its handle is 0.
using System.Collections.Generic;
using System.Text;

namespace Galtarix.Eclipse.Toolkit
{
    public partial class KPM
    {
        /// <summary>
        /// Handle of the driver's global settings bag; 0, none, without a driver.
        /// </summary>
        public static int GlobalBag
        {
            get { return 0; }
        }

        /// <summary>
        /// Handle of the driver's source module; 0, none, without a driver.
        /// </summary>
        public static int SourceKPM { get; set; }

        public enum EKPMSimpleSettings
        {
            Scan_VrsLicense = 2090,
        }

        private static readonly Dictionary<int, int> s_SimpleSettings = new Dictionary<int, int>();

        /// <summary>
        /// Reads a simple (integer) setting of the driver into value; a setting never written
        /// reads 0. The stand-in driver holds no image-processing licence: Scan_VrsLicense is
        /// always 0, none.
        /// </summary>
        public static void GetSimpleSetting(int kpm, int setting, ref int value, string name)
        {
            if (setting == (int)EKPMSimpleSettings.Scan_VrsLicense || !s_SimpleSettings.TryGetValue(setting, out value))
                value = 0;
        }

        private static readonly Dictionary<int, string> s_StatusTexts = new Dictionary<int, string>
        {
            { -1, "The imaging operation failed" },
            { -2, "The image type or operation is not supported" },
            { -3, "The output buffer is too small" },
            { -4, "The image file cannot be read" },
            { -5, "The image file cannot be written" },
            { -6, "The image handle is not valid" },
            { -7, "The image page does not exist" },
            { -37, "The scanner is out of paper" },
            { -38, "Paper jam" },
            { -49, "The image is too large" },
            { -122, "The scanner cover is open" },
            { -134, "The image file name is too long" },
            { -135, "The image file does not exist" },
            { -136, "The image file is empty" },
            { -306, "Multifeed detected" },
        };

        /// <summary>
        /// Writes the text of a driver status code into text, at most capacity characters.
        /// result is 0 when the code is known and -1 when it is not (text is then left as is).
        /// </summary>
        public static int KCLGetKERRLocalizedStatusText(int status, StringBuilder text, int capacity, ref int result)
        {
            string statusText;
            if (!s_StatusTexts.TryGetValue(status, out statusText))
            {
                result = -1;
                return result;
            }
            text.Length = 0;
            text.Append(statusText.Length > capacity ? statusText.Substring(0, capacity) : statusText);
            result = 0;
            return result;
        }
    }
}
