// Stand-in for the scanning host's objects, which cannot be had here: its settings object
// (ICondorAll, made by the host as CondorAllClass), its error-trap settings (TrapSet, made as
// TrapSetClass) and the document object of a sheet (DSO), which the library only holds.
// What is set is read back. The settings object keeps its VRS profiles as files in a folder: a
// profile holds the image-processing settings (the ids the library casts from numbers).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Galtarix.CondorCentral
{
    public enum eCondor_ReturnStatus
    {
        RET_OK = 0,
    }

    public enum eCondor_SerializeMode
    {
        SERIALIZE_LOAD = 1,
        SERIALIZE_SAVE = 2,
    }

    /// <summary>
    /// Image-processing features the host applies.
    /// </summary>
    [Flags]
    public enum IP_FEATUREMask
    {
        eIPFeatureAutoProfileMask = 0x40,
    }

    public interface ICondorAll
    {
        object GetSetting(eCondor_SettingID id, int index, int field);
        void SetSetting(eCondor_SettingID id, ref object value, int index, int field);
        void Serialize(short mode);
    }

    public class CondorAllClass : ICondorAll
    {
        public const string DefaultProfile = "Default settings";
        private const string c_Extension = ".vrsprofile";
        private const int c_AddProfile = 3;
        private const int c_DeleteProfile = 0;

        private readonly Dictionary<eCondor_SettingID, object> m_Values = new Dictionary<eCondor_SettingID, object>();
        private readonly string m_Folder;
        private string m_ActiveProfile = DefaultProfile;

        /// <summary>
        /// A host whose profiles live in folder; the default profile is made when missing.
        /// </summary>
        public CondorAllClass(string folder)
        {
            m_Folder = folder;
            Directory.CreateDirectory(folder);
            foreach (eCondor_SettingID id in new[] {
                eCondor_SettingID.cond_vrsvivscanresolution_autoprofileenabled,
                eCondor_SettingID.cond_vrsvivscanresolution_queuingmode,
                eCondor_SettingID.cond_vrsviv_queuebypagequeuingcapable,
                eCondor_SettingID.cond_vrsvivscanresolution_autoconfigurestopstatus,
                eCondor_SettingID.eCondor_SettingID_ClientProp_OEMRescan,
                eCondor_SettingID.eCondor_SettingID_Condor_ScannerState,
                eCondor_SettingID.eCondor_SettingID_Condor_AutoResolveDialogClosed })
                m_Values[id] = 0;
            m_Values[eCondor_SettingID.cond_vrsvivscanresolution_appliedFeatures] = (int)IP_FEATUREMask.eIPFeatureAutoProfileMask;
            m_Values[eCondor_SettingID.cond_vrsvivscanresolution_appliedenabledstatus] = 1;
            if (!File.Exists(ProfileFile(DefaultProfile)))
                WriteProfile(DefaultProfile);
        }

        public object GetSetting(eCondor_SettingID id, int index, int field)
        {
            switch (id)
            {
                case eCondor_SettingID.VRS_PROFILE_NAME:
                    List<string> names = ProfileNames();
                    return index < names.Count ? names[index] : null;
                case eCondor_SettingID.VRS_ACTIVE_PROFILE_NAME:
                    return m_ActiveProfile;
                case eCondor_SettingID.VRS_CWD:
                    return m_Folder;
            }
            object value;
            return m_Values.TryGetValue(id, out value) ? value : null;
        }

        public void SetSetting(eCondor_SettingID id, ref object value, int index, int field)
        {
            switch (id)
            {
                case eCondor_SettingID.VRS_PROFILE_OPERATION:
                    if (index == c_AddProfile)
                        WriteProfile((string)value);
                    else if (index == c_DeleteProfile && (string)value != DefaultProfile)
                        File.Delete(ProfileFile((string)value));
                    break;
                case eCondor_SettingID.VRS_ACTIVE_PROFILE_NAME:
                    m_ActiveProfile = (string)value;
                    break;
                default:
                    m_Values[id] = value;
                    break;
            }
        }

        /// <summary>
        /// Loads the active profile's settings, or saves the settings into it.
        /// </summary>
        public void Serialize(short mode)
        {
            if (mode == (short)eCondor_SerializeMode.SERIALIZE_SAVE)
            {
                WriteProfile(m_ActiveProfile);
                return;
            }
            foreach (string line in File.ReadAllLines(ProfileFile(m_ActiveProfile)))
            {
                string[] parts = line.Split(new[] { '=' }, 2);
                int number;
                m_Values[(eCondor_SettingID)int.Parse(parts[0])] = int.TryParse(parts[1], out number) ? (object)number : parts[1];
            }
        }

        /// <summary>
        /// The default profile first, then the others by name.
        /// </summary>
        private List<string> ProfileNames()
        {
            List<string> names = new List<string>();
            foreach (string file in Directory.GetFiles(m_Folder, "*" + c_Extension))
                names.Add(Path.GetFileNameWithoutExtension(file));
            names.Remove(DefaultProfile);
            names.Sort(StringComparer.OrdinalIgnoreCase);
            names.Insert(0, DefaultProfile);
            return names;
        }

        private string ProfileFile(string name)
        {
            return Path.Combine(m_Folder, name + c_Extension);
        }

        private void WriteProfile(string name)
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<eCondor_SettingID, object> setting in m_Values)
            {
                if (!Enum.IsDefined(typeof(eCondor_SettingID), setting.Key))
                    lines.Add((int)setting.Key + "=" + setting.Value);
            }
            File.WriteAllLines(ProfileFile(name), lines);
        }
    }
}

namespace Galtarix.TrapSettings
{
    /// <summary>
    /// The host's error conditions (its own ids, apart from the settings object's).
    /// </summary>
    public enum eCondor_SettingID
    {
        eCondor_SettingID_Null = 0,
        CONDOR_SID_NoObject,
        CONDOR_SID_Error_BWWhiteValLowerLmtVldtn,
        CONDOR_SID_Error_BWWhiteValUpperLmtVldtn,
        CONDOR_SID_Error_BaddBlockCountFtr,
        CONDOR_SID_Error_Bank,
        CONDOR_SID_Error_BinarizationNotFunctional,
        CONDOR_SID_Error_BlackImageNotExpected,
        CONDOR_SID_Error_COPConnectionFailed,
        CONDOR_SID_Error_Camera,
        CONDOR_SID_Error_ColourDetectionOfImage,
        CONDOR_SID_Error_CommandTimeout,
        CONDOR_SID_Error_DblImgDetectVRs,
        CONDOR_SID_Error_Door,
        CONDOR_SID_Error_DoubleImage,
        CONDOR_SID_Error_DoubleImage_DS,
        CONDOR_SID_Error_Feed,
        CONDOR_SID_Error_FilesWriteLimtExond,
        CONDOR_SID_Error_FrequentOcclsOfImgHndlCount,
        CONDOR_SID_Error_ImageArea,
        CONDOR_SID_Error_ImageDataPrcssngFunctnNtAvlbl,
        CONDOR_SID_Error_ImageDataPrcssngOpratnFailed,
        CONDOR_SID_Error_ImageFileHandleCount,
        CONDOR_SID_Error_ImageFileNameMajorErrCountPg,
        CONDOR_SID_Error_ImageHeight,
        CONDOR_SID_Error_ImageSizeMisBalance,
        CONDOR_SID_Error_ImageWidth,
        CONDOR_SID_Error_ImgCmpssnOpratnFailed,
        CONDOR_SID_Error_ImgDcmpssnOpratnFailed,
        CONDOR_SID_Error_ImproperSheetMaterial,
        CONDOR_SID_Error_IndicatorSensor,
        CONDOR_SID_Error_JamDuringFeed,
        CONDOR_SID_Error_NWhiteValBlwrLmtVldtn,
        CONDOR_SID_Error_NWhiteValUpperLmtVldtn,
        CONDOR_SID_Error_NoperCommunication,
        CONDOR_SID_Error_OriginalCover,
        CONDOR_SID_Error_OriginalFeeder,
        CONDOR_SID_Error_RescanningProcessing,
        CONDOR_SID_Error_RestorableImgQlty,
        CONDOR_SID_Error_Warning_XMLProcessingError,
        eCondor_SettingID_Trap_TwainCompressionUnsupported,
        eCondor_SettingID_Trap_TwainCompressionUnsupportedAbort,
        eCondor_SettingID_Trap_TwainDuplexUnsupported,
        eCondor_SettingID_Trap_TwainDuplexUnsupportedAbort,
        eCondor_SettingID_Trap_TwainError,
        eCondor_SettingID_Trap_UnknownButton,
        eCondor_SettingID_Trap_VrsJamSepRollerProblem,
        eCondor_SettingID_Trap_VrsOverrunResolve,
        eCondor_SettingID_Trap_VrsOverrunResolveIgnore,
        eCondor_SettingID_TwainProduct_ReadyToNegotiate,
    }

    public enum eCondor_SettingField
    {
        CONDOR_SFD_Name,
        CONDOR_SFD_ResolveErrMsg,
        CONDOR_SFD_Configuration,
        CONDOR_SFD_Action,
        CONDOR_SFD_ActionCapabilities,
        CONDOR_SFD_Threshold_Valid,
        CONDOR_SFD_Threshold_Value,
        CONDOR_SFD_CorrectionTab,
    }

    /// <summary>
    /// What to do on an error, one bit each; the eCondor_TrapAction_ names are the dialog's.
    /// </summary>
    [Flags]
    public enum eCondor_TrapAction
    {
        CONDOR_TA_Continue = 0x01,
        CONDOR_TA_Retry = 0x02,
        CONDOR_TA_Abort = 0x04,
        CONDOR_TA_SemiContinue = 0x08,
        CONDOR_TA_Manual = 0x10,
        eCondor_TrapAction_IgnoreOnce = CONDOR_TA_Continue,
        eCondor_TrapAction_Abort = CONDOR_TA_Abort,
        eCondor_TrapAction_Prompt = CONDOR_TA_Manual,
    }

    /// <summary>
    /// The settings tab where an error is corrected.
    /// </summary>
    public enum eCondor_Tab
    {
        eCondor_Tab_None = 0,
        eCondor_Tab_Scanner = 1,
        eCondor_Tab_Vrs = 2,
    }

    /// <summary>
    /// What the operator chose in the auto-resolve dialog.
    /// </summary>
    public enum eCondor_DialogReturn
    {
        Condor_DialogReturn_Cancel = 0,
        Condor_DialogReturn_Accept,
        Condor_DialogReturn_Retry,
        Condor_DialogReturn_Abort,
        Condor_DialogReturn_AutoRetry,
        Condor_DialogReturn_Interactive,
    }

    public interface TrapSet
    {
        object GetSetting(eCondor_SettingID id, int index, int field);
        void SetSetting(eCondor_SettingID id, ref object value, int index, eCondor_SettingField field);
        void Serialize(short mode);
    }

    /// <summary>
    /// The host's trap settings. What is set is kept in the host's store, shared by every
    /// instance; loading (Serialize(1)) reads the store again. An error not set yet is
    /// configurable, aborts, allows every action, and is named after its id.
    /// </summary>
    public class TrapSetClass : TrapSet
    {
        private static readonly Dictionary<string, object> s_Store = new Dictionary<string, object>();
        private Dictionary<string, object> m_Values = new Dictionary<string, object>();

        public object GetSetting(eCondor_SettingID id, int index, int field)
        {
            object value;
            if (m_Values.TryGetValue(id + "|" + field, out value))
                return value;
            switch ((eCondor_SettingField)field)
            {
                case eCondor_SettingField.CONDOR_SFD_Name:
                    return Regex.Replace(Regex.Replace(id.ToString(), "^(CONDOR_SID_(Error_)?|eCondor_SettingID_(Trap_)?)", ""), "(?<=[a-z])(?=[A-Z])|_", " ");
                case eCondor_SettingField.CONDOR_SFD_ResolveErrMsg:
                    return "Clear the cause of the error, then choose how to go on.";
                case eCondor_SettingField.CONDOR_SFD_Configuration:
                    return 1;
                case eCondor_SettingField.CONDOR_SFD_Action:
                    return (int)eCondor_TrapAction.CONDOR_TA_Abort;
                case eCondor_SettingField.CONDOR_SFD_ActionCapabilities:
                    return 0x1F;
                default:
                    return 0;
            }
        }

        public void SetSetting(eCondor_SettingID id, ref object value, int index, eCondor_SettingField field)
        {
            lock (s_Store)
                s_Store[id + "|" + (int)field] = value;
            m_Values[id + "|" + (int)field] = value;
        }

        public void Serialize(short mode)
        {
            if (mode == (short)Galtarix.CondorCentral.eCondor_SerializeMode.SERIALIZE_LOAD)
            {
                lock (s_Store)
                    m_Values = new Dictionary<string, object>(s_Store);
            }
        }
    }
}

namespace Galtarix
{
    public interface DSO
    {
    }
}
