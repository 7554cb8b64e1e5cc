/*
 * Drives the auto-resolve dialog: the constructor registers the cancel and ignore buttons with
 * their handlers and the two labels with none, Load copies the manager's current item into the
 * labels, and the button handlers then change labels and state. The ignored flag is not kept here
 * but read and written through the AutoResolveManager, so it is shared with anything else using
 * that manager.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit.Controllers;

namespace Galtarix.Eclipse.Toolkit
{
  public class AutoResolveDialogManager : DialogManager
  {
    private AutoResolveManager m_autoResolveManager;

    public AutoResolveDialogManager(AutoResolveManager autoResolveManager)
    {
      m_autoResolveManager = autoResolveManager;

      this.DoInAction(delegate()
      {
        AddController(CancelButton, CancelButtonAction);
        AddController(IgnoreButton, IgnoreButtonAction);
        AddController(ConditionLabel, null);
        AddController(MessageLabel, null);
      });
    }

    /// <summary>
    /// Does nothing when no form is attached; otherwise it sets the OK result before closing and
    /// then clears Form, so a second call returns at once.
    /// </summary>
    public void CloseDialog()
    {
      if (Form != null)
      {
        Form.DialogResult = DialogResult.OK;
        Form.Hide();
        Form.Close();
        this.Form = null;
        return;
      }
    }

    public bool AutoResolveIgnored
    {
      get { return m_autoResolveManager.AutoResolveIgnored; }
      set { m_autoResolveManager.AutoResolveIgnored = value; }
    }

    /// <summary>
    /// Set by Load; IgnoreButtonAction reads its IgnoredMessage, so Load must run before the ignore
    /// button can be pushed.
    /// </summary>
    public AutoResolveItem CurrentAutoResolveItem;

    #region AutoResolve UI Controllers
    public ButtonController CancelButton
    {
      get { return m_CancelButton; }
    }
    private ButtonController m_CancelButton = new ButtonController();

    public ButtonController IgnoreButton
    {
      get { return m_IgnoreButton; }
    }
    private ButtonController m_IgnoreButton = new ButtonController();

    public LabelSetting MessageLabel
    {
      get { return m_MessageLabel; }
    }
    private LabelSetting m_MessageLabel = new LabelSetting(Resources.AutoResolve);

    public LabelSetting ConditionLabel
    {
      get { return m_ConditionLabel; }
    }
    private LabelSetting m_ConditionLabel = new LabelSetting(Resources.AutoResolve);

    /// <summary>
    /// Set once cancel starts closing the form, so a further Pushed change does not call Close
    /// again.
    /// </summary>
    private bool m_FormClosing;

    #endregion

    public void Load()
    {
      Transaction(delegate()
      {
        CurrentAutoResolveItem = m_autoResolveManager.CurrentAutoResolveItem;
        MessageLabel.Value = CurrentAutoResolveItem.ErrorMessage;
        ConditionLabel.Value = String.Format(Resources.AutoResolveForError, CurrentAutoResolveItem.ErrorCondition);

        // When the item's error code is -306 and ignoring was already chosen, the dialog opens in
        // the same state IgnoreButtonAction leaves it in: suffixed condition text, ignored message
        // and ignore button disabled.
        if (CurrentAutoResolveItem.ErrorCode == -306 && AutoResolveIgnored)
        {
          ConditionLabel.Value += Resources.DashIgnored;
          IgnoreButton.Enabled = false;
          MessageLabel.Value = CurrentAutoResolveItem.IgnoredMessage;
        }
      });
    }

    #region AutoResolve UI Event Handlers
    private void IgnoreButtonAction(object sender, ChangedEventArgs e)
    {
      if (e.Changes.Pushed && AutoResolveIgnored == false)
      {
        ConditionLabel.Value += Resources.DashIgnored;
        MessageLabel.Value = CurrentAutoResolveItem.IgnoredMessage;
        IgnoreButton.Enabled = false;
        AutoResolveIgnored = true;
      }
    }

    private void CancelButtonAction(object sender, ChangedEventArgs e)
    {
      if (e.Changes.Pushed && m_FormClosing == false)
      {
        m_FormClosing = true;
        Form.Close();
      }
    }

    #endregion

  }
}
