/*
 * Helpers for finding a free local TCP port.
 */
#region Using Directives

using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

#endregion

namespace Pritebex.Toolkit
{
    public static class NetHelper
    {
        /// <summary>
        /// Reports a port as taken when any active listener, or any active connection, uses it as
        /// its local port. The result is a snapshot and can change right after the call.
        /// </summary>
        public static bool GetIsTcpPortAvailable(int port)
        {
            IPGlobalProperties ipGlobalProperties = IPGlobalProperties.GetIPGlobalProperties();

            IPEndPoint[] ipEndPoints = ipGlobalProperties.GetActiveTcpListeners();
            
            foreach (IPEndPoint endpoint in ipEndPoints)
            {
                if (endpoint.Port == port)
                {
                    return false;
                }
            }

            TcpConnectionInformation[] tcpConnections = ipGlobalProperties.GetActiveTcpConnections();

            foreach (TcpConnectionInformation tcpConnectionInfo in tcpConnections)
            {
                if (tcpConnectionInfo.LocalEndPoint.Port == port)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Binding to port 0 makes the operating system pick a free port on 127.0.0.1. The listener
        /// is stopped before returning, so the port is only known to be free at that moment.
        /// </summary>
        public static int GetRandomAvailableTcpPort()
        {
            TcpListener listenner = new TcpListener(IPAddress.Parse("127.0.0.1"), 0);

            listenner.Start();
            IPEndPoint iPEndPoint = (IPEndPoint)listenner.LocalEndpoint;
            int num = iPEndPoint.Port;
            listenner.Stop();

            return num;
        }
    }
}
