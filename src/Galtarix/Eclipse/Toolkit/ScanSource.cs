using System;

using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// What a scan workflow pulls sheets from: started once, then asked for one sheet at a time
    /// until it answers null.
    /// </summary>
    public interface IImageSource
    {
        void Start();

        Sheet GetSheet();
    }

    /// <summary>
    /// A source of scanned sheets that is reserved for use, started, stopped and asked for sheets;
    /// it tells its listeners of each request, each sheet and each change of its reservation.
    /// </summary>
    public abstract class ScanSource : IImageSource
    {
        public abstract string Name { get; }

        public abstract ScanStatus Reserve();

        public abstract bool Unreserve();

        public abstract bool IsReserved();

        public abstract void Start();

        public abstract void Stop();

        public abstract Sheet GetSheet();

        public event EventHandler SheetRequested;

        public event EventHandler<SheetAvailableEventArgs> SheetAvailable;

        public event EventHandler<StatusChangedEventArgs> StatusChanged;

        protected void RaiseSheetRequestedEvent()
        {
            EventHandler handler = SheetRequested;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        protected void RaiseSheetAvailableEvent(Sheet sheet)
        {
            ToolkitManager.RaiseEvent(SheetAvailable, this, new SheetAvailableEventArgs(sheet));
        }

        protected void RaiseStatusChangedEvent(StatusChangedEventArgs.StatusChanged status)
        {
            ToolkitManager.RaiseEvent(StatusChanged, this, new StatusChangedEventArgs(status));
        }
    }

    public class StatusChangedEventArgs : EventArgs
    {
        public enum StatusChanged
        {
            Reserved,
            Unreserved,
        }

        public StatusChangedEventArgs(StatusChanged status)
        {
            Status = status;
        }

        public StatusChanged Status { get; private set; }
    }
}
