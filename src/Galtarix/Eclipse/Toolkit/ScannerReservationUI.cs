/*
 * Gives callers one object for finding, selecting and reserving a scanner, over the static
 * ScannerSource state. Its reservation events and CurrentScanner forward to ScannerSource, so a
 * handler added here is attached to the shared static event. FindReserve accepts an already
 * reserved scanner first, then a name match, then a lone scanner, and only then falls to
 * SelectReserve. SelectReserve matches quietly by name or shows a list dialog. Both paths end in
 * Reserve, which reuses the current source when the names match.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Finds the connected scanners, selects one (by name, or in a selection dialog) and reserves
    /// it as the current scanner, telling its listeners of each step.
    /// </summary>
    public class ScannerReservationUI
    {
        /// <summary>
        /// These six events add and remove handlers directly on ScannerSource's static events, so
        /// this class never raises them itself.
        /// </summary>
        public event EventHandler FindingScanners
        {
            add { ScannerSource.FindingScanners += value; }
            remove { ScannerSource.FindingScanners -= value; }
        }

        public event EventHandler<ScannersFoundEventArgs> ScannersFound
        {
            add { ScannerSource.ScannersFound += value; }
            remove { ScannerSource.ScannersFound -= value; }
        }

        public event EventHandler<ScannerSourceArgs> ReservingScanner
        {
            add { ScannerSource.ReservingScanner += value; }
            remove { ScannerSource.ReservingScanner -= value; }
        }

        public event EventHandler<ScannerSourceArgs> ReserveScannerFailed
        {
            add { ScannerSource.ReserveScannerFailed += value; }
            remove { ScannerSource.ReserveScannerFailed -= value; }
        }

        public event EventHandler<ScannerSourceArgs> ScannerReserved
        {
            add { ScannerSource.ScannerReserved += value; }
            remove { ScannerSource.ScannerReserved -= value; }
        }

        public event EventHandler<ScannerSourceArgs> ScannerUnreserved
        {
            add { ScannerSource.ScannerUnreserved += value; }
            remove { ScannerSource.ScannerUnreserved -= value; }
        }

        public event EventHandler SelectingScanner;
        public event EventHandler ScannerSelectionCanceled;
        public event EventHandler<ScannerSelectedArgs> ScannerSelected;

        /// <summary>
        /// Raised when a scanner has been found or selected and is reserved.
        /// </summary>
        public event EventHandler<ScannerSourceArgs> ScannerResolved;

        public ScannerSource CurrentScanner
        {
            get { return ScannerSource.CurrentScanner; }
            set { ScannerSource.CurrentScanner = value; }
        }

        public static List<ScannerInfo> FindScanners()
        {
            return ScannerSource.FindSources();
        }

        /// <summary>
        /// Reserves the named scanner, or the only one found; with no name that is found among
        /// several, the user selects one (or, with quiet selection, none is: NotFound).
        /// </summary>
        public ScanStatus FindReserve(string scannerName)
        {
            // A reserved current scanner answers a request with no name, or one naming it in any
            // letter case, without searching or raising any event.
            if (CurrentScanner != null && CurrentScanner.IsReserved() && (scannerName == null || SameName(CurrentScanner.Name, scannerName)))
                return ScanStatus.Reserved;

            // A cached list from an earlier search is reused, and only an empty cache causes a new
            // search. A null name makes the Find predicate false for every entry, so only a list
            // of exactly one scanner resolves without selection. For example, two scanners and a
            // null name leave found null and go to SelectReserve.
            List<ScannerInfo> scanners = ScannerSource.ScannerList.Count > 0 ? ScannerSource.ScannerList : FindScanners();
            ScannerInfo found = scanners.Find(info => scannerName != null && SameName(info.ScannerName, scannerName));
            if (found == null && scanners.Count == 1)
                found = scanners[0];
            return (found != null) ? Reserve(found) : SelectReserve(scannerName);
        }

        /// <summary>
        /// Lets the user select a scanner, the named one first, and reserves it.
        /// </summary>
        public ScanStatus SelectReserve(string scannerName)
        {
            // This path always searches afresh instead of using the cached list, after telling
            // listeners selection has begun.
            ToolkitManager.RaiseEvent(SelectingScanner, this, EventArgs.Empty);
            List<ScannerInfo> scanners = FindScanners();
            ScannerInfo selected;
            // With quiet selection no dialog appears and only a name match counts, so a null name
            // or no match returns NotFound without raising ScannerSelectionCanceled.
            if (ScanManager.QuietScannerSelection)
            {
                selected = scanners.Find(info => scannerName != null && SameName(info.ScannerName, scannerName));
                if (selected == null)
                    return ScanStatus.NotFound;
            }
            else
            {
                selected = ShowSelectionDialog(scanners, scannerName);
            }

            // A ScannerSelected listener may set Canceled on the args. args stays null only when
            // selected is null, and the || short-circuit then skips reading args.Canceled.
            ScannerSelectedArgs args = null;
            if (selected != null)
            {
                args = new ScannerSelectedArgs(selected);
                ToolkitManager.RaiseEvent(ScannerSelected, this, args);
            }
            if (selected == null || args.Canceled)
            {
                ToolkitManager.RaiseEvent(ScannerSelectionCanceled, this, EventArgs.Empty);
                return ScanStatus.Canceled;
            }
            return Reserve(selected);
        }

        /// <summary>
        /// Reserves the scanner; a reservation that a ScannerReserved listener undid is Canceled.
        /// </summary>
        public ScanStatus Reserve(ScannerInfo scannerInfo)
        {
            // Reusing CurrentScanner when the names match avoids making a second source for a
            // scanner already held.
            ScannerSource source = (CurrentScanner != null && SameName(CurrentScanner.Name, scannerInfo.ScannerName))
                ? CurrentScanner : new ScannerSource(scannerInfo);
            ScanStatus status = source.Reserve();
            // Any status other than Reserved from source.Reserve, such as ScannerInUse, is
            // returned without raising ScannerResolved.
            if (status == ScanStatus.Reserved && !source.IsReserved())
                status = ScanStatus.Canceled;
            if (status == ScanStatus.Reserved)
                ToolkitManager.RaiseEvent(ScannerResolved, this, new ScannerSourceArgs(source, status));
            return status;
        }

        public void Unreserve()
        {
            if (CurrentScanner != null)
                CurrentScanner.Unreserve();
        }

        /// <summary>
        /// Case-insensitive ordinal comparison: two nulls count as equal, while a null against any
        /// name does not.
        /// </summary>
        private static bool SameName(string name, string other)
        {
            return string.Compare(name, other, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// List rows are added in the order of scanners, so the list's selected index maps straight
        /// to an index in scanners.
        /// </summary>
        private static ScannerInfo ShowSelectionDialog(List<ScannerInfo> scanners, string scannerName)
        {
            using (Form form = new Form())
            {
                ListBox list = new ListBox();
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                Button cancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
                form.Text = ToolkitManager.ApplicationName;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = form.MinimizeBox = form.ShowInTaskbar = false;
                form.ClientSize = new Size(320, 220);
                list.SetBounds(12, 12, 296, 160);
                ok.SetBounds(142, 182, 80, 26);
                cancel.SetBounds(228, 182, 80, 26);
                foreach (ScannerInfo info in scanners)
                    list.Items.Add(info.ScannerName);
                // FindIndex gives -1 for no match or a null name, and Math.Max turns that into 0,
                // so the named scanner is preselected or else the first.
                int preferred = scanners.FindIndex(info => scannerName != null && SameName(info.ScannerName, scannerName));
                if (list.Items.Count > 0)
                    list.SelectedIndex = Math.Max(0, preferred);
                // Setting DialogResult on the modal form closes it as OK, with the double-clicked
                // row selected.
                list.DoubleClick += delegate { form.DialogResult = DialogResult.OK; };
                form.Controls.AddRange(new Control[] { list, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // Cancel, closing the window, or OK on an empty list all return null, which
                // SelectReserve treats as canceled.
                if (form.ShowDialog(ToolkitManager.CurrentControl) != DialogResult.OK || list.SelectedIndex < 0)
                    return null;
                return scanners[list.SelectedIndex];
            }
        }
    }
}
