/*
 * As a MarshalByRefObject, lets remoting clients in other processes reach VrsQueue.Instance; both
 * calls forward unchanged with the given process id.
 */
using System;
using System.Runtime.Remoting;

namespace Galtarix.Eclipse.Toolkit
{
    internal class VrsQueueRemote : MarshalByRefObject, IVrsQueueRemote
    {
        public VrsRequest ReceiveRequest(int processId)
        {
            return VrsQueue.Instance.ReceiveRequest(processId);
        }

        public void SendResponse(VrsResponse response, int processId)
        {
            VrsQueue.Instance.SendResponse(response, processId);
        }
    }
}
