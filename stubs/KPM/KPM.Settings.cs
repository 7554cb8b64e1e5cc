// Stand-in for the scanner driver's process-module wrapper (KPM): the members that the scanner
// settings call. There is no driver: its settings string is kept here, and its dialogs show nothing.
using System.IO;

namespace Galtarix.Eclipse.Toolkit
{
    public partial class KPM
    {
        private const int c_MethodSerializeScanner = 57;
        private const int c_MethodDeserializeScanner = 58;

        private static string s_DriverSettings = string.Empty;

        /// <summary>
        /// Runs a driver method that takes a file name: 57 writes the driver's settings to the
        /// file, 58 reads them from it. Other methods do nothing.
        /// </summary>
        public static void CallMethodWithStringParam(int kpm, int method, string parameter, string name)
        {
            if (method == c_MethodSerializeScanner)
                File.WriteAllText(parameter, s_DriverSettings);
            else if (method == c_MethodDeserializeScanner)
                s_DriverSettings = File.ReadAllText(parameter);
        }

        /// <summary>
        /// The driver's own settings dialog; without a driver there is none to show.
        /// </summary>
        public static void DisplayScannerDialog(int kpm, int ownerHandle)
        {
        }

        /// <summary>
        /// The driver's image-processing settings dialog; without a driver there is none to show.
        /// </summary>
        public static void DisplayVrsSettings(int kpm, int ownerHandle)
        {
        }

        /// <summary>
        /// The driver's number of an output color mode, the same as the processing engine's.
        /// </summary>
        public static int ColorMode2Int(ColorMode colorMode)
        {
            return VrsCmdSettings.ColorModeToInt(colorMode);
        }
    }

    /// <summary>
    /// Driver setting ids the imprinter settings read and write.
    /// </summary>
    public static class KPM_SET
    {
        public const int KPM_SET_lCOUNTERSTARTNUMBER = 2412;
        public const int KPM_SET_lCOUNTERINCVALUE = 2414;
    }
}
