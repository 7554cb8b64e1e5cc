// Stand-in for the activation web service proxy (ActivationServer.ActServer), whose server cannot
// be reached from here. Every call fails as an unreachable server does, so activation and
// deactivation answer NoConnection.
using System;
using System.Net;

namespace ActivationServer
{
    public enum LicError
    {
        NoError,
        NoConnection,
    }

    /// <summary>
    /// The proxy's texts for the LicError values; the library names it but reads none of them.
    /// </summary>
    public static class LicErrStr
    {
    }

    public class ActServer
    {
        /// <summary>
        /// Time allowed for a call, in milliseconds.
        /// </summary>
        public int Timeout { get; set; }

        public void Ping()
        {
            throw Unreachable();
        }

        public LicError ActivateExpress(string userName, string email, string companyName, string partNumber, string serialNumber,
            string productCode, string machineId, string productVersion, string vrsVersion, string scanner, string productName,
            out string activationCode, out string errorMessage)
        {
            throw Unreachable();
        }

        public LicError Activate_4_10_1(string userName, string email, string companyName, string partNumber, string serialNumber,
            string productCode, string machineId, string productVersion, string scanner, string productName,
            out DateTime expirationDate, out string activationCode, out string errorMessage)
        {
            throw Unreachable();
        }

        public LicError Deactivate_4_10(string serialNumber, string deactivationCode, string productName, out string errorMessage)
        {
            throw Unreachable();
        }

        private static WebException Unreachable()
        {
            return new WebException("The activation server cannot be reached.", WebExceptionStatus.ConnectFailure);
        }
    }
}
