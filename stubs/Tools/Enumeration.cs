// Stand-in for the maker's shared library: Tools.Enumeration, the watcher of the installed
// printer list. It calls the check it is given every PollingSeconds seconds (on a timer
// thread) and raises EnumOccurred whenever the check reports that the list changed.
using System;
using System.Threading;

namespace Tools.Enumeration
{
    public delegate bool EnumCheck();

    public delegate void EnumOccurredHandler(object sender, DevEnumEventArgs e);

    public class DevEnumEventArgs : EventArgs
    {
    }

    public class DeviceEnumeration : IDisposable
    {
        private EnumCheck _check;
        private Timer _timer;
        private int _pollingSeconds;

        public event EnumOccurredHandler EnumOccurred;

        public DeviceEnumeration(EnumCheck check, int pollingSeconds)
        {
            _check = check;
            _timer = new Timer(Poll, null, Timeout.Infinite, Timeout.Infinite);
            PollingSeconds = pollingSeconds;
        }

        /// <summary>Seconds between two checks; 0 or less stops polling.</summary>
        public int PollingSeconds
        {
            get { return _pollingSeconds; }
            set
            {
                _pollingSeconds = value;
                int ms = value > 0 ? value * 1000 : Timeout.Infinite;
                _timer.Change(ms, ms);
            }
        }

        private void Poll(object state)
        {
            if (_check() && EnumOccurred != null)
            {
                EnumOccurred(this, new DevEnumEventArgs());
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
