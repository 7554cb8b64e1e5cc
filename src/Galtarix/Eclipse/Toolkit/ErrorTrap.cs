using Galtarix.TrapSettings;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// One scanner error condition as the host's trap settings describe it: its name and
    /// resolution message, the action taken on it and the actions it allows, its threshold, and
    /// the settings tab where it is corrected. ErrorTrapList fills it.
    /// </summary>
    public class ErrorTrap
    {
        private readonly eCondor_SettingID m_ErrorID;

        public ErrorTrap(eCondor_SettingID errorID)
        {
            m_ErrorID = errorID;
        }

        public eCondor_SettingID ErrorID
        {
            get { return m_ErrorID; }
        }

        public eCondor_TrapAction Action { get; set; }

        /// <summary>
        /// The allowed actions, one bit each (eCondor_TrapAction).
        /// </summary>
        public int ActionCapabilities { get; set; }

        public int Configurable { get; set; }

        public eCondor_Tab CorrectionTab { get; set; }

        public string ErrorName { get; set; }

        public string ErrorResolveMsg { get; set; }

        public bool HasThreshold { get; set; }

        public int Threshold { get; set; }

        public string Units { get; set; }
    }
}
