using Toolkit.DeviceEnumeration;
using Toolkit.FrameworkTools;

namespace Toolkit.TeldeDex
{
    /// <summary>
    /// The print modes form that Ctrl+Alt+Shift and a device click open. Its issue finishes it.
    /// </summary>
    public class PrintModesHiddenForm : RTLForm
    {
        private ClientDevice _device;

        public PrintModesHiddenForm(ClientDevice device)
        {
            _device = device;
            Text = device.FriendlyName;
        }
    }
}
