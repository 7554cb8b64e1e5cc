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
