using System;
using System.Windows.Forms;

using Toolkit.AppTools;
using Toolkit.TeldeDex;

namespace Toolkit
{
    /// <summary>
    /// The start: loads the preferences, shows the splash while the modules of
    /// startupmodules.xml start, and shuts the modules down when the first argument's modules
    /// (with none: the frame window) have ended.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string param = args.Length > 0 ? args[0] : null;
            Preferences.GetValue("RootDirectory");
            Application.EnableVisualStyles();

            InitializingForm splash = null;
            if (param == null)
            {
                splash = new InitializingForm();
                splash.Show();
                splash.Update();
                // Mono paints nothing on Update; the splash handles its pending paint here, as the
                // start modules below run without handling its messages.
                Application.DoEvents();
                // The splash goes once the frame's message loop is idle, i.e. the window is up.
                Application.Idle += delegate
                {
                    if (splash != null && !splash.IsDisposed)
                    {
                        splash.Close();
                    }
                };
            }

            StartupManager startupManager = new StartupManager();
            startupManager.StartupModules(param, args);
            startupManager.ShutdownModules();

            if (splash != null && !splash.IsDisposed)
            {
                splash.Dispose();
            }
        }
    }
}
