using Toolkit.DeviceEnumeration;

namespace Toolkit.FrameworkUI
{
    /// <summary>
    /// Supplies ordering of the current device, started by the frame's supplies button;
    /// constructing it is the whole action: the supplies ordering page is filled and shown.
    /// </summary>
    public class SuppliesOrderingControl
    {
        private ClientDevice _currentDevice;

        public SuppliesOrderingControl(ClientDevice currentDevice)
        {
            _currentDevice = currentDevice;
            SuppliesOrderingWebForm webForm = new SuppliesOrderingWebForm(_currentDevice);
            webForm.Show();
        }
    }
}
