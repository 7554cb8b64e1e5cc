// Stand-in for the licence manager's machine identification (GaltarixLicenseManager.GetMachineId),
// which is not available here: an id derived from this machine's name, processor count and
// operating system, the same on every call on one machine.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Galtarix
{
    public static class GaltarixLicenseManager
    {
        public static string GetMachineId()
        {
            string machine = Environment.MachineName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion.Platform;
            using (SHA1 sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(machine));
                return BitConverter.ToString(hash, 0, 8).Replace("-", string.Empty);
            }
        }
    }
}
