/*
 * Caches profile names, read one by one by index from an ICondorAll settings object, together with
 * the index of the active profile, and turns edits into SetSetting and Serialize calls on that
 * object. Listed names may carry a leading "F3 - " style prefix and a "<S>" marker for shared
 * profiles. Strip recovers the bare name that is written back to the settings. Save, SaveAs and
 * Delete end with Refresh, so indexes held from before those calls may be stale.
 */
using System;
using System.Collections.Generic;
using Galtarix.CondorCentral;
using System.IO;

namespace Galtarix.Eclipse.Toolkit
{
    public class VrsProfileList
    {
        private ICondorAll m_CondorSettings;
        private List<string> m_Profiles = new List<string>();
        private List<string> m_DisplayProfiles = new List<string>();
        private int m_ActiveIndex = -1;

        private const string c_DefaultSettings = "Default settings";
        private const string c_SharedExtension = ".shared";
        private const string c_SharedSuffix = "<S>";

        /// <summary>
        /// Codes passed as the third SetSetting argument: c_AddProfile with VRS_PROFILE_OPERATION,
        /// and c_DeleteProfile both with it and with VRS_ACTIVE_PROFILE_NAME.
        /// </summary>
        private const int c_AddProfile = 3;
        private const int c_DeleteProfile = 0;

        public VrsProfileList(ICondorAll condorSettings)
        {
            m_CondorSettings = condorSettings;
        }

        public List<string> Profiles
        {
            get { return m_Profiles; }
        }

        public bool Empty
        {
            // Also true when the only entry is the default profile, so a list holding just
            // "Default settings" counts as empty.
            get { return m_Profiles.Count == 0 || (m_Profiles.Count == 1 && ProfileIsDefault(0)); }
        }


        public int ActiveIndex
        {
            get { return m_ActiveIndex; }
            set { m_ActiveIndex = value; }
        }

        /// <summary>
        /// Order matters: GetActiveProfile resolves the active name through FindProfile, which
        /// searches the list that GetProfiles has just rebuilt.
        /// </summary>
        public void Refresh()
        {
            GetProfiles();
            GetActiveProfile();
        }

        public bool ProfileIsDefault(int index)
        {
            return index >= 0 && index < m_Profiles.Count && (Strip(m_Profiles[index]) == c_DefaultSettings);
        }

        public int FindProfileByKey(string functionKey)
        {
            // Compares against raw names with the prefix included: "F3" becomes "F3 -" and finds
            // "F3 - Invoices". Returns the first hit, or -1.
            string key = functionKey+" -";
            for (int i = 0; i < m_Profiles.Count; i++)
            {
                if (m_Profiles[i].StartsWith(key))
                {
                    return i;    
                }
            }
            return -1;
        }
        /// <summary>
        /// Case-insensitive under the current culture, in two passes. The first pass compares the
        /// argument as given with each stripped name, and the second compares the stripped
        /// argument. "F2 - Scan" finds a stored "Scan&lt;S&gt;" only in the second pass. Returns
        /// the first match, or -1.
        /// </summary>
        public int FindProfile(string profile)
        {
            // exact match?
            for (int i = 0; i < m_Profiles.Count; i++)
            {
                if (String.Compare(profile, Strip(m_Profiles[i]), true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                {
                    return i;
                }
            }

            // strip any prefixes
            profile = Strip(profile);
            for (int i = 0; i < m_Profiles.Count; i++)
            {
                if (String.Compare(profile, Strip(m_Profiles[i]), true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        public bool LoadProfile(int index)
        {
            // An out-of-range index returns false before any settings call is made. Otherwise the
            // active name is written before Serialize runs in load mode.
            if (SetActiveProfile(index))
            {        
                m_CondorSettings.Serialize((short)eCondor_SerializeMode.SERIALIZE_LOAD);

                return true;
            }
            return false;
        }

        public void Save()
        {
            m_CondorSettings.Serialize((short)eCondor_SerializeMode.SERIALIZE_SAVE);
            Refresh();
        }

        public bool SaveAs(string profile)
        {
            // Removes an existing profile of the same name first. Delete ignores -1 when there is
            // none, and refuses to remove the default profile.
            Delete(FindProfile(profile));

            object value = profile;
            m_CondorSettings.SetSetting(eCondor_SettingID.VRS_PROFILE_OPERATION, ref value, (short)c_AddProfile, (short)eCondor_ReturnStatus.RET_OK);
            m_CondorSettings.SetSetting(eCondor_SettingID.VRS_ACTIVE_PROFILE_NAME, ref value, (short) c_DeleteProfile, (short)eCondor_ReturnStatus.RET_OK);
            m_CondorSettings.Serialize((short)eCondor_SerializeMode.SERIALIZE_SAVE);
            Refresh();
            return true;
        }

        public bool Delete(int index)
        {
            if (index >= 0 && index < m_Profiles.Count)
            {
                if (Strip(m_Profiles[index]) == c_DefaultSettings)
                    return false;

                // Switches to the default profile before the active one is removed, so the active
                // name moves off the profile being deleted when a default exists.
                if (index == m_ActiveIndex)
                {
                    SetActiveProfile(FindProfile(c_DefaultSettings));
                }
                // Only the bare name is sent; Refresh then rebuilds both the list and ActiveIndex.
                object value = Strip(m_Profiles[index]);
                m_CondorSettings.SetSetting(eCondor_SettingID.VRS_PROFILE_OPERATION, ref value, (short)c_DeleteProfile, (short)eCondor_ReturnStatus.RET_OK);
                Refresh();
                return true;
            }

            return false;
        }

        private void GetProfiles()
        {
            m_Profiles = new List<string>();
            string p = "";
            int i = 0;
            while (true)
            {
                p = (string)m_CondorSettings.GetSetting(eCondor_SettingID.VRS_PROFILE_NAME, i, (short)eCondor_ReturnStatus.RET_OK);
                if (string.IsNullOrEmpty(p))
                    break;
                // The marker makes shared profiles visible in the list; each check touches the
                // file system.
                if (IsSharedProfile(p)) p += c_SharedSuffix;
                m_Profiles.Add(p);
                i++;
            }
        }

        private bool IsSharedProfile(string profile)
        {
            string p = Strip(profile);
            string Path = (string)m_CondorSettings.GetSetting(eCondor_SettingID.VRS_CWD, 0, (short)eCondor_ReturnStatus.RET_OK);
            return File.Exists(System.IO.Path.Combine(Path, p + c_SharedExtension));
        }

        private void GetActiveProfile()
        {
            string p = (string)m_CondorSettings.GetSetting(eCondor_SettingID.VRS_ACTIVE_PROFILE_NAME, 0, (short)eCondor_ReturnStatus.RET_OK);
            m_ActiveIndex = FindProfile(p);
        }

        private bool SetActiveProfile(int index)
        {
            if (index >= 0 && index < m_Profiles.Count)
            {
                object value = Strip(m_Profiles[index]);
                m_CondorSettings.SetSetting(eCondor_SettingID.VRS_ACTIVE_PROFILE_NAME, ref value, 0, (short)eCondor_ReturnStatus.RET_OK);
                m_ActiveIndex = index;
                return true;
            }
            return false;
        }

        public static string Strip(string profile)
        {
            string s = profile.Substring(FindNameStart(profile));
            // Drops a prefix first, then a trailing "<S>": "F3 - Invoices<S>" gives "Invoices".
            // The length test leaves a name that is exactly "<S>" intact.
            if (s.Length > c_SharedSuffix.Length && (s.Substring(s.Length - c_SharedSuffix.Length, c_SharedSuffix.Length) == c_SharedSuffix))
            {
                return s.Remove(s.Length - c_SharedSuffix.Length, c_SharedSuffix.Length);
            }
            else
            {
                return s;
            }
        }

        private static int FindNameStart(string profile)
        {
            // Only names longer than five characters that start with F, a digit and " - " lose
            // their first five characters; "F3 - " on its own is returned unchanged.
            if (profile.Length > 5 && profile[0] == 'F' && Char.IsDigit(profile[1]) && profile[1] > 5 && profile.Substring(2, 3) == " - ")
                return 5;
            return 0;
        } 
    }
}
