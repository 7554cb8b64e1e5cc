/*
 * Holds one scanner-settings object and one capabilities object and keeps five controllers in step
 * with them. The constructor registers the controllers inside DoInAction; orientation and output
 * colour get a handler that copies the controller's value into the loaded settings, while raw
 * colour and the two buttons get none. LoadCapabilities narrows the values offered, and
 * LoadSettings copies the three values in, each inside one Transaction. The settings object is
 * attached only after its values are in the controllers, so the write-back handlers have nothing
 * to write to while loading.
 */
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.Toolkit.ScannerSetting;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The controllers of a scan manager's scanner settings, for a host's settings form: the paper
    /// orientation and the raw and output colour follow the settings loaded and offer what the
    /// scanner's capabilities allow; a change of orientation or output colour is written back; the buttons that
    /// open the scanner's own dialogs are enabled while a scanner is reserved.
    /// </summary>
    public class ScannerSettingsManager : ControllerGroupManager
    {
        private ScannerSettings m_ScannerSettings;
        private ScannerCapabilities m_ScannerCapabilities;
        private readonly DiscreteSetting<PaperOrientation> m_PaperOrientation = new DiscreteSetting<PaperOrientation>(ScannerSetting.PaperOrientation.Portrait);
        private readonly DiscreteSetting<ColorMode> m_RawColor = new DiscreteSetting<ColorMode>(ColorMode.BlackAndWhite);
        private readonly DiscreteSetting<ColorMode> m_OutputColorMode = new DiscreteSetting<ColorMode>(ColorMode.BlackAndWhite);
        private readonly ButtonController m_DisplayAdminConsole = new ButtonController();
        private readonly ButtonController m_DisplayDriverDialog = new ButtonController();

        public ScannerSettingsManager()
        {
            DoInAction(delegate()
            {
                // The handler does nothing until LoadSettings has attached a settings object; a
                // change of RawColor, which has no handler, is not written back by this class.
                AddController(m_PaperOrientation, delegate { if (m_ScannerSettings != null) m_ScannerSettings.PaperOrientation = m_PaperOrientation.Value; });
                AddController(m_RawColor);
                AddController(m_OutputColorMode, delegate { if (m_ScannerSettings != null) m_ScannerSettings.OutputColorMode = m_OutputColorMode.Value; });
                AddController(m_DisplayAdminConsole);
                AddController(m_DisplayDriverDialog);
                // Both buttons start disabled, and nothing in this class enables them.
                m_DisplayAdminConsole.Enabled = false;
                m_DisplayDriverDialog.Enabled = false;
            });
        }

        public ScannerSettings ScannerSettings
        {
            get { return m_ScannerSettings; }
        }

        public ScannerCapabilities ScannerCapabilities
        {
            get { return m_ScannerCapabilities; }
        }

        public DiscreteSetting<PaperOrientation> PaperOrientation
        {
            get { return m_PaperOrientation; }
        }

        public DiscreteSetting<ColorMode> RawColor
        {
            get { return m_RawColor; }
        }

        public DiscreteSetting<ColorMode> OutputColorMode
        {
            get { return m_OutputColorMode; }
        }

        public ButtonController DisplayAdminConsole
        {
            get { return m_DisplayAdminConsole; }
        }

        public ButtonController DisplayDriverDialog
        {
            get { return m_DisplayDriverDialog; }
        }

        public void LoadCapabilities(ScannerCapabilities capabilities)
        {
            // The capabilities are stored before they are used, so a null argument is kept and
            // then fails on the first property read. Raw and output colour are offered the same
            // colour-mode list.
            m_ScannerCapabilities = capabilities;
            Transaction(delegate()
            {
                m_PaperOrientation.CapableValues = capabilities.PaperOrientationCaps;
                m_RawColor.CapableValues = capabilities.ColorModeCaps;
                m_OutputColorMode.CapableValues = capabilities.ColorModeCaps;
            });
        }

        public void LoadSettings(ScannerSettings settings)
        {
            // Detaching the settings first means any write-back handler run by the value changes
            // below sees null and skips, so the object being loaded is not written into; a null
            // argument throws at the first read and leaves no settings attached.
            m_ScannerSettings = null;
            Transaction(delegate()
            {
                m_PaperOrientation.Value = settings.PaperOrientation;
                m_RawColor.Value = settings.RawColor;
                m_OutputColorMode.Value = settings.OutputColorMode;
            });
            m_ScannerSettings = settings;
        }
    }
}
