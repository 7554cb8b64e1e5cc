using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Import of a folder of image files (.tif, .tiff, .bmp) as scanned sheets, one file a page, in
    /// name order; with duplex images, files alternate front and back. A file is imported once
    /// until Reset; a folder that is waited on is looked into again for new files. Statuses are
    /// the driver's: -37 when no file is left, -135 when the folder does not exist, -4 when a file
    /// cannot be read.
    /// </summary>
    public class FolderScan
    {
        private const int c_StatusNoPaper = -37;
        private const int c_StatusUnreadable = -4;
        private const int c_StatusNoFolder = -135;
        private static readonly string[] s_ImageKinds = { ".tif", ".tiff", ".bmp" };

        private List<string> m_Files = new List<string>();
        private readonly HashSet<string> m_Imported = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private int m_Index;
        private int m_SidesImported;

        public FolderScan()
        {
            Active = true;
            ShowWarningMessage = true;
            PageNumber = 1;
            PageCount = 1;
        }

        public string Folder { get; set; }

        public bool WaitForFiles { get; set; }

        public bool StopOnError { get; set; }

        public bool Active { get; set; }

        public bool Stopped { get; set; }

        public bool ShowWarningMessage { get; set; }

        public bool DuplexImages { get; set; }

        /// <summary>
        /// The scanner name the imported pages are processed as; null for the folder source's.
        /// </summary>
        public string ScannerName { get; set; }

        /// <summary>
        /// The processing settings of this folder's job; null for those of the last scan.
        /// </summary>
        public VrsCmdSettings VrsCmdSettings { get; set; }

        /// <summary>
        /// A front page held until the page that follows shows whether it has a back.
        /// </summary>
        public Page FrontPage { get; set; }

        /// <summary>
        /// The image of the current file, after GetCurrentImage; null when it could not be read.
        /// </summary>
        public Pages.Image Image { get; private set; }

        public string ImportedFilePath
        {
            get { return More ? m_Files[m_Index] : null; }
        }

        public int PageNumber { get; private set; }

        public int PageCount { get; private set; }

        public Page.Type PageType
        {
            get { return (DuplexImages && m_SidesImported % 2 == 1) ? Page.Type.Back : Page.Type.Front; }
        }

        /// <summary>
        /// Files not imported yet.
        /// </summary>
        public int FileCount
        {
            get { return m_Files.Count - m_Index; }
        }

        public bool More
        {
            get { return m_Index < m_Files.Count; }
        }

        public int Start()
        {
            Stopped = false;
            FrontPage = null;
            m_SidesImported = 0;
            return Refresh();
        }

        /// <summary>
        /// Lists the files of the folder that are not imported yet.
        /// </summary>
        public int Refresh()
        {
            if (string.IsNullOrEmpty(Folder) || !Directory.Exists(Folder))
                return c_StatusNoFolder;
            m_Files = Directory.GetFiles(Folder)
                .Where(file => s_ImageKinds.Contains(Path.GetExtension(file).ToLowerInvariant()) && !m_Imported.Contains(file))
                .OrderBy(file => file, StringComparer.OrdinalIgnoreCase)
                .ToList();
            m_Index = 0;
            PageNumber = 1;
            return 0;
        }

        /// <summary>
        /// Reads the current file into Image.
        /// </summary>
        public int GetCurrentImage()
        {
            Image = null;
            if (!More)
                return c_StatusNoPaper;
            try
            {
                Image = new Pages.Image(m_Files[m_Index]);
                return 0;
            }
            catch (LoadImageFailedException)
            {
                return c_StatusUnreadable;
            }
        }

        /// <summary>
        /// Moves on to the next file; the image read is left to the page that took it.
        /// </summary>
        public int Advance()
        {
            if (!More)
                return c_StatusNoPaper;
            m_Imported.Add(m_Files[m_Index]);
            m_Index++;
            m_SidesImported++;
            Image = null;
            PageNumber = 1;
            return 0;
        }

        /// <summary>
        /// Ends the import: an image read and not taken is let go, and the file list is dropped.
        /// </summary>
        public void Stop()
        {
            if (Image != null)
                Image.DeleteData();
            Image = null;
            m_Files.Clear();
            m_Index = 0;
        }

        /// <summary>
        /// Forgets what was imported, so that the next start imports the folder again.
        /// </summary>
        public void Reset()
        {
            m_Imported.Clear();
            FrontPage = null;
            Stopped = false;
        }

        /// <summary>
        /// Lets the user choose the folder and whether to wait for files.
        /// </summary>
        public DialogResult ShowSetupDialog()
        {
            using (Form form = new Form())
            {
                TextBox folder = new TextBox { Text = Folder ?? string.Empty };
                Button browse = new Button { Text = "..." };
                CheckBox wait = new CheckBox { Text = "Wait for files", Checked = WaitForFiles };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                Button cancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel };
                form.Text = Resources.ScanFromFolder;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = form.MinimizeBox = form.ShowInTaskbar = false;
                form.ClientSize = new Size(400, 100);
                folder.SetBounds(12, 12, 340, 22);
                browse.SetBounds(358, 11, 30, 24);
                wait.SetBounds(12, 42, 200, 22);
                ok.SetBounds(222, 68, 80, 26);
                cancel.SetBounds(308, 68, 80, 26);
                browse.Click += delegate
                {
                    using (FolderBrowserDialog browser = new FolderBrowserDialog { SelectedPath = folder.Text })
                        if (browser.ShowDialog(form) == DialogResult.OK)
                            folder.Text = browser.SelectedPath;
                };
                form.Controls.AddRange(new Control[] { folder, browse, wait, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                DialogResult result = form.ShowDialog(ToolkitManager.CurrentControl);
                if (result == DialogResult.OK)
                {
                    Folder = folder.Text;
                    WaitForFiles = wait.Checked;
                }
                return result;
            }
        }
    }
}
