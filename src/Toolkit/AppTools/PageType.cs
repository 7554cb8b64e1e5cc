/*
 * Pairs a page name with its main content and an optional password page, keyed by name in
 * ViewProcessor's page table.
 */
namespace Toolkit.AppTools
{
	public class PageType
	{
		public string			name;
		public PageContent		Content;
		public PageContent		PasswordPage;

		public PageType()
		{
			name = null;
			Content = null;
			PasswordPage = null;
		}

		public PageType(string pageName)
		{
			name = pageName;
			Content = null;
			PasswordPage = null;
		}
	}
}
