/*
 * Shows a modeless dialog for a scanner error trap and blocks the caller until the user, or an
 * automatic poll, decides how to continue. AutoResolve creates the dialog on first use and fills
 * its labels and button states through Load. It then shows the dialog, pumps window messages and
 * waits on m_Lock in 500 ms slices until the dialog is hidden. Button handlers record a return
 * code and call HideForm, which hides the dialog and pulses the lock. When the rescan setting is
 * on, PollScanner reads the scanner state and may push buttons itself. The final return code,
 * sometimes remapped, is written back through the settings interface.
 */
using Galtarix;
using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.TrapSettings;
using KfxConfigIO;
using System;
using System.Windows.Forms;

namespace Galtarix.Eclipse.Toolkit
{
	public class VrsAutoResolveDialogManager : DialogManager
	{
		/// <summary>
		/// Static, so every instance shares one list; AutoResolve refreshes it before any lookup by
		/// error ID.
		/// </summary>
		private static ErrorTrapList m_ErrorTrapList = new ErrorTrapList();

		private Galtarix.CondorCentral.ICondorAll m_CondorSettings;

		private Form m_AutoResolveDialog;

		private ButtonController m_AcceptButton = new ButtonController();

		private ToggleSetting m_AutoResolveToggle = new ToggleSetting(false);

		private ButtonController m_CancelButton = new ButtonController();

		private ErrorTrap m_ErrorTrap;

		private LabelSetting m_ErrorNameLabel = new LabelSetting(Resources.AutoResolve);

		private LabelSetting m_GroupLabel = new LabelSetting(Resources.ScanningErrorCaption);

		private LabelSetting m_MessageLabel = new LabelSetting(Resources.AutoResolve);

		private ButtonController m_ModifyButton = new ButtonController();

		private ButtonController m_RetryButton = new ButtonController();

		private LabelSetting m_RetryButtonLabel = new LabelSetting(Resources.RetryCaption);

		private LabelSetting m_TitleLabel = new LabelSetting(Resources.VrsAutoResolveTitle);

		/// <summary>
		/// ErrorID currently loaded into the dialog. Load does nothing while it matches the trap,
		/// so setting it to Null forces a reload. PollScanner also uses it to detect a state
		/// change.
		/// </summary>
		private eCondor_SettingID m_LastErrorCode;

		/// <summary>
		/// Empty means not read yet: Load reads this and m_OEMSubCode from configuration once and
		/// reuses them afterwards.
		/// </summary>
		private string m_OEMCode = "";

		private string m_OEMSubCode = "";

		/// <summary>
		/// Written by the button handlers and by the polling loop, then reported at the end of
		/// AutoResolve.
		/// </summary>
		private eCondor_DialogReturn m_ReturnCode = eCondor_DialogReturn.Condor_DialogReturn_Cancel;

		/// <summary>
		/// Guards the dialog state. It is also the monitor that AutoResolve waits on and that
		/// HideForm and the toggle handler pulse.
		/// </summary>
		private object m_Lock = new object();

		/// <summary>
		/// Set when AutoResolve returns early for an IgnoreOnce trap without rescan, leaving the
		/// dialog on screen. Hide closes the dialog only in that state.
		/// </summary>
		private bool m_InAutoResolve;

		/// <summary>
		/// True when the OEM rescan client property is nonzero; only then does the wait loop poll
		/// the scanner.
		/// </summary>
		private bool m_IsHVRS;

		private bool m_HasImage;

		private readonly string m_strModifyCaption = "VRS...";

		public ButtonController AcceptButton => m_AcceptButton;

		public ToggleSetting AutoResolveToggle => m_AutoResolveToggle;

		public ButtonController CancelButton => m_CancelButton;

		public LabelSetting ErrorNameLabel => m_ErrorNameLabel;

		public LabelSetting GroupLabel => m_GroupLabel;

		public LabelSetting MessageLabel => m_MessageLabel;

		public LabelSetting RetryButtonLabel => m_RetryButtonLabel;

		public ButtonController ModifyButton => m_ModifyButton;

		public ButtonController RetryButton => m_RetryButton;

		public LabelSetting TitleLabel => m_TitleLabel;

		/// <summary>
		/// Registers every label, toggle and button inside DoInAction. Each button is wired to the
		/// handler that sets its return code.
		/// </summary>
		public VrsAutoResolveDialogManager(Galtarix.CondorCentral.ICondorAll condorSettings)
		{
			m_CondorSettings = condorSettings;
			m_OEMCode = "";
			m_OEMSubCode = "";
			DoInAction((ControllerAction)delegate
			{
				AddController(AcceptButton, Resources.OK, AcceptButtonAction);
				AddController(AutoResolveToggle, AutoResolveToggleAction);
				AddController(CancelButton, Resources.Cancel, CancelButtonAction);
				AddController(ErrorNameLabel);
				AddController(GroupLabel);
				AddController(MessageLabel);
				AddController(ModifyButton, m_strModifyCaption, ModifyButtonAction);
				AddController(RetryButton, Resources.RetryCaption, RetryButtonAction);
				AddController(RetryButtonLabel);
				AddController(TitleLabel);
			});
		}

		public void SetImage(bool hasImage)
		{
			m_HasImage = hasImage;
		}

		/// <summary>
		/// Runs on the UI thread, because DoEvents inside the loop lets the button handlers run
		/// while this call holds m_Lock. The handlers re-enter the same monitor, which Monitor
		/// allows for its owning thread.
		/// </summary>
		public void AutoResolve(ErrorTrap errorTrap, IWin32Window owner)
		{
			lock (m_Lock)
			{
				if (m_AutoResolveDialog == null)
				{
					m_AutoResolveDialog = ToolkitManager.CreateVrsAutoResolveDialog(this);
				}
				m_ErrorTrapList.Refresh();
				m_ErrorTrap = errorTrap;
				// Handles a repeat call after an earlier early return. Example: an IgnoreOnce trap
				// without rescan left the flag set, and the user then clicked Retry, which hid the
				// dialog. A second call with the same ErrorID just clears the flag and reports the
				// stored Retry, without reloading or showing.
				if (m_InAutoResolve && m_ErrorTrap.ErrorID == m_LastErrorCode && !m_AutoResolveDialog.Visible)
				{
					m_InAutoResolve = false;
				}
				else
				{
					// GetSetting returns a boxed value, so it is unboxed as int before the
					// comparison.
					m_IsHVRS = (int)(object)m_CondorSettings.GetSetting(Galtarix.CondorCentral.eCondor_SettingID.eCondor_SettingID_ClientProp_OEMRescan, 0, 0) != 0;
					Load();
					if (!m_AutoResolveDialog.Visible)
					{
						// Without a real owner window, the dialog is made topmost so it is not
						// lost behind other windows.
						if (IntPtr.Zero == owner.Handle)
						{
							m_AutoResolveDialog.TopMost = true;
						}
						m_AutoResolveDialog.Show(owner);
					}
					else
					{
						// When the dialog is already showing, this waits up to 500 ms, releasing
						// the lock, before the loop starts.
						System.Threading.Monitor.Wait(m_Lock, 500);
					}
					eCondor_SettingID errorCode = eCondor_SettingID.eCondor_SettingID_Null;
					// Exits only when something hides the dialog (a button, PollScanner or the
					// Hide method) or through the early return below.
					while (true)
					{
						System.Windows.Forms.Application.DoEvents();
						if (!m_AutoResolveDialog.Visible)
						{
							break;
						}
						if (m_ErrorTrap.Action == eCondor_TrapAction.eCondor_TrapAction_IgnoreOnce)
						{
							m_ReturnCode = eCondor_DialogReturn.Condor_DialogReturn_AutoRetry;
							// Without rescan polling, the call returns AutoRetry at once and
							// leaves the dialog visible; m_InAutoResolve records that state.
							if (!m_IsHVRS)
							{
								m_InAutoResolve = true;
								break;
							}
							PollScanner(out errorCode);
							// A new scanner state becomes the displayed trap. After the reload, a
							// TWAIN error still at Prompt is switched to IgnoreOnce so the next
							// pass keeps auto-retrying.
							if (errorCode != m_LastErrorCode && m_AutoResolveDialog.Visible)
							{
								m_ErrorTrap = m_ErrorTrapList.GetItem(errorCode);
								Load();
								if (m_ErrorTrap.ErrorID == eCondor_SettingID.eCondor_SettingID_Trap_TwainError && m_ErrorTrap.Action == eCondor_TrapAction.eCondor_TrapAction_Prompt)
								{
									m_ErrorTrap.Action = eCondor_TrapAction.eCondor_TrapAction_IgnoreOnce;
								}
							}
						}
						// Wait releases m_Lock for up to 500 ms. A Pulse from HideForm or the
						// toggle handler ends the wait early.
						System.Threading.Monitor.Wait(m_Lock, 500);
					}
				}
				// After the dialog closes, clearing the code makes the next trap reload even if it
				// has the same ErrorID.
				if (!m_AutoResolveDialog.Visible)
				{
					m_LastErrorCode = eCondor_SettingID.eCondor_SettingID_Null;
				}
				// Boxed so it can be passed by ref to SetSetting and replaced by the remap below.
				object obj = m_ReturnCode;
				if (m_OEMCode == "Kodak" || m_OEMCode == "Alaris")
				{
					// For the listed sub-codes under these two OEM codes, an Accept is reported as
					// Retry. This applies only on a TWAIN error trap at Abort, with bit 0x10 set
					// in the shared TWAIN trap's capabilities and with no image.
					if (errorTrap.ErrorID == eCondor_SettingID.eCondor_SettingID_Trap_TwainError && (m_OEMSubCode == "Kodak i3400" || m_OEMSubCode == "Kodak i5200" || m_OEMSubCode == "Kodak i5600" || m_OEMSubCode == "Kodak i5800" || m_OEMSubCode == "Kodak i2400" || m_OEMSubCode == "Kodak i2420" || m_OEMSubCode == "Kodak i2600" || m_OEMSubCode == "Kodak i2800" || m_OEMSubCode == "Kodak i2820" || m_OEMSubCode == "Kodak i2900" || m_OEMSubCode == "Kodak i3200" || m_OEMSubCode == "Kodak i4200" || m_OEMSubCode == "Kodak i4600" || m_OEMSubCode == "Kodak i2620" || m_OEMSubCode == "Kodak i4850" || m_OEMSubCode == "Kodak i1190" || m_OEMSubCode == "Kodak i1190E" || m_OEMSubCode == "Kodak i3300" || m_OEMSubCode == "Kodak i3500" || m_OEMSubCode == "Kodak i1150WN" || m_OEMSubCode == "Kodak i1190WN" || m_OEMSubCode == "Kodak i5250" || m_OEMSubCode == "Kodak i5650" || m_OEMSubCode == "Kodak i5650S" || m_OEMSubCode == "Kodak i5850" || m_OEMSubCode == "Kodak i5850S" || m_OEMSubCode == "Alaris S2050" || m_OEMSubCode == "Alaris S2060w" || m_OEMSubCode == "Alaris S2070" || m_OEMSubCode == "Alaris S2080w" || m_OEMSubCode == "Alaris S2040" || m_OEMSubCode == "Alaris E1025" || m_OEMSubCode == "Alaris E1035" || m_OEMSubCode == "Kodak i1150" || m_OEMSubCode == "Kodak i1180" || m_OEMSubCode == "Kodak S2085f" || m_OEMSubCode == "Kodak S3060" || m_OEMSubCode == "Kodak S3120 Max" || m_OEMSubCode == "Kodak S3140 Max" || m_OEMSubCode == "Kodak S3100" || m_OEMSubCode == "Kodak S3120" || m_OEMSubCode == "Kodak S3060f" || m_OEMSubCode == "Kodak S3100f" || m_OEMSubCode == "Kodak S2040" || m_OEMSubCode == "Kodak S2050" || m_OEMSubCode == "Kodak S2060w" || m_OEMSubCode == "Kodak S2070" || m_OEMSubCode == "Kodak S2080w" || m_OEMSubCode == "Kodak E1025" || m_OEMSubCode == "Kodak E1035" || m_OEMSubCode == "Kodak i3250" || m_OEMSubCode == "Kodak i3450" || m_OEMSubCode == "Kodak E1030" || m_OEMSubCode == "Kodak E1040" || m_OEMSubCode == "Kodak S5160" || m_OEMSubCode == "Kodak S5180" || m_OEMSubCode == "Kodak S5210") && (m_ErrorTrapList.GetItem(eCondor_SettingID.eCondor_SettingID_Trap_TwainError).ActionCapabilities & 0x10) != 0 && errorTrap.Action == eCondor_TrapAction.eCondor_TrapAction_Abort && !m_HasImage && (eCondor_DialogReturn)obj == eCondor_DialogReturn.Condor_DialogReturn_Accept)
					{
						obj = eCondor_DialogReturn.Condor_DialogReturn_Retry;
					}
				}
				m_CondorSettings.SetSetting(Galtarix.CondorCentral.eCondor_SettingID.eCondor_SettingID_Condor_AutoResolveDialogClosed, ref obj, 0, 0);
			}
		}

		/// <summary>
		/// Only acts on a dialog left open by the early AutoRetry return; otherwise the call does
		/// nothing.
		/// </summary>
		public void Hide()
		{
			lock (m_Lock)
			{
				if (m_InAutoResolve)
				{
					m_InAutoResolve = false;
					m_AutoResolveDialog.Hide();
				}
			}
		}

		public void Terminate()
		{
			lock (m_Lock)
			{
				if (m_AutoResolveDialog != null)
				{
					m_AutoResolveDialog.Hide();
					m_AutoResolveDialog.Close();
				}
			}
		}

		/// <summary>
		/// Returns true only when the passed capability bit is set and the error allows the toggle.
		/// A TWAIN error allows it unless the OEM code is in the excluded list; one test there
		/// checks the sub-code. Any other error allows it unless it is compression or duplex
		/// unsupported. Example: capable with compression unsupported gives false.
		/// </summary>
		private bool GetARToggleEnable(bool ARToggleCapable)
		{
			bool result = false;
			if (ARToggleCapable)
			{
				if (m_ErrorTrap.ErrorID == eCondor_SettingID.eCondor_SettingID_Trap_TwainError)
				{
					if (m_OEMCode != "FUJITSU" && m_OEMCode != "BBH3200" && m_OEMSubCode != "HewlettPackard" && m_OEMCode != "RICOH" && m_OEMCode != "CANON" && m_OEMCode != "HP" && m_OEMCode != "EPSON" && m_OEMCode != "AVISION" && m_OEMCode != "PANASONIC" && m_OEMCode != "VISIONEER" && m_OEMCode != "XEROX" && m_OEMCode != "BROTHER" && m_OEMCode != "IBML" && m_OEMCode != "INOTEC")
					{
						result = true;
					}
				}
				else if (m_ErrorTrap.ErrorID != eCondor_SettingID.eCondor_SettingID_Trap_TwainCompressionUnsupported && m_ErrorTrap.ErrorID != eCondor_SettingID.eCondor_SettingID_Trap_TwainDuplexUnsupported)
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Refreshes the dialog for m_ErrorTrap, skipping the work when the ErrorID is already
		/// loaded. Only IgnoreOnce and Abort change the button states; any other action keeps the
		/// previous ones while the labels still update.
		/// </summary>
		private void Load()
		{
			if (m_ErrorTrap.ErrorID == m_LastErrorCode)
			{
				return;
			}
			m_LastErrorCode = m_ErrorTrap.ErrorID;
			string szSectionName = "KFXREGISTRY\\Registry\\HKEY_LOCAL_MACHINE\\Software\\Galtarix\\Condor";
			if (m_OEMCode == "")
			{
				string szKeyName = "OEMCODE";
				KCIOConfigParam.GetConfigParamStr(szSectionName, szKeyName, out m_OEMCode);
			}
			if (m_OEMSubCode == "")
			{
				string szKeyName = "OEMSUBCODE";
				KCIOConfigParam.GetConfigParamStr(szSectionName, szKeyName, out m_OEMSubCode);
			}
			Transaction((ControllerAction)delegate
			{
				RetryButtonLabel.Value = Resources.RetryCaption;
				if (m_ErrorTrap.Action == eCondor_TrapAction.eCondor_TrapAction_IgnoreOnce)
				{
					// IgnoreOnce leaves only Cancel clickable and switches the toggle on; bit 0x10
					// decides whether the toggle can be changed.
					CancelButton.Enabled = true;
					RetryButton.Enabled = false;
					AcceptButton.Enabled = false;
					ModifyButton.Enabled = false;
					AutoResolveToggle.Value = true;
					AutoResolveToggle.Enabled = GetARToggleEnable((m_ErrorTrap.ActionCapabilities & 0x10u) != 0);
				}
				else if (m_ErrorTrap.Action == eCondor_TrapAction.eCondor_TrapAction_Abort)
				{
					RetryButton.Enabled = true;
					CancelButton.Enabled = true;
					AcceptButton.Enabled = false;
					// Modify follows capability bit 4. Accept follows bit 1, or is enabled for any
					// TWAIN error unless the sub-code is one of the four excluded.
					ModifyButton.Enabled = (m_ErrorTrap.ActionCapabilities & 4u) != 0;
					AcceptButton.Enabled = ((m_ErrorTrap.ActionCapabilities & 1u) != 0 || (m_ErrorTrap.ErrorID == eCondor_SettingID.eCondor_SettingID_Trap_TwainError && m_OEMSubCode != "fiSeries" && m_OEMSubCode != "PFUPRO" && m_OEMSubCode != "BBH3200" && m_OEMSubCode != "HewlettPackard"));
					// These two unsupported-feature errors, and TWAIN errors under two OEM codes,
					// label Retry as OK.
					if (m_ErrorTrap.ErrorID == eCondor_SettingID.eCondor_SettingID_Trap_TwainCompressionUnsupported || m_ErrorTrap.ErrorID == eCondor_SettingID.eCondor_SettingID_Trap_TwainDuplexUnsupported)
					{
						RetryButtonLabel.Value = Resources.OK;
					}
					if (m_ErrorTrap.ErrorID == eCondor_SettingID.eCondor_SettingID_Trap_TwainError && (m_OEMCode == "PFUPRO" || m_OEMCode == "BBH3200"))
					{
						RetryButtonLabel.Value = Resources.OK;
					}
					AutoResolveToggle.Value = false;
					// Abort switches the toggle off; bit 8 decides whether it can be turned on.
					AutoResolveToggle.Enabled = GetARToggleEnable((m_ErrorTrap.ActionCapabilities & 8u) != 0);
				}
				// The text may come from a different trap entry than the ErrorID; see
				// GetTrapKeyForText.
				eCondor_SettingID trapKeyForText = GetTrapKeyForText(m_ErrorTrap);
				ErrorNameLabel.Value = m_ErrorTrapList.GetItem(trapKeyForText).ErrorName;
				MessageLabel.Value = m_ErrorTrapList.GetItem(trapKeyForText).ErrorResolveMsg;
				TitleLabel.Value = Resources.VrsAutoResolveTitle;
			});
		}

		/// <summary>
		/// Chooses which trap entry supplies the name and message, returning ErrorID unless a rule
		/// matches. Under the first two OEM codes, a TWAIN error with bit 0x10 set maps by action:
		/// Abort gives VrsOverrunResolve and IgnoreOnce gives its Ignore variant. The excluded
		/// sub-codes are the exception. Under the next OEM code, four sub-codes at Abort give
		/// VrsJamSepRollerProblem.
		/// </summary>
		private eCondor_SettingID GetTrapKeyForText(ErrorTrap errorTrap)
		{
			eCondor_SettingID result = errorTrap.ErrorID;
			if ((m_OEMCode == "FUJITSU" || m_OEMCode == "RICOH") && m_OEMSubCode != "PFUPRO" && m_OEMSubCode != "fiSeries" && errorTrap.ErrorID == eCondor_SettingID.eCondor_SettingID_Trap_TwainError)
			{
				if ((m_ErrorTrapList.GetItem(eCondor_SettingID.eCondor_SettingID_Trap_TwainError).ActionCapabilities & 0x10) == 0)
				{
					return result;
				}
				if (errorTrap.Action == eCondor_TrapAction.eCondor_TrapAction_Abort)
				{
					result = eCondor_SettingID.eCondor_SettingID_Trap_VrsOverrunResolve;
					return result;
				}
				if (errorTrap.Action != eCondor_TrapAction.eCondor_TrapAction_IgnoreOnce)
				{
					return result;
				}
				result = eCondor_SettingID.eCondor_SettingID_Trap_VrsOverrunResolveIgnore;
				return result;
			}
			if (m_OEMCode == "Kodak" && errorTrap.ErrorID == eCondor_SettingID.eCondor_SettingID_Trap_TwainError)
			{
				if ((m_OEMSubCode == "Kodak i5200V" || m_OEMSubCode == "Kodak i5600V" || m_OEMSubCode == "Kodak i5250V" || m_OEMSubCode == "Kodak i5650V") && (m_ErrorTrapList.GetItem(eCondor_SettingID.eCondor_SettingID_Trap_TwainError).ActionCapabilities & 0x10) != 0 && errorTrap.Action == eCondor_TrapAction.eCondor_TrapAction_Abort)
				{
					result = eCondor_SettingID.eCondor_SettingID_Trap_VrsJamSepRollerProblem;
				}
			}
			else if (errorTrap.Action == eCondor_TrapAction.eCondor_TrapAction_Abort)
			{
				if (errorTrap.ErrorID == eCondor_SettingID.eCondor_SettingID_Trap_TwainCompressionUnsupported)
				{
					result = eCondor_SettingID.eCondor_SettingID_Trap_TwainCompressionUnsupportedAbort;
				}
				else if (errorTrap.ErrorID == eCondor_SettingID.eCondor_SettingID_Trap_TwainDuplexUnsupported)
				{
					result = eCondor_SettingID.eCondor_SettingID_Trap_TwainDuplexUnsupportedAbort;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the raw scanner state, which the loop compares with m_LastErrorCode. A Null
		/// state hides the dialog, which ends the loop on its next pass.
		/// </summary>
		private void PollScanner(out eCondor_SettingID errorCode)
		{
			lock (m_Lock)
			{
				errorCode = (eCondor_SettingID)(object)m_CondorSettings.GetSetting(Galtarix.CondorCentral.eCondor_SettingID.eCondor_SettingID_Condor_ScannerState, 0, 0);
				if (errorCode == eCondor_SettingID.eCondor_SettingID_Null)
				{
					HideForm();
				}
				if (errorCode == eCondor_SettingID.eCondor_SettingID_TwainProduct_ReadyToNegotiate)
				{
					// With the toggle on, a ready scanner pushes Accept, so the trap resolves
					// without user input.
					if (m_AutoResolveDialog.Visible && AutoResolveToggle.Value)
					{
						AcceptButton.Push();
					}
				}
				else if (errorCode == eCondor_SettingID.eCondor_SettingID_Trap_UnknownButton && errorCode != m_LastErrorCode && m_AutoResolveDialog.Visible && AutoResolveToggle.Value)
				{
					CancelButton.Push();
				}
			}
		}

		/// <summary>
		/// Reacts only to value changes while a trap is loaded: on selects IgnoreOnce, off selects
		/// Abort.
		/// </summary>
		private void AutoResolveToggleAction(object sender, ChangedEventArgs e)
		{
			lock (m_Lock)
			{
				if (e.Changes.ValueChanged && m_LastErrorCode != eCondor_SettingID.eCondor_SettingID_Null)
				{
					if (AutoResolveToggle.Value)
					{
						m_ErrorTrap.Action = eCondor_TrapAction.eCondor_TrapAction_IgnoreOnce;
					}
					else
					{
						m_ErrorTrap.Action = eCondor_TrapAction.eCondor_TrapAction_Abort;
					}
					// Clearing the last code makes Load reset the button states for the new
					// action; the Pulse wakes the waiting loop so it sees the new action.
					m_LastErrorCode = eCondor_SettingID.eCondor_SettingID_Null;
					Load();
					System.Threading.Monitor.Pulse(m_Lock);
				}
			}
		}

		private void AcceptButtonAction(object sender, ChangedEventArgs e)
		{
			lock (m_Lock)
			{
				if (e.Changes.Pushed)
				{
					m_ReturnCode = eCondor_DialogReturn.Condor_DialogReturn_Accept;
					HideForm();
				}
			}
		}

		/// <summary>
		/// Cancel reports Abort, not the Cancel value that m_ReturnCode starts with.
		/// </summary>
		private void CancelButtonAction(object sender, ChangedEventArgs e)
		{
			lock (m_Lock)
			{
				if (e.Changes.Pushed)
				{
					m_ReturnCode = eCondor_DialogReturn.Condor_DialogReturn_Abort;
					HideForm();
				}
			}
		}

		/// <summary>
		/// Interactive is the code reported for the Modify button.
		/// </summary>
		private void ModifyButtonAction(object sender, ChangedEventArgs e)
		{
			lock (m_Lock)
			{
				if (e.Changes.Pushed)
				{
					m_ReturnCode = eCondor_DialogReturn.Condor_DialogReturn_Interactive;
					HideForm();
				}
			}
		}

		private void RetryButtonAction(object sender, ChangedEventArgs e)
		{
			lock (m_Lock)
			{
				if (e.Changes.Pushed)
				{
					m_ReturnCode = eCondor_DialogReturn.Condor_DialogReturn_Retry;
					HideForm();
				}
			}
		}

		/// <summary>
		/// Every caller holds m_Lock, which Pulse needs. Detaching the owner and re-enabling it
		/// hands input back to the owner form.
		/// </summary>
		private void HideForm()
		{
			m_AutoResolveDialog.Hide();
			if (m_AutoResolveDialog.Owner != null)
			{
				Form owner = m_AutoResolveDialog.Owner;
				m_AutoResolveDialog.Owner = null;
				owner.Enabled = true;
			}
			System.Threading.Monitor.Pulse(m_Lock);
		}
	}
}
