using System.Windows.Forms;

namespace Toolkit.FrameworkUI
{
	/// <summary>
	/// A form that shows an outside web page: in the user's standard browser when
	/// _useStandardBrowser is set, else in its own browser control.
	/// </summary>
	public class ExternalWebForm : Form
	{
		protected bool _useStandardBrowser;
		protected string _targetURL;
		private AxSHDocVw.AxWebBrowser _webBrowser = new AxSHDocVw.AxWebBrowser();

		public ExternalWebForm()
		{
			_webBrowser.Dock = DockStyle.Fill;
			Controls.Add(_webBrowser);
		}

		public new void Show()
		{
			object none = null;
			if (_useStandardBrowser)
			{
				SHDocVw.InternetExplorer browser = new SHDocVw.InternetExplorer();
				browser.Navigate(_targetURL, ref none, ref none, ref none, ref none);
				browser.Visible = true;
				return;
			}
			_webBrowser.Navigate(_targetURL, ref none, ref none, ref none, ref none);
			base.Show();
		}
	}
}
