using System;
using Toolkit.DeviceEnumeration;

namespace Toolkit.FaxUtilities
{
    /// <summary>Told when the fax receive settings of a device change.</summary>
    public interface IFaxReceiveSettingsChangeEventListener
    {
        void OnFaxReceiveSettingsChangeEvent(EventInfo faxReceiveSettingsEventInfo);
    }

    /// <summary>Keeps the listeners to fax receive settings changes.</summary>
    public interface IFaxReceiveSettingsChangeEventHandler
    {
        bool AddFaxReceiveSettingsChangeEventDelegate(IFaxReceiveSettingsChangeEventListener listener, EventName eventName);
        bool RemoveFaxReceiveSettingsChangeEventDelegate(IFaxReceiveSettingsChangeEventListener listener, EventName eventName);
    }
}
