/*
 * HttpUtility.UrlDecode turns "%20" and "+" into spaces.
 */
using System.Runtime.CompilerServices;
using System.Web;

namespace Toolkit.FrameworkUI
{
	public class URLDecoder
	{
		public static string Decode(string url)
		{
			return HttpUtility.UrlDecode(url);
		}
	}
}
