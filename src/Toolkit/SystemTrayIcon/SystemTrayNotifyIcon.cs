/*
 * Wraps a WinForms NotifyIcon so a tray icon can be shown, hidden and animated by cycling through
 * a set of frame icons on a Timer. LoadIcons must run first: it stores the frames and remembers
 * the current icon as the resting one. Animate then sets the repeat count and starts the timer,
 * and TimerProc shows one frame per tick. Stopping only sets a flag, which TimerProc acts on at
 * its next tick by stopping the timer and restoring the resting icon. State changes, frame changes
 * and double-clicks are reported through the OnStatusChanged event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Toolkit.SystemTrayIcon
{
	public class SystemTrayNotifyIcon
	{
		#region instance variables
		private NotifyIcon notifyIcon = new NotifyIcon();
			
		private Icon[] iconArray;
		private Icon mainIcon;

		private int timerInterval = 200;
		private int iconCounter = 0;
		/// <summary>
		/// Requested number of full passes through the frames, or -1 to loop until stopped.
		/// </summary>
		private int totalAnimations = 0;
		private int animationCounter = 0;

		private bool iconsLoaded = false;
		private bool keepAnimationAlive = false;

		// Animation Timer 
		private Timer iconTimer;
		#endregion

		public SystemTrayNotifyIcon(bool visible, 
		                            string toolTip, 
		                            System.Drawing.Icon icon, 
		                            ContextMenu contextMenu)
		{
			// Subscribing the empty handler first means OnStatusChanged is not null when the class
			// raises it, so the unguarded invocations below do not throw.
			OnStatusChanged += new StatusChanged(SystemTrayNotificationHandler);
			notifyIcon.Visible = visible;
			notifyIcon.Icon = icon;
			notifyIcon.Text = toolTip; 
			notifyIcon.ContextMenu = contextMenu;
			notifyIcon.DoubleClick+=new EventHandler(DoubleClick);
			iconTimer = new Timer();
			iconTimer.Interval = timerInterval;
			iconTimer.Tick += new EventHandler(TimerProc);
		}


		#region Methods

		/// <summary>
		/// Releases the notify icon and detaches the animation timer.
		/// </summary>
		public void Dispose()
		{
			// Subscribers hear Disposing while the icon still exists, before the tick handler is
			// detached and the NotifyIcon released.
			OnStatusChanged(this, new SystemTrayNotificationEventArgs(SystemTrayNotificationEventType.Disposing ));

			iconTimer.Tick -= new EventHandler(TimerProc);
			notifyIcon.Dispose();
		}
			
		~SystemTrayNotifyIcon()
		{
		}

		/// <summary>
		/// Only -1 (loop forever) or a positive count starts the animation; 0 and other negatives
		/// do nothing, and the timer keeps whatever interval it already had.
		/// </summary>
		public void Animate(int nTimes)
		{
			if (!iconsLoaded)
			{
			    MessageBox.Show("LoadIcons() must be called before Animate().",
			                    "Warning!",
			                    MessageBoxButtons.OK,
			                    MessageBoxIcon.Warning);
			}
            else if (nTimes==-1 || nTimes > 0)
			{
				totalAnimations = nTimes;
				OnStatusChanged(this, new SystemTrayNotificationEventArgs(SystemTrayNotificationEventType.StartingAnimation ));
				keepAnimationAlive = true;
				iconTimer.Start(); 
			}
		}

		public void Animate(int nTimes,
		                    int timerinterval)
		{
			// Intervals outside 50 to 50000 ms fall back to 200, so Animate(3, 20) runs three
			// passes at 200 ms per frame.
			timerInterval = (timerinterval <= 50000 && timerinterval >= 50  ? timerinterval : 200);

			if (!iconsLoaded)
			{
			    MessageBox.Show("LoadIcons() must be called before Animate().",
			                    "Warning!",
			                    MessageBoxButtons.OK,
			                    MessageBoxIcon.Warning);
			}
            else if (nTimes==-1 || nTimes > 0)
            {
                totalAnimations = nTimes;

                iconTimer.Interval = timerInterval;
                OnStatusChanged(this, new SystemTrayNotificationEventArgs(SystemTrayNotificationEventType.StartingAnimation ));
                keepAnimationAlive = true;
                iconTimer.Start(); 
            }
		}

		/// <summary>
		/// Loads the Animated Icons into an Array 
		/// </summary>
		public void LoadIcons(Icon[] iconarray)
		{
			// Replaces any earlier frames and resets the frame index, so the next Animate starts
			// from the first frame.
			iconsLoaded = true;

			iconCounter = 0;
			totalAnimations = 0;

			// Set Main Icon to Notify Icon
			mainIcon = notifyIcon.Icon; 

			// Set Up Animation Array and Timer
			iconArray = iconarray;
				
			for(int i=1; i<=iconArray.Length;i++)
			{
				try
				{
					// Frames taller or wider than 32 pixels are swapped for the resting icon,
					// which is the notify icon's icon at the moment LoadIcons runs.
					if (iconArray[i-1].Size.Height > 32 || iconArray[i-1].Size.Width > 32)
						iconArray[i-1] = mainIcon;
				}
				catch (Exception ex)
				{
					// A failing element is reported and left unchanged, and the loop moves on to
					// the next one.
					MessageBox.Show(ex.Message, 
						"Error", 
						MessageBoxButtons.OK, 
						MessageBoxIcon.Error);
				}
			}
		}
		#endregion

		#region Events
			
		private void TimerProc(Object sender, EventArgs e)
		{
			// Reached one tick after the animation was flagged to stop, either by the pass count
			// or by the KeepAnimationAlive setter; resetting both counters lets the next Animate
			// start clean.
			if (!keepAnimationAlive)
			{
				iconTimer.Stop();
				iconCounter = 0;
				animationCounter = 0;
				notifyIcon.Icon = mainIcon;
			}
			else 
			{
				// Send Notification that Icon is about to be Changed.
				OnStatusChanged(this, new SystemTrayNotificationEventArgs(SystemTrayNotificationEventType.IconChanged ));

				notifyIcon.Icon = iconArray[iconCounter++];
						
				// With three frames and Animate(2), ticks show frames 0,1,2,0,1,2; the sixth tick
				// brings animationCounter to 2 and raises StopingAnimation, and the seventh stops
				// the timer.
				if (iconCounter == iconArray.Length)
				{
					iconCounter = 0;
					animationCounter += 1; 
				}

				// With totalAnimations at -1 this test never passes, so the loop ends only when
				// KeepAnimationAlive is set to false.
				if (animationCounter == totalAnimations && totalAnimations != -1)
				{
					animationCounter = 0;
					totalAnimations = 0;

					OnStatusChanged(this, new SystemTrayNotificationEventArgs(SystemTrayNotificationEventType.StopingAnimation ));
					keepAnimationAlive = false;
				}
			}
		}

		private void DoubleClick(Object sender, EventArgs e)
		{
			OnStatusChanged(this, new SystemTrayNotificationEventArgs(SystemTrayNotificationEventType.DoubleClicked ));
		}

		#endregion
	
		#region OnStatusChanged 
		public delegate void StatusChanged(object sender, SystemTrayNotificationEventArgs e);
		public event StatusChanged OnStatusChanged;

		protected void SystemTrayNotificationHandler(object sender,
		                                             SystemTrayNotificationEventArgs e)
		{
			
		}

		#endregion 

	
		#region Properties 

		public bool Visibility 
		{
			get{ return (notifyIcon.Visible); }
			set
			{

				// Hiding or Showing is raised only when visibility actually changes, and before
				// the NotifyIcon is updated.
				if (value == false)
				{
					if (notifyIcon.Visible) 
						OnStatusChanged(this, new SystemTrayNotificationEventArgs(SystemTrayNotificationEventType.Hiding ));
				}
				else if (value == true)
				{
					if (!notifyIcon.Visible) 
						OnStatusChanged(this, new SystemTrayNotificationEventArgs(SystemTrayNotificationEventType.Showing ));
				}
				notifyIcon.Visible = value;
			}
		}

		public bool KeepAnimationAlive 
		{
			get{ return (keepAnimationAlive); }
			set
			{
				// Setting true only sets the flag and raises StartingAnimation; it does not start
				// the timer, which only Animate does.
				if (value == false)
				{
					if (keepAnimationAlive) 
						OnStatusChanged(this, new SystemTrayNotificationEventArgs(SystemTrayNotificationEventType.StopingAnimation ));
				}
				else if (value == true)
				{
					if (!keepAnimationAlive) 
						OnStatusChanged(this, new SystemTrayNotificationEventArgs(SystemTrayNotificationEventType.StartingAnimation ));
				}
				keepAnimationAlive = value;
			}
		}
		#endregion
	

	}
}
