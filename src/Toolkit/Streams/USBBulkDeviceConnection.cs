using System;
using System.Reflection;
using Toolkit.AppTools;
using Tools.Utilities;

namespace Toolkit.Streams
{
    /// <summary>
    /// Device connection over a USB bulk stream.
    /// </summary>
    public class USBBulkDeviceConnection : DeviceConnection
    {

        private StreamInterface m_streamInterface;

        /// <summary>
        /// Holds only "OPENED" or "CLOSED", compared as exact strings.
        /// </summary>
        private string m_portState;

        /// <summary>
        /// Constructor
        /// </summary>
        public USBBulkDeviceConnection(string address, string assembly, string streamInterface) : base (address)
        {

            m_streamInterface = null;
            m_portState = "CLOSED";
            m_requestPrefix = "SID+";

            m_bufferSize = 4096;            // our buffer can handle up to 4096 bytes 
                                            // incomming and outgoing.

            Assembly asm = Assembly.Load(assembly);

            if (asm != null)
            {
                // GetType returns null when the name is not in the assembly, leaving
                // m_streamInterface null. The cast throws if the type does not implement
                // StreamInterface.
                Type elementType = asm.GetType(streamInterface);

                if (elementType != null)
                    m_streamInterface = (StreamInterface) System.Activator.CreateInstance(elementType);
                    
            }

        }
    
        /// <summary>
        /// CloseConnection is used to close the USB stream.
        ///  
        /// </summary>

        public override void CloseConnection()
        {
            
            // Locks on the instance so that a close and an open cannot interleave on the same port
            // state.
            lock(this)
            {
                
                DebugOutput.WriteLine("USBBulkDeviceConnection.CloseConnection(): Closing connection - {0}", (byte) 5, m_address);

                // Closing a port that is already closed does nothing.
                if (m_portState.Equals("OPENED"))
                {
                    
                    try
                    {
                        m_stream.Close();
                    }

                    catch (ConnectionException  cliSocketException1)
                    {
                        // Connection closure failed!

                        DebugOutput.WriteLine("USBBulkDeviceConnection.CloseConnections(): (" + m_address + ") Closing connection failed! - {0}", (byte) 1, cliSocketException1.Message);
                    
                    }

                    finally
                    {
                        // Set in finally so the port counts as closed even when closing the stream
                        // throws.
                        m_portState = "CLOSED";
                    }
                
                }

            }

        }

        /// <summary>
        /// IsConnectionClosed returns the state of the port. Where true means it closed.
        /// </summary>
        /// <returns> Returns true when the port is closed</returns>
        public override bool IsConnectionClosed()
        {

            if (m_portState.Equals("CLOSED"))
                return true;
            else
                return false;
        
        }

        /// <summary>
        /// Open connection
        /// </summary>
        public override void OpenConnection(bool secure)
        {
            lock(this)
            {
                // A second open on an opened port returns early and keeps the existing stream.
                if (m_portState.Equals("OPENED") )
                {
                    DebugOutput.WriteLine("USBBulkDeviceConnection.OpenConnection(): PORT ALREADY IN USE - {0}", (byte)5, m_address);
                    return;
                }

                DebugOutput.WriteLine("USBBulkDeviceConnection.OpenConnection(): Opening connection - {0}", (byte)5, m_address);

                m_stream = new USBStream(m_address, m_streamInterface);
                m_portState = "OPENED";
            }
        }
        
        /// <summary>
        /// Takes no lock and leaves m_portState unchanged. The caller must already have opened a
        /// stream, because the current one is closed first.
        /// </summary>
        public override void ReOpenConnection(bool secure)
        {
            m_stream.Close();

            m_stream = new USBStream(m_address, m_streamInterface);
        }

        /// <Summary>
        /// InternalPageSupported queries if the internal page services
        /// are supported in a particular USB or HP JetDirect connection
        /// </Summary>
        public override bool InternalPageSupported(AppUtilities.INTERNAL_PAGE_TYPES pageType)
        {
            // Depends on m_streamInterface having been created in the constructor.
            return m_streamInterface.SupportPage(pageType);
        }

        /// <Summary>
        /// InternalPageRequest gets an internal page from a particular printer
        /// given a USB connection or HP JetDirect connection
        /// </summary>
        public override bool InternalPageRequest(string szPrinter, AppUtilities.INTERNAL_PAGE_TYPES pageType)
        {
            return m_streamInterface.InternalPage(szPrinter, pageType);
        }

    }
}
