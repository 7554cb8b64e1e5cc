/*
 * Keeps one ErrorTrap per error setting ID and fills each from a TrapSet, which the constructor
 * also hands to ToolkitManager. The constructor reads an OEM code from configuration and registers
 * a fixed set of traps, plus extra ones only for two specific OEM code values. GetItem and Refresh
 * both copy fields from the TrapSet into traps through RefreshTrap, which also reconciles the
 * configured action with the actions the error supports by way of VerifyAction. GetSetting and
 * SetSetting pass straight through to the same TrapSet, so traps only show such changes on their
 * next refresh.
 */
using System.Collections.Generic;
using Galtarix.TrapSettings;
using KfxConfigIO;

namespace Galtarix.Eclipse.Toolkit
{
  public class ErrorTrapList
  {
    /// <summary>
    /// Keyed by setting ID; Dictionary.Add throws on a repeated key, so each ID can be registered
    /// only once in the constructor.
    /// </summary>
    private Dictionary<eCondor_SettingID, ErrorTrap> m_Traps = new Dictionary<eCondor_SettingID,ErrorTrap>(16);
    private TrapSet m_TrapSettings = new TrapSetClass();

    public ErrorTrapList()
    {
      ToolkitManager.TrapSettings = m_TrapSettings;

      string oemCode = "";
      string key = @"KFXREGISTRY\Registry\HKEY_LOCAL_MACHINE\Software\Galtarix\Condor", oemCodeKey = "OEMCODE";
      // oemCode is compared exactly and case-sensitively below; any other value, including an
      // empty one, registers only the common traps.
      KCIOConfigParam.GetConfigParamStr(key, oemCodeKey, out oemCode);

      m_Traps.Add(eCondor_SettingID.CONDOR_SID_NoObject, new ErrorTrap(eCondor_SettingID.CONDOR_SID_NoObject));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_Camera, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_Camera));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_DoubleImage, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_DoubleImage));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_JamDuringFeed, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_JamDuringFeed));
      if (oemCode == "CANON")
        m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_DoubleImage_DS, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_DoubleImage_DS));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_Door, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_Door));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_IndicatorSensor, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_IndicatorSensor));
      if( oemCode == "Kodak")
      {
        m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_OriginalFeeder, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_OriginalFeeder));
        m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_Bank, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_Bank));
        m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_OriginalCover, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_OriginalCover));
      }
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_RescanningProcessing, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_RescanningProcessing));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_NoperCommunication, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_NoperCommunication));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_Feed, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_Feed));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_DblImgDetectVRs, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_DblImgDetectVRs));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_BaddBlockCountFtr, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_BaddBlockCountFtr));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_RestorableImgQlty, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_RestorableImgQlty));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_ImproperSheetMaterial, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_ImproperSheetMaterial));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_ImageArea, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_ImageArea));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_ImageFileHandleCount, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_ImageFileHandleCount));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_ImgCmpssnOpratnFailed, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_ImgCmpssnOpratnFailed));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_ImgDcmpssnOpratnFailed, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_ImgDcmpssnOpratnFailed));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_ImageHeight, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_ImageHeight));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_ImageWidth, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_ImageWidth));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_Warning_XMLProcessingError, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_Warning_XMLProcessingError));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_FrequentOcclsOfImgHndlCount, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_FrequentOcclsOfImgHndlCount));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_ImageDataPrcssngFunctnNtAvlbl, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_ImageDataPrcssngFunctnNtAvlbl));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_ImageDataPrcssngOpratnFailed, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_ImageDataPrcssngOpratnFailed));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_BlackImageNotExpected, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_BlackImageNotExpected));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_COPConnectionFailed, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_COPConnectionFailed));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_CommandTimeout, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_CommandTimeout));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_BWWhiteValLowerLmtVldtn, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_BWWhiteValLowerLmtVldtn));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_BWWhiteValUpperLmtVldtn, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_BWWhiteValUpperLmtVldtn));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_NWhiteValBlwrLmtVldtn, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_NWhiteValBlwrLmtVldtn));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_NWhiteValUpperLmtVldtn, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_NWhiteValUpperLmtVldtn));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_ColourDetectionOfImage, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_ColourDetectionOfImage));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_BinarizationNotFunctional, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_BinarizationNotFunctional));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_ImageFileNameMajorErrCountPg, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_ImageFileNameMajorErrCountPg));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_ImageSizeMisBalance, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_ImageSizeMisBalance));
      m_Traps.Add(eCondor_SettingID.CONDOR_SID_Error_FilesWriteLimtExond, new ErrorTrap(eCondor_SettingID.CONDOR_SID_Error_FilesWriteLimtExond));
    }

    public ErrorTrap GetItem(eCondor_SettingID id)
    {
      ErrorTrap trap = null;

      // An ID with no registered trap falls back to the XML processing error trap instead of
      // throwing, so a trap is always returned. The chosen trap is refreshed on every call and the
      // same instance comes back each time.
      if (m_Traps.ContainsKey(id))
        trap = m_Traps[id];
      else
        trap = m_Traps[eCondor_SettingID.CONDOR_SID_Error_Warning_XMLProcessingError];

      RefreshTrap(trap);
      return trap;
    }

    public object GetSetting(eCondor_SettingID id, int index, int field)
    {
      return m_TrapSettings.GetSetting(id, index, field);
    }

    public void SetSetting(eCondor_SettingID id, int index, eCondor_SettingField field, object value)
    {
      // The TrapSet takes the value by reference and the index before the field, unlike this
      // method's parameter order.
      m_TrapSettings.SetSetting(id, ref value, index, field);
    }

    public void Refresh()
    {
      // Have to serialize the trap settings for the customized value
      m_TrapSettings.Serialize(1);

      foreach (var trap in m_Traps.Values)
        RefreshTrap(trap);

      // Must follow the loop, because RefreshTrap resets Units to an empty string for every trap
      // it refreshes.
      m_Traps[eCondor_SettingID.CONDOR_SID_Error_BinarizationNotFunctional].Units = "%";
    }

    private void RefreshTrap(ErrorTrap etrap)
    {
      // The NoObject entry has no settings to read and is left untouched.
      if (etrap.ErrorID == eCondor_SettingID.CONDOR_SID_NoObject)
        return;

      // Numeric fields go through Convert.ToInt32 instead of a cast, so any boxed value
      // convertible to int is accepted; the name and message below are cast directly to string.
      etrap.Configurable = System.Convert.ToInt32(m_TrapSettings.GetSetting(etrap.ErrorID, 0, (int)eCondor_SettingField.CONDOR_SFD_Configuration));
      // Any nonzero value counts as having a threshold.
      etrap.HasThreshold = System.Convert.ToInt32(m_TrapSettings.GetSetting(etrap.ErrorID, 0, (int)eCondor_SettingField.CONDOR_SFD_Threshold_Valid)) != 0;
      etrap.Threshold = System.Convert.ToInt32(m_TrapSettings.GetSetting(etrap.ErrorID, 0, (int)eCondor_SettingField.CONDOR_SFD_Threshold_Value));
      etrap.Action = (eCondor_TrapAction)System.Convert.ToInt32(m_TrapSettings.GetSetting(etrap.ErrorID, 0, (int)eCondor_SettingField.CONDOR_SFD_Action));
      etrap.ErrorName = (string)(m_TrapSettings.GetSetting(etrap.ErrorID, 0, (int)eCondor_SettingField.CONDOR_SFD_Name));
      etrap.ErrorResolveMsg = (string)(m_TrapSettings.GetSetting(etrap.ErrorID, 0, (int)eCondor_SettingField.CONDOR_SFD_ResolveErrMsg));
      etrap.ActionCapabilities = System.Convert.ToInt32(m_TrapSettings.GetSetting(etrap.ErrorID, 0, (int)eCondor_SettingField.CONDOR_SFD_ActionCapabilities));

      // If Abort is configured but the capabilities allow only Continue and Retry, VerifyAction
      // finds no overlap, falls back to the whole mask and returns Continue as the first preferred
      // bit; if Retry is configured and allowed, Retry is kept.
      etrap.Action = VerifyAction(etrap.Action, etrap.ActionCapabilities);

      // Check that our configured value is supported.  If not, update the EclipseClient
      // to reflect reality
      if ( ((int)etrap.Action & etrap.ActionCapabilities) == 0)
        {
          // Reached when VerifyAction returned an action outside the capabilities, for example
          // when the capability mask is 0 and the original value comes back unchanged; Continue is
          // then forced.
          etrap.Action = eCondor_TrapAction.CONDOR_TA_Continue;
        }
      else
        {
          // Clears any bits the capabilities do not allow, leaving only the supported part of the
          // action.
          etrap.Action = etrap.Action & (eCondor_TrapAction)etrap.ActionCapabilities;
        }

      etrap.Units = "";
      etrap.CorrectionTab = (eCondor_Tab)System.Convert.ToInt32(m_TrapSettings.GetSetting(etrap.ErrorID, 0, (int)eCondor_SettingField.CONDOR_SFD_CorrectionTab));
    }


    /// <summary>
    /// Picks a single action from the bits shared by testAction and actionMask, or from the whole
    /// mask when they share none, taking the first of Continue, Retry, Abort, SemiContinue, Manual
    /// that is set. For example, Retry|Abort with both allowed yields Retry.
    /// </summary>
    private eCondor_TrapAction VerifyAction(eCondor_TrapAction testAction, long actionMask)
    {
      long action = ((int)testAction & actionMask);

      // An empty overlap means the configured action is unsupported, so any supported action may
      // be chosen in its place.
      if (action == 0)
        action = actionMask;

      // Preferred order
      if ((action & (long)eCondor_TrapAction.CONDOR_TA_Continue) != 0) return eCondor_TrapAction.CONDOR_TA_Continue;
      if ((action & (long)eCondor_TrapAction.CONDOR_TA_Retry) != 0) return eCondor_TrapAction.CONDOR_TA_Retry;
      if ((action & (long)eCondor_TrapAction.CONDOR_TA_Abort) != 0) return eCondor_TrapAction.CONDOR_TA_Abort;
      if ((action & (long)eCondor_TrapAction.CONDOR_TA_SemiContinue) != 0) return eCondor_TrapAction.CONDOR_TA_SemiContinue;
      if ((action & (long)eCondor_TrapAction.CONDOR_TA_Manual) != 0) return eCondor_TrapAction.CONDOR_TA_Manual;

      // Invalid configuration setting - do nothing and return original value
      return testAction;
    }
  }
}
