using System.Linq;

namespace Toolkit.TeldeDex
{
    /// <summary>
    /// this class contains the state information regading the client device.
    /// we use this to pass the state object to the delegates
    /// this is passed from each worker into its delegate.
    /// </summary>
    public class DeviceState
    {
        /// <summary>
        /// Holds the device and the grid row it belongs to, so a worker's delegate can update the
        /// right row without looking the device up again.
        /// </summary>
        Toolkit.DeviceEnumeration.ClientDevice _clientDevice = null;
        int _rowIndex = -1;

        public DeviceState(Toolkit.DeviceEnumeration.ClientDevice device, int row)
        {
            _clientDevice = device;
            _rowIndex = row;
        }
        public Toolkit.DeviceEnumeration.ClientDevice GetDevice()
        {
            return _clientDevice;
        }
        public int GetRow()
        {
            return _rowIndex;
        }
    }
}
