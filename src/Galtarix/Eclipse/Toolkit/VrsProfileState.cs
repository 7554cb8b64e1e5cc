using System;
using System.Collections.Generic;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Snapshot of the profile list for callers. ActiveIndex is -1 when no profile is selected;
    /// SettingsMatchActive starts false until a comparison sets it.
    /// </summary>
    public class VrsProfileState
    {
        #region Public Properties

        /// <summary>
        /// Gets a list of profile names.
        /// </summary>
        public List<string> Profiles;

        /// <summary>
        /// Gets a Boolean value that indicates whether Eclipse's settings match the current profile.
        /// </summary>
        public bool SettingsMatchActive = false;

        /// <summary>
        /// Gets the index of the currently selected profile.
        /// </summary>
        public int ActiveIndex = -1;

        #endregion
    }
}
