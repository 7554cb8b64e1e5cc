/*
 * Looks up strings in a named resource set of the executing assembly through one static
 * ResourceManager. The manager is created on the first lookup if neither Initialize nor refresh
 * has run. Initialize builds the manager and records the current thread's UI culture.
 */
using System;
using System.Text;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;

namespace Galtarix.Eclipse.Toolkit.Storage
{
    public class StringResourceManager
    {
        private static string GlobalApplicationString = "Info.Taurus.GlobalName";

        private static string TaurusStringResourceBaseName = "Taurus.Resources.StringResources";

        /// <summary>
        /// Stays null until Initialize or refresh runs; both lookup methods call Initialize when
        /// they find it null.
        /// </summary>
        private static ResourceManager m_mgr;
        private static CultureInfo m_culture;

        public StringResourceManager()
        {
        }

        public static void Initialize()
        {
            refresh();  // refresh resource manager

            // initialize the culture we're using
            m_culture = Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>
        /// Replaces the manager on every call, leaving m_culture as Initialize last set it.
        /// </summary>
        public static void refresh()
        {
            // instiate the resource manager
            m_mgr = new ResourceManager(TaurusStringResourceBaseName, Assembly.GetExecutingAssembly());
        }


        public static string getString(string strCode)
        {
            if (m_mgr == null)
            {
                Initialize();
            }

            if (m_mgr != null)
            {
                // ResourceManager.GetString returns null for an unknown key, so callers can
                // receive null rather than an empty string.
                return m_mgr.GetString(strCode);
            }

            return String.Empty;
        }

        public static string getGlobalApplicationString()
        {
            if (m_mgr == null)
            {
                Initialize();
            }

            if (m_mgr != null)
            {
                return m_mgr.GetString(GlobalApplicationString);
            }

            return "Capio";
        }
    }
}
