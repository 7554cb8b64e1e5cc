using System.Windows.Forms;

namespace Toolkit.FrameworkUI
{
	/// <summary>
	/// A form that shows an outside web page: in the user's standard browser when
	/// _useStandardBrowser is set, else in a browser control of its own.
	/// </summary>
	public class ExternalWebForm : Form
	{
		protected bool _useStandardBrowser;
		protected string _targetURL;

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
			AxSHDocVw.AxWebBrowser webBrowser = new AxSHDocVw.AxWebBrowser();
			webBrowser.Dock = DockStyle.Fill;
			Controls.Add(webBrowser);
			webBrowser.Navigate(_targetURL, ref none, ref none, ref none, ref none);
			base.Show();
		}
	}
}
