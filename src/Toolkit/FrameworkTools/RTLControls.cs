using System.Windows.Forms;

namespace Toolkit.FrameworkTools
{
    // Controls that a right-to-left UI culture mirrors: Mirrored = true lays them out from
    // the right.

    public class RTLForm : Form
    {
        public bool Mirrored
        {
            get { return RightToLeftLayout; }
            set { RightToLeft = value ? RightToLeft.Yes : RightToLeft.No; RightToLeftLayout = value; }
        }
    }

    public class RTLPanel : Panel
    {
        public bool Mirrored
        {
            get { return RightToLeft == RightToLeft.Yes; }
            set { RightToLeft = value ? RightToLeft.Yes : RightToLeft.No; }
        }
    }

    public class RTLListView : ListView
    {
        public bool Mirrored
        {
            get { return RightToLeftLayout; }
            set { RightToLeft = value ? RightToLeft.Yes : RightToLeft.No; RightToLeftLayout = value; }
        }
    }

    public class RTLToolBar : ToolBar
    {
        private bool _resizing;

        /// <summary>
        /// The frame's toolbar is a docked container of other controls; under Mono, sizing itself
        /// to its buttons inside its own resize fights the docking without end.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            if (!_resizing)
            {
                _resizing = true;
                try
                {
                    base.OnResize(e);
                }
                finally
                {
                    _resizing = false;
                }
            }
        }

        public bool Mirrored
        {
            get { return RightToLeft == RightToLeft.Yes; }
            set { RightToLeft = value ? RightToLeft.Yes : RightToLeft.No; }
        }
    }

    public class RTLTreeView : TreeView
    {
        public bool Mirrored
        {
            get { return RightToLeftLayout; }
            set { RightToLeft = value ? RightToLeft.Yes : RightToLeft.No; RightToLeftLayout = value; }
        }
    }

    /// <summary>The data grid of the fax log and phone book pages.</summary>
    public class FXDataGrid : DataGrid
    {
        /// <summary>Mono's grid has no rows until it is bound to its parent's binding context: a row selected before that is skipped.</summary>
        public new void Select(int row)
        {
            if (ListManager != null && row < ListManager.Count)
                base.Select(row);
        }

        public new void UnSelect(int row)
        {
            if (ListManager != null && row < ListManager.Count)
                base.UnSelect(row);
        }
    }

    public enum OOVMessageBoxButtons
    {
        Ok,
        OkCancel,
        YesNo,
        CustomCancel
    }

    public enum OOVMessageBoxImageType
    {
        None,
        Error,
        Warning,
        Information,
        Question,
        NotAllowed
    }
}
