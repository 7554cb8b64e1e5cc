/*
 * Tracks scanner error codes during a scan and decides whether each one opens, keeps or closes an
 * auto-resolve prompt, which asks the user to fix a condition such as a paper jam. StartScan
 * resets all error state and builds the list of resolvable errors from the scanner's capabilities
 * and settings. CheckAutoResolveError is then given each error code; it returns true when that
 * error is, or has just become, the one being auto-resolved, and false otherwise. The dialog is
 * created and shown on the UI thread through ToolkitManager. When the dialog closes,
 * AutoResolveClosed resets the current error and pulses m_Lock, which lets CloseAutoResolveDialog
 * return from its wait. The remaining classes are event-argument types that carry scanner,
 * settings and error data to handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit.ScannerSetting;
using Galtarix.Eclipse.Toolkit.Pages;
using System.Threading;
using Galtarix.Eclipse.Toolkit;

namespace Galtarix.Eclipse.Toolkit
{
    public class AutoResolveManager
    {
        /// <summary>
        /// Raised through ToolkitManager.RaiseEvent when a new item becomes current, carrying that
        /// item and the page that hit the error.
        /// </summary>
        public event EventHandler<AutoResolveArgs> AutoResolveStarted;
        /// <summary>
        /// Raised from AutoResolveClosed with the item that was current and whether the dialog was
        /// canceled.
        /// </summary>
        public event EventHandler<AutoResolveArgs> AutoResolveFinished;

        /// <summary>
        /// Guards all the error state below, and is also the monitor that CloseAutoResolveDialog
        /// waits on and AutoResolveClosed pulses.
        /// </summary>
        private object m_Lock = new object();


        private ScannerSettings m_ScannerSettings;
        private ScannerCapabilities m_ScannerCapabilities;
        /// <summary>
        /// Rebuilt by BuildAutoResolveList on each StartScan, and holds only errors whose
        /// capability lists include ErrorAction.AutoResolve.
        /// </summary>
        private List<AutoResolveItem> m_AutoResolveItemList = new List<AutoResolveItem>();

        private AutoResolveItem m_CurrentAutoResolveItem;

        /// <summary>
        /// Holds ScanningError.NoError while no auto-resolve is active; otherwise holds the error
        /// code that the current prompt is handling.
        /// </summary>
        private int m_CurrentErrorCode;

        /// <summary>
        /// Set when the user cancels the dialog. While it is set, CheckAutoResolveError returns
        /// true for every error until a NoError code clears it.
        /// </summary>
        private bool m_Canceled = false;
        /// <summary>
        /// Cleared when a new auto-resolve starts from the no-error state; otherwise it changes
        /// only through AutoResolveIgnored.
        /// </summary>
        private bool m_Ignored = false;

        /// <summary>
        /// Replaced with a new instance each time the dialog is shown; CloseAutoResolveDialog
        /// closes whichever instance is current.
        /// </summary>
        public AutoResolveDialogManager m_AutoResolveDialogManager;

        /// <summary>
        /// False only between showing the dialog and AutoResolveClosed; CloseAutoResolveDialog
        /// waits until it is true again.
        /// </summary>
        private bool m_Closed;

        public int CurrentErrorCode
        {
            get { return m_CurrentErrorCode; }
        }

        public AutoResolveItem CurrentAutoResolveItem
        {
            get { return m_CurrentAutoResolveItem; }
        }

        public bool AutoResolveCanceled
        {
            get { return m_Canceled; }
        }

        public bool AutoResolveIgnored
        {
            get { return m_Ignored; }
            set { m_Ignored = value; }
        }

        /// <summary>
        /// Call this before CheckAutoResolveError for a scan: it stores the settings and
        /// capabilities that BuildAutoResolveList reads, and it clears error, cancel and ignore
        /// state left from a previous scan.
        /// </summary>
        public void StartScan(ScannerSettings settings, ScannerCapabilities capabilities)
        {
            m_ScannerSettings = settings;
            m_ScannerCapabilities = capabilities;
            m_CurrentErrorCode = 0;
            m_CurrentAutoResolveItem = null;
            m_Ignored = false;
            m_Canceled = false;
            // Marked closed because no dialog is open yet, so a later CloseAutoResolveDialog does
            // not wait.
            m_Closed = true;

            BuildAutoResolveList();
        }

        /// <summary>
        /// Returns false for NoError and for errors that have no usable item. Example: PaperJam is
        /// active and Multifeed arrives. The codes differ and RetryOnErrorCode is false, so the
        /// list is searched. Because an error is already active, a Multifeed item takes over even
        /// if its setting is not AutoResolve: the jam prompt is closed and the Multifeed prompt is
        /// shown.
        /// </summary>
        public bool CheckAutoResolveError(int errorCode, Page page)
        {

            // Held for the whole decision so that the error state cannot change partway through
            // from another thread calling into this class.
            lock (m_Lock)
            {
                // No error exit
                if (errorCode == (int)ScanningError.NoError)
                {
                    // Reset canceled flag. Canceled status must be
                    // reset if error state has been left.
                    m_Canceled = false; 
                    // Close Autoresolve if it is showing, and reset error state
                    if (m_CurrentErrorCode != (int)ScanningError.NoError)
                    {
                        CloseAutoResolve();
                    }

                    return false;
                }

                // window closed exit
                if (m_Canceled)
                {
                    // After a cancel, every error is reported as handled without reopening the
                    // dialog, until a NoError code arrives.
                    return true;
                }

                if (m_CurrentErrorCode == errorCode)
                {
                    // error is already being managed, nothing to do
                    return true;
                }
                else if (m_CurrentErrorCode != (int)ScanningError.NoError && RetryOnErrorCode(errorCode))
                {
                    // window is already being shown, nothing to do
                    return true;

                }
                else
                {
                    // else we need to check against our current list.
                    foreach (var item in m_AutoResolveItemList)
                    {
                        // is this item in the list of possible items we can Autoresolve?
                        if (item.ErrorCode == errorCode)
                        {
                            // An item whose setting is not AutoResolve takes over only while
                            // another error is already active. From the no-error state it falls
                            // through to CloseAutoResolve and returns false.
                            if (item.AutoResolve || m_CurrentErrorCode != (int)ScanningError.NoError)  // if autoresolve, or window is already showing
                            {
                                // Coming from no error, stale cancel and ignore flags are cleared.
                                // Otherwise the prompt for the previous error is closed first, so
                                // it is not left open when the new one is shown.
                                if (m_CurrentErrorCode == (int)ScanningError.NoError)
                                {
                                    // Reset canceled flag. Canceled status must be 
                                    // reset if error state has been left and entered again.
                                    m_Canceled = false;
                                    m_Ignored = false;
                                }
                                else
                                {
                                    CloseAutoResolve();
                                }

                                // set our current item
                                m_CurrentAutoResolveItem = item;
                                // set our current error code now
                                m_CurrentErrorCode = errorCode;

                                // start our events going so the UI can get our dialogs up and going
                                RaiseAutoResolveStarted(page);                                

                                // don't create a dialog if we are folder scanning.
                                if (!ScannerSource.UsingFolderScan)
                                {
                                    // On the UI thread this blocks in ShowDialog until the dialog
                                    // closes; off it, the call returns as soon as the show is
                                    // queued.
                                    ShowAutoResolveDialog(page);
                                }

                                // we have an item we need to autoresolve
                                return true;
                            }
                        }
                    }
                    // it was another error that we don't know how to deal with.
                    // close up the autoresolve window if it is open
                    CloseAutoResolve();

                    // we don't have an item that we can auto resolve
                    return false;
                }
            }
        }
        /// <summary>
        /// In folder scans no dialog exists, so AutoResolveClosed is called directly; otherwise the
        /// dialog is closed and this call waits for it.
        /// </summary>
        public void CloseAutoResolve()
        {
            lock (m_Lock)
            {
                if (ScannerSource.UsingFolderScan) 
                {
                    AutoResolveClosed(false);
                }
                else
                {
                    CloseAutoResolveDialog();
                }
                // Reset here as well, because CloseAutoResolveDialog does nothing when no dialog
                // manager exists, so AutoResolveClosed may not have run.
                m_CurrentErrorCode = (int)ScanningError.NoError;
                m_CurrentAutoResolveItem = null;
            }
        }

        /// <summary>
        /// Parameterless delegate type used to wrap lambdas for ToolkitManager.Invoke and
        /// BeginInvoke.
        /// </summary>
        delegate void DoDialogMethod();

        /// <summary>
        /// Creates the form synchronously on the UI thread so it exists before the show step, then
        /// shows it modally. The show is queued if the caller is not on the UI thread.
        /// </summary>
        private void ShowAutoResolveDialog(Page page)
        {
            // create a new AutoResolveDialogManager each time the dialog is shown
            m_AutoResolveDialogManager = new AutoResolveDialogManager(this);
            // don't load if it is being shown
            // NOTE: this is an important operation, as position of the window is restored here.
            m_AutoResolveDialogManager.Load();

            // Cleared before the dialog opens, so CloseAutoResolveDialog waits for
            // AutoResolveClosed instead of returning at once.
            m_Closed = false;

            Form autoResolveDialog = null;
            if (ToolkitManager.InvokeRequired)
            {
                // Invoke blocks until the UI thread has created the form, so autoResolveDialog is
                // set before the show step below uses it.
                ToolkitManager.Invoke(new DoDialogMethod(() =>
                        autoResolveDialog = ToolkitManager.CreateAutoResolveDialog(m_AutoResolveDialogManager)));
            }
            else
            {
                autoResolveDialog = ToolkitManager.CreateAutoResolveDialog(m_AutoResolveDialogManager);
            }
            // we don't need to wait as we just want the window to show

            if (ToolkitManager.InvokeRequired)
            {
                // BeginInvoke does not wait, so CheckAutoResolveError returns and releases m_Lock
                // while the modal dialog stays open on the UI thread.
                ToolkitManager.BeginInvoke(new DoDialogMethod(() =>
                {
                    // The dialog is owned by the current control when one is set, and has no owner
                    // otherwise.
                    var result = ToolkitManager.CurrentControl == null ?
                        autoResolveDialog.ShowDialog() :
                        autoResolveDialog.ShowDialog(ToolkitManager.CurrentControl);

                    // Every result other than Cancel counts as a normal close.
                    AutoResolveClosed(result == DialogResult.Cancel);
                }));
            }
            else
            {
                var result = ToolkitManager.CurrentControl == null ?
                    autoResolveDialog.ShowDialog() :
                    autoResolveDialog.ShowDialog(ToolkitManager.CurrentControl);

                AutoResolveClosed(result == DialogResult.Cancel);
            }
        }

        /// <summary>
        /// Runs when the dialog closes, or directly in folder scans, and resets the error state so
        /// the next error starts fresh.
        /// </summary>
        private void AutoResolveClosed(bool canceled)
        {
            lock (m_Lock)
            {
                m_Canceled = canceled;
                // Raised before the item is cleared, so the event arguments still carry the item.
                RaiseAutoResolveFinished();
                m_CurrentAutoResolveItem = null;
                m_CurrentErrorCode = (int)ScanningError.NoError;
                m_Closed = true;
                // Wakes a thread that is blocked in the wait loop of CloseAutoResolveDialog.
                Monitor.Pulse(m_Lock);
            }
        }

        private void CloseAutoResolveDialog()
        {
            lock (m_Lock)
            {
                if (m_AutoResolveDialogManager != null)
                {
                    if (ToolkitManager.InvokeRequired)
                    {
                        // Captured in a local so that the queued close acts on this manager even
                        // if the field is replaced before the close runs.
                        var dialogManager = m_AutoResolveDialogManager;
                        ToolkitManager.BeginInvoke(new DoDialogMethod(() =>
                                dialogManager.CloseDialog()));
                    }
                    else
                    {
                        m_AutoResolveDialogManager.CloseDialog();
                    }
                    // Monitor.Wait releases m_Lock while waiting, so the UI thread can enter
                    // AutoResolveClosed, set m_Closed and pulse. The loop rechecks the flag after
                    // each wake.
                    while(!m_Closed)
                    {
                        Monitor.Wait(m_Lock);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when a new code is treated as a follow-on of the error already shown, so
        /// the current dialog stays up. Most rules apply only to specific scanner models matched by
        /// name. Example: with Multifeed current and PaperJam arriving, the result is true for any
        /// scanner.
        /// </summary>
        private bool RetryOnErrorCode(int errorCode)
        {
            // Scanner names are matched by substring, so any name containing the text matches.
            if (ScannerSource.CurrentScanner.ScannerInfo.ScannerName.Contains("Bell & Howell 8000")
                && errorCode == (int)ScanningError.NotOnTop && m_CurrentErrorCode != (int)ScanningError.NoError)
            {
                return true;
            }

            if (ScannerSource.CurrentScanner.ScannerInfo.ScannerName.Contains("Bell & Howell 8000")
                && errorCode == (int)ScanningError.DoubleFeed && m_CurrentErrorCode == (int)ScanningError.PaperJam)
            {
                return true;
            }

            if (errorCode == (int)ScanningError.PaperJam && m_CurrentErrorCode == (int)ScanningError.Multifeed)
            {
                return true;
            }

            if (ScannerSource.CurrentScanner.ScannerInfo.ScannerName.Contains("HP Scanjet 7000")
                && errorCode == (int)ScanningError.NotOnTopHp && m_CurrentErrorCode == (int)ScanningError.PaperJam)
            {
                return true;
            }

            if (ScannerSource.CurrentScanner.ScannerInfo.ScannerName.Contains("Epson GT-S80")
                && errorCode == (int)ScanningError.NotOnTopHp && m_CurrentErrorCode != (int)ScanningError.NoError)
            {
                return true;
            }

            return false;
        }

        private void RaiseAutoResolveStarted(Page page)
        {
            ToolkitManager.RaiseEvent(AutoResolveStarted, this,
                    new AutoResolveArgs(m_CurrentAutoResolveItem, page));
        }

        private void RaiseAutoResolveFinished()
        {
            ToolkitManager.RaiseEvent(AutoResolveFinished, this,
                    new AutoResolveArgs(m_CurrentAutoResolveItem) { Canceled = m_Canceled });
        }


        /// <summary>
        /// Each item's second argument records whether the user's setting for that error is
        /// AutoResolve. CheckAutoResolveError uses that value to decide whether the item can start
        /// a prompt from the no-error state.
        /// </summary>
        private void BuildAutoResolveList()
        {

            // clear our current item
            m_CurrentAutoResolveItem = null;

            // Cleared so that items built from a previous scan's capabilities do not remain.
            m_AutoResolveItemList.Clear();

            /* the order of the items (for UI display reasons) shown is as follows:
             * Out of Paper (optional)
             * Paper Jam (option)
             * Cover Open (option)
             * Multifeed (recommended)
             */

            if (m_ScannerCapabilities.OutOfPaperActions.Contains(ErrorAction.AutoResolve))
            {
                // out of paper
                m_AutoResolveItemList.Add(new AutoResolveItem(-37,
                    m_ScannerSettings.OutOfPaperAction == ErrorAction.AutoResolve,
                    Resources.OutOfPaper,
                    Resources.LoadMorePaper,
                    false,
                    null));
            }
            if (m_ScannerCapabilities.PaperJamActions.Contains(ErrorAction.AutoResolve))
            {
                // paper jam
                m_AutoResolveItemList.Add(new AutoResolveItem((int)ScanningError.PaperJam,
                    m_ScannerSettings.PaperJamAction == ErrorAction.AutoResolve,
                    Resources.PaperJam,
                    Resources.ClearPaperJam,
                    false,
                    null));
            }

            if (m_ScannerCapabilities.CoverOpenActions.Contains(ErrorAction.AutoResolve))
            {
                // cover open
                m_AutoResolveItemList.Add(new AutoResolveItem((int)ScanningError.CoverOpen,
                    m_ScannerSettings.CoverOpenAction == ErrorAction.AutoResolve,
                    Resources.CoverOpen,
                    Resources.CloseScannerCover,
                    false,
                    null));
            }

            // Multifeed needs detection both supported and enabled, AutoResolve among its actions,
            // and a model not excluded by CanAutoResolveMF4CurrentScanner.
            if (m_ScannerCapabilities.MultiFeedDetectCap && m_ScannerSettings.MultiFeedDetect
                && m_ScannerCapabilities.MultiFeedActions.Contains(ErrorAction.AutoResolve)
                && CanAutoResolveMF4CurrentScanner())
            {
                // When the current scanner reports IsHVRSAndCanIgnoreMF, this item gets different
                // instruction text and a true flag. It also always gets an ignored-message
                // resource, where the other items pass false and null.
                m_AutoResolveItemList.Add(new AutoResolveItem((int)ScanningError.Multifeed,
                    m_ScannerSettings.MultiFeedAction == ErrorAction.AutoResolve,
                    Resources.Multifeed,
                    ScannerSource.CurrentScanner.IsHVRSAndCanIgnoreMF ? Resources.LoadPagesForRescanHVRS : Resources.LoadPagesForRescan,
                    ScannerSource.CurrentScanner.IsHVRSAndCanIgnoreMF,
                    Resources.MultifeedIgnored));
            }
        }

        /// <summary>
        /// Checks if autoresolve can be available for MF for the scanner.
        /// </summary>
        private bool CanAutoResolveMF4CurrentScanner()
        {
            // Kodak: can't do it for i1860 and i1840 since MF localization is included in the image
            if (m_ScannerCapabilities.ScannerName.Equals("Kodak i1860") || m_ScannerCapabilities.ScannerName.Equals("Kodak i1840"))
            {
                return false;
            }

            // InoTec scamax 4xx can't do it since MF localization is included in the image
            if (m_ScannerCapabilities.ScannerName.StartsWith("InoTec scamax 4"))
            {
                return false;
            }

            /* 
             * Kodak i7 scanners: can't do it for models whose name ends in 0
             * since MF localization is included in the image
             */
            if (m_ScannerCapabilities.ScannerName.StartsWith("Kodak i7") && m_ScannerCapabilities.ScannerName.EndsWith("0"))
            {
                // Example: a name with this prefix that ends in 0 is excluded, while the same
                // prefix ending in any other character reaches return true.
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Error event data with a code and a message. Cancel starts as true unless a handler sets it
    /// otherwise.
    /// </summary>
    public class ErrorArgs : EventArgs
    {
        private int m_KerrCode;
        private string m_Message = String.Empty;
        private bool m_Cancel = true;

        public ErrorArgs(int kerrCode, string message)
        {
            m_KerrCode = kerrCode;
            m_Message = message;
        }

        public int KerrCode
        {
            get { return m_KerrCode; }
            set { m_KerrCode = value; }
        }
        public string Message
        {
            get { return m_Message; }
            set { m_Message = value; }
        }
        public bool Cancel
        {
            get { return m_Cancel; }
            set { m_Cancel = value; }
        }

    }

    /// <summary>
    /// Event when file containing a completed scanned sheet is available
    /// </summary>
    public class SheetAvailableEventArgs : EventArgs
    {
        public Sheet m_sheet = null;
        public SheetAvailableEventArgs(Sheet sheet)
        {
            m_sheet = sheet;
        }
    }

    public class ScanErrorArgs : ErrorArgs
    {
        private ScannerSource m_ScannerSource;
        private FolderScan m_FolderScan;
        private string m_Message = String.Empty;

        public ScanErrorArgs(ScannerSource scannerSource, int kerrCode, string message, FolderScan folderScan)
            : base(kerrCode, message)
        {
            m_ScannerSource = scannerSource;
            m_FolderScan = folderScan;
        }

        public ScannerSource ScannerSource
        {
            get { return m_ScannerSource; }
        }

        public FolderScan FolderScan
        {
            get { return m_FolderScan; }
            set { m_FolderScan = value; }
        }
    }

    public class ScannerInfoArgs : EventArgs
    {
        private ScannerInfo m_scannerInfo;

        public ScannerInfoArgs(ScannerInfo scannerInfo)
        {
            m_scannerInfo = scannerInfo;
        }
        public ScannerInfo ScannerInfo
        {
            get { return m_scannerInfo; }
        }
        public string ScannerName
        {
            // Reads through the stored ScannerInfo, so it throws if the args were built with null.
            get { return m_scannerInfo.ScannerName; }
        }
    }

    class ScannerListArgs
    {
        private List<ScannerInfo> m_scannerList;

        public ScannerListArgs(List<ScannerInfo> scannerList)
        {
            // Keeps the caller's list as given, with no copy, so later changes to that list show
            // through ScannerList.
            m_scannerList = scannerList;
        }
        public List<ScannerInfo> ScannerList
        {
            get { return m_scannerList; }
        }
    }

    public class ScannerSelectedArgs : ScannerInfoArgs
    {
        private bool m_Canceled;

        public ScannerSelectedArgs(ScannerInfo scannerInfo)
            : base(scannerInfo)
        { }

        public bool Canceled
        {
            get { return m_Canceled; }
            set { m_Canceled = value; }
        }
    }
    /// <summary>
    /// Event when ScannerSource has been changed
    /// </summary>
    public class ScannerSourceArgs : EventArgs
    {
        private ScannerSource m_ScannerSource;

        private ScanStatus m_ScanStatus;

        /// <summary>
        /// With this overload, ScanStatus keeps its default value until it is set.
        /// </summary>
        public ScannerSourceArgs(ScannerSource scannerSource)
        {
            m_ScannerSource = scannerSource;
        }

        public ScannerSourceArgs(ScannerSource scannerSource, ScanStatus scanStatus)
        {
            m_ScannerSource = scannerSource;
            m_ScanStatus = scanStatus;
        }

        public ScannerSource ScannerSource
        {
            get { return m_ScannerSource; }
        }
        public ScannerInfo ScannerInfo
        {
            // Read from the source at access time, so a null source throws here and in
            // ScannerName.
            get { return m_ScannerSource.ScannerInfo; }
        }
        public string ScannerName
        {
            get { return m_ScannerSource.ScannerInfo.ScannerName; }
        }

        public ScanStatus ScanStatus
        {
            get { return m_ScanStatus; }
            set { m_ScanStatus = value; }
        }
    }

    /// <summary>
    /// Event for changes in scanner settings
    /// </summary>
    public class SettingsArgs : EventArgs
    {
        private ScannerSource m_scannerSource;

        public SettingsArgs(ScannerSource scannerSource)
        {
            m_scannerSource = scannerSource;
        }

        public ScannerSettings Settings
        {
            // Read from the source at access time, so it reflects changes made after the args were
            // created.
            get { return m_scannerSource.ScannerSettings; }
        }
        public ScannerSource ScannerSource
        {
            get { return m_scannerSource; }
        }

        public ScannerInfo ScannerInfo
        {
            get { return m_scannerSource.ScannerInfo; }
        }
        public string ScannerName
        {
            get { return m_scannerSource.ScannerInfo.ScannerName; }
        }
    }
    public class ScannersFoundEventArgs : EventArgs
    {
        public List<ScannerInfo> ScannerInfoList;

        public ScannersFoundEventArgs(List<ScannerInfo> scannerInfos)
        {
            // Copies the given list, so later changes to the caller's list do not affect these
            // args; a null list makes AddRange throw.
            ScannerInfoList = new List<ScannerInfo>();
            ScannerInfoList.AddRange(scannerInfos);
        }
    }
}
