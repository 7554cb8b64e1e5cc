namespace Toolkit.SystemTrayIcon
{
	/// <summary>
	/// What happened to the system tray icon, carried by SystemTrayNotificationEventArgs.
	/// </summary>
	public enum SystemTrayNotificationEventType
	{
		Showing,
		Hiding,
		DoubleClicked,
		IconChanged,
		StartingAnimation,
		StopingAnimation,
		Disposing
	}
}
