// Stand-in for the scanning host's admin services (Galtarix.KAS.KAdminServices), which are not
// available here. No admin licence is installed: the licence level is None, never Production, and
// the product identity is empty, so the special-licence path stays closed.
using System;

namespace Galtarix.KAS
{
    public static class KAdminServices
    {
        public enum KASLicenseLevel
        {
            None,
            Production,
        }

        public static KASLicenseLevel GetLicenseLevel()
        {
            return KASLicenseLevel.None;
        }

        public static void GetProductIdent(out string partNumber, out string serialNumber, out string customerCode)
        {
            partNumber = string.Empty;
            serialNumber = string.Empty;
            customerCode = string.Empty;
        }

        /// <summary>
        /// The identity of the attached scanner; none is attached here.
        /// </summary>
        public static string GetScannerID()
        {
            return string.Empty;
        }

        /// <summary>
        /// The user registered on this machine: the account name; no company, e-mail or IPC.
        /// </summary>
        public static void GetUserIdent(out string userName, out string companyName, out string email, out bool ipc)
        {
            userName = Environment.UserName;
            companyName = string.Empty;
            email = string.Empty;
            ipc = false;
        }
    }
}
