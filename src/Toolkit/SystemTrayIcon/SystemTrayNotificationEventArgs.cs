using System;

namespace Toolkit.SystemTrayIcon
{
	/// <summary>
	/// Args for SystemTrayIconManager Notification local events
	/// </summary>
	public class SystemTrayNotificationEventArgs : EventArgs
	{
		/// <summary>
		/// The state is set once in the constructor and exposed read-only.
		/// </summary>
		private SystemTrayNotificationEventType state;
		public SystemTrayNotificationEventArgs(SystemTrayNotificationEventType state)
		{
			this.state = state;
		}
		public SystemTrayNotificationEventType State { get { return state; } }
	}
}
