// Stand-in for the COM web browser (SHDocVw / AxSHDocVw interop assemblies): a plain control that
// loads a document (file path, file: or http: URL), shows its text (at the anchor its address
// names after #) and the links it holds, keeps the navigation history for back and forward, and
// prints the text through ExecWB. Only the members the Toolkit calls are here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SHDocVw
{
    public enum OLECMDID
    {
        OLECMDID_OPEN = 1,
        OLECMDID_SAVEAS = 4,
        OLECMDID_PRINT = 6,
        OLECMDID_PRINTPREVIEW = 7,
        OLECMDID_PAGESETUP = 8,
        OLECMDID_REFRESH = 22,
        OLECMDID_STOP = 23
    }

    public enum OLECMDEXECOPT
    {
        OLECMDEXECOPT_DODEFAULT = 0,
        OLECMDEXECOPT_PROMPTUSER = 1,
        OLECMDEXECOPT_DONTPROMPTUSER = 2,
        OLECMDEXECOPT_SHOWHELP = 3
    }

    /// <summary>A browser window of its own, holding one browser control.</summary>
    public class InternetExplorer
    {
        private readonly Form _window = new Form();
        private readonly AxSHDocVw.AxWebBrowser _browser = new AxSHDocVw.AxWebBrowser();

        public InternetExplorer()
        {
            _window.Size = new Size(800, 600);
            _browser.Dock = DockStyle.Fill;
            _window.Controls.Add(_browser);
        }

        public bool Visible
        {
            get { return _window.Visible; }
            set { _window.Visible = value; }
        }

        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            _browser.Navigate(URL, ref Flags, ref TargetFrameName, ref PostData, ref Headers);
            _window.Text = _browser.LocationURL;
        }
    }
}

namespace AxSHDocVw
{
    using SHDocVw;

    public class AxWebBrowser : UserControl, ISupportInitialize
    {
        private readonly TextBox _text = new TextBox();
        private readonly ListBox _links = new ListBox();
        private readonly List<string> _history = new List<string>();
        private readonly List<KeyValuePair<string, string>> _linkTargets = new List<KeyValuePair<string, string>>();
        private int _current = -1;
        private string[] _printLines;
        private int _printLine;

        public AxWebBrowser()
        {
            _text.Multiline = true;
            _text.ReadOnly = true;
            _text.ScrollBars = ScrollBars.Both;
            _text.WordWrap = true;
            _text.HideSelection = false;
            _text.BackColor = Color.White;
            _text.Dock = DockStyle.Fill;
            _links.Dock = DockStyle.Bottom;
            _links.Height = 80;
            _links.Visible = false;
            _links.DoubleClick += delegate { FollowLink(); };
            _links.KeyDown += delegate(object s, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) FollowLink(); };
            Controls.Add(_text);
            Controls.Add(_links);
        }

        public AxHost.State OcxState { get; set; }

        public ContainerControl ContainingControl { get; set; }

        public bool MenuBar { get; set; }

        public new bool RightToLeft
        {
            get { return base.RightToLeft == System.Windows.Forms.RightToLeft.Yes; }
            set { base.RightToLeft = value ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No; }
        }

        /// <summary>The address of the document shown, or an empty string.</summary>
        public string LocationURL
        {
            get { return _current < 0 ? string.Empty : _history[_current]; }
        }

        /// <summary>The text of the document shown.</summary>
        public string DocumentText
        {
            get { return _text.Text; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Loads the document at once, before returning, and ignores Flags, TargetFrameName,
        /// PostData and Headers; the real control navigates asynchronously and sends the post data
        /// and headers with its request.
        /// </summary>
        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            Show(URL);
            _history.RemoveRange(_current + 1, _history.Count - _current - 1);
            _history.Add(URL);
            _current = _history.Count - 1;
        }

        public void GoBack()
        {
            if (_current <= 0) throw new InvalidOperationException("There is no earlier page.");
            Show(_history[_current - 1]);
            _current--;
        }

        public void GoForward()
        {
            if (_current >= _history.Count - 1) throw new InvalidOperationException("There is no later page.");
            Show(_history[_current + 1]);
            _current++;
        }

        /// <summary>
        /// Only refresh and print act in this stub; open, save as, print preview, page setup and
        /// stop do nothing, whereas the real browser carries them out, for example by showing its
        /// save or page-setup dialog or a print preview.
        /// </summary>
        public void ExecWB(OLECMDID cmdID, OLECMDEXECOPT cmdexecopt)
        {
            if (cmdID == OLECMDID.OLECMDID_REFRESH && _current >= 0)
            {
                Show(_history[_current]);
            }
            else if (cmdID == OLECMDID.OLECMDID_PRINT)
            {
                using (PrintDocument doc = new PrintDocument())
                {
                    doc.DocumentName = LocationURL;
                    doc.BeginPrint += delegate { _printLines = _text.Lines; _printLine = 0; };
                    doc.PrintPage += PrintPage;
                    if (cmdexecopt == OLECMDEXECOPT.OLECMDEXECOPT_PROMPTUSER)
                    {
                        using (PrintDialog dialog = new PrintDialog())
                        {
                            dialog.Document = doc;
                            if (dialog.ShowDialog(this) != DialogResult.OK) return;
                        }
                    }
                    doc.Print();
                }
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            float y = e.MarginBounds.Top;
            float height = Font.GetHeight(e.Graphics);
            while (_printLine < _printLines.Length && y + height <= e.MarginBounds.Bottom)
            {
                RectangleF line = new RectangleF(e.MarginBounds.Left, y, e.MarginBounds.Width, e.MarginBounds.Bottom - y);
                SizeF used = e.Graphics.MeasureString(_printLines[_printLine], Font, (int)line.Width);
                if (y > e.MarginBounds.Top && y + used.Height > e.MarginBounds.Bottom) break;
                e.Graphics.DrawString(_printLines[_printLine], Font, Brushes.Black, line);
                y += Math.Max(height, used.Height);
                _printLine++;
            }
            e.HasMorePages = _printLine < _printLines.Length;
        }

        private void FollowLink()
        {
            if (_links.SelectedIndex < 0) return;
            object none = null;
            Navigate(_linkTargets[_links.SelectedIndex].Value, ref none, ref none, ref none, ref none);
        }

        /// <summary>Loads the document at url and shows its text and links.</summary>
        private void Show(string url)
        {
            try
            {
                Load(url);
            }
            catch (Exception e)
            {
                // like the browser's own error page: the address stays in the history
                _linkTargets.Clear();
                _links.Items.Clear();
                _links.Visible = false;
                _text.Text = "The page cannot be displayed." + Environment.NewLine + url + Environment.NewLine + e.Message;
            }
        }

        private void Load(string url)
        {
            string content;
            Uri uri;
            bool absolute = Uri.TryCreate(url, UriKind.Absolute, out uri);
            string fragment = absolute ? uri.Fragment : string.Empty;
            if (absolute && !uri.IsFile)
            {
                using (WebClient client = new WebClient())
                {
                    content = client.DownloadString(uri);
                }
            }
            else
            {
                string path = uri != null ? uri.LocalPath : url;
                content = File.ReadAllText(path);
                uri = new Uri(Path.GetFullPath(path));
            }
            _linkTargets.Clear();
            _links.Items.Clear();
            string text = content;
            if (Regex.IsMatch(content, @"<\s*(html|body|p|br|div|a)\b", RegexOptions.IgnoreCase))
            {
                foreach (Match m in Regex.Matches(content, @"<a\s[^>]*href\s*=\s*[""']?([^""'\s>]+)[^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                {
                    string href = m.Groups[1].Value;
                    if (href.StartsWith("#") || href.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase)) continue;
                    string target = new Uri(uri, href).ToString();
                    string label = HtmlToText(m.Groups[2].Value).Trim();
                    _linkTargets.Add(new KeyValuePair<string, string>(label, target));
                    _links.Items.Add(label.Length > 0 ? label : href);
                }
                text = HtmlToText(content);
            }
            _text.Text = text.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            _links.Visible = _linkTargets.Count > 0;
            // an address with a #name shows the text of that anchor, selected
            Match anchor = fragment.Length > 1 ? Regex.Match(content, @"<a\s[^>]*name\s*=\s*[""']?" + Regex.Escape(fragment.Substring(1)) + @"[""'\s>][^>]*>(.*?)</a>", RegexOptions.IgnoreCase | RegexOptions.Singleline) : Match.Empty;
            int at = anchor.Success ? _text.Text.IndexOf(HtmlToText(anchor.Groups[1].Value)) : -1;
            if (at >= 0)
            {
                _text.Select(at, HtmlToText(anchor.Groups[1].Value).Length);
                _text.ScrollToCaret();
            }
        }

        private static string HtmlToText(string html)
        {
            string s = Regex.Replace(html, @"<(script|style|head)\b.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"<\s*(br|/p|/div|/h\d|/li|/tr|/title)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<\s*li\b[^>]*>", "\n- ", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]*>", "");
            s = WebUtility.HtmlDecode(s);
            s = Regex.Replace(s, @"[ \t]*\n[ \t]*", "\n");
            return Regex.Replace(s, @"\n{3,}", "\n\n").Trim();
        }
    }
}
