using System;
using System.Collections.Generic;
using System.Threading;

using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// What a processing server calls on the queue of its host process, over remoting.
    /// </summary>
    public interface IVrsQueueRemote
    {
        VrsRequest ReceiveRequest(int processId);

        void SendResponse(VrsResponse response, int processId);
    }

    /// <summary>
    /// The sheets waiting for the processing servers of this process: the sender queues a request,
    /// a server takes it and sends its response back, and the sender waits for the response of
    /// its sheet. A server that exits while a sender waits is restarted, and the sheet it held is
    /// answered as failed. The last queue made is the one the servers reach (Instance).
    /// </summary>
    public class VrsQueue
    {
        public delegate void ServerRestartDelegate();
        public delegate bool IsActiveServerDelegate(int processId);
        public delegate bool ServerExitedDelegate();

        private static VrsQueue s_Instance;
        private readonly object m_Lock = new object();
        private readonly Queue<VrsRequest> m_Requests = new Queue<VrsRequest>();
        private readonly Dictionary<ulong, VrsRequest> m_Pending = new Dictionary<ulong, VrsRequest>();
        private readonly Dictionary<ulong, VrsResponse> m_Responses = new Dictionary<ulong, VrsResponse>();
        private readonly Dictionary<ulong, int> m_TakenBy = new Dictionary<ulong, int>();
        private const int c_ServerWait = 1000;

        /// <summary>
        /// Status of a sheet whose server exited before answering: the driver's "imaging
        /// operation failed".
        /// </summary>
        public const int ServerExitedStatus = -1;

        public ServerRestartDelegate ServerRestart;
        public IsActiveServerDelegate IsActiveServer;
        public ServerExitedDelegate ServerExited;

        public VrsQueue()
        {
            s_Instance = this;
        }

        public static VrsQueue Instance
        {
            get { return s_Instance; }
        }

        public void SendRequest(VrsRequest request, int timeout)
        {
            lock (m_Lock)
            {
                m_Pending[request.SheetSerialNumber] = request;
                m_Requests.Enqueue(request);
                Monitor.PulseAll(m_Lock);
            }
        }

        /// <summary>
        /// The next request for a server, waiting for one; null when the caller is no server of
        /// this process.
        /// </summary>
        public VrsRequest ReceiveRequest(int processId)
        {
            lock (m_Lock)
            {
                while (m_Requests.Count == 0)
                {
                    if (IsActiveServer != null && !IsActiveServer(processId))
                        return null;
                    Monitor.Wait(m_Lock, c_ServerWait);
                }
                VrsRequest request = m_Requests.Dequeue();
                m_TakenBy[request.SheetSerialNumber] = processId;
                return request;
            }
        }

        /// <summary>
        /// A server's response, given back the request (and so the sheet) it answers.
        /// </summary>
        public void SendResponse(VrsResponse response, int processId)
        {
            lock (m_Lock)
            {
                VrsRequest request;
                if (!m_Pending.TryGetValue(response.SheetSerialNumber, out request))
                    return;
                m_Pending.Remove(response.SheetSerialNumber);
                m_TakenBy.Remove(response.SheetSerialNumber);
                response.VrsRequest = request;
                m_Responses[response.SheetSerialNumber] = response;
                Monitor.PulseAll(m_Lock);
            }
        }

        /// <summary>
        /// Waits for the response of the sheet, at most timeout seconds (none for 0 or less).
        /// </summary>
        public VrsResponse ReceiveResponse(Sheet sheet, int timeout)
        {
            DateTime end = (timeout > 0) ? DateTime.Now.AddSeconds(timeout) : DateTime.MaxValue;
            while (true)
            {
                lock (m_Lock)
                {
                    VrsResponse response;
                    if (m_Responses.TryGetValue(sheet.SerialNumber, out response))
                    {
                        m_Responses.Remove(sheet.SerialNumber);
                        return response;
                    }
                    if (DateTime.Now >= end)
                        throw new ToolkitException(this, Resources.SheetResponseMismatchException);
                    Monitor.Wait(m_Lock, c_ServerWait);
                }
                // Restarting takes the lock that VRS holds while it queues a sheet, so it is done
                // outside this queue's lock.
                if (ServerExited != null && ServerExited())
                {
                    if (ServerRestart != null)
                        ServerRestart();
                    lock (m_Lock)
                    {
                        foreach (KeyValuePair<ulong, int> taken in new List<KeyValuePair<ulong, int>>(m_TakenBy))
                        {
                            if (IsActiveServer != null && !IsActiveServer(taken.Value))
                            {
                                m_TakenBy.Remove(taken.Key);
                                SendResponse(new VrsResponse(string.Empty, ServerExitedStatus) { SheetSerialNumber = taken.Key }, taken.Value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Answers every request no server has taken yet as cancelled.
        /// </summary>
        public void CancelAllPendingRequests()
        {
            lock (m_Lock)
            {
                while (m_Requests.Count > 0)
                {
                    VrsRequest request = m_Requests.Dequeue();
                    m_Pending.Remove(request.SheetSerialNumber);
                    request.Sheet.ProcessingCancelled = true;
                    m_Responses[request.SheetSerialNumber] = new VrsResponse(string.Empty, 0) { VrsRequest = request, SheetSerialNumber = request.SheetSerialNumber };
                }
                Monitor.PulseAll(m_Lock);
            }
        }
    }
}
