// Stand-in for the Windows HTML Help viewer behind System.Windows.Forms.Help, which Mono leaves
// out (its topic overload does nothing and the others start a "chmsee" viewer). Compiled into
// the Toolkit off Windows, in its root namespace, so the pages' Help.ShowHelp calls come here:
// the help document opens, at the topic asked for, in a window of the web browser stand-in.
using System;
using System.IO;
using System.Windows.Forms;

namespace Toolkit
{
	public static class Help
	{
		public static void ShowHelp(Control parent, string url)
		{
			ShowHelp(parent, url, HelpNavigator.TableOfContents, null);
		}

		public static void ShowHelp(Control parent, string url, HelpNavigator command, object parameter)
		{
			string address = new Uri(Path.GetFullPath(url)).AbsoluteUri;
			if (command == HelpNavigator.TopicId && parameter != null)
				address += "#" + parameter;
			SHDocVw.InternetExplorer viewer = new SHDocVw.InternetExplorer();
			object none = null;
			viewer.Navigate(address, ref none, ref none, ref none, ref none);
			viewer.Visible = true;
		}
	}
}
