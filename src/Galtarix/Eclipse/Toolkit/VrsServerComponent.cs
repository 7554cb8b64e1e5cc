using Galtarix.Eclipse.Toolkit.Pages;
using Galtarix.Eclipse.Toolkit.Workflows;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The scan workflow's processing stage: sends each sheet with images to the processing servers, lets as
    /// many wait as there are servers, and passes each on once its results are in.
    /// </summary>
    public class VrsServerComponent : InputOutputSequence
    {
        public VrsServerComponent(VRS vrs)
        {
            Name = "VrsServerComponent";
            vrs.StartServers();
            Add(new VrsSender(vrs));
            Add(new Pipe(ToolkitManager.VrsProcessorCount));
            Add(new VrsReceiver(vrs));
        }

        private class VrsSender : InputOutput
        {
            public VrsSender(VRS vrs)
            {
                Input.Delegate = delegate(object obj)
                {
                    if (obj != null && !((Sheet)obj).IsPassThrough)
                        vrs.SendSheet((Sheet)obj);
                    Output.Put(obj);
                };
            }
        }

        private class VrsReceiver : InputOutput
        {
            public VrsReceiver(VRS vrs)
            {
                Input.Delegate = delegate(object obj)
                {
                    if (obj != null && !((Sheet)obj).IsPassThrough)
                        vrs.ReceiveResponse((Sheet)obj);
                    Output.Put(obj);
                };
            }
        }
    }
}
