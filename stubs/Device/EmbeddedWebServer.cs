// Stand-in for the printer/fax device behind the USB port: its embedded web server, reached
// through the Toolkit's StreamInterface. It takes the HTTP requests written to it, answers GETs
// from the page XML in its pages folder (the last segment of the URI names the file), applies
// POSTed name=value pairs to that XML, and answers with a status line and Content-Length; 404 for
// a page it lacks. The pages folder is DEVICE_PAGES, else "pages" beside this assembly; a page
// file changed on disk is read again. While Offline is set, or a file named "offline" lies in the
// pages folder, the device does not answer. Posted commands (value 1) act on the pages:
// RestoreFactorySettings forgets every posted change (the page files are the factory settings),
// RestorePrintModes those of the print modes and paper types pages, and a calibration, print or cleaning command
// shows as the device's first status (the code that StaticTree.xml gives its status name).
// Received faxes: the image files RCV_FAX/<FileHandle>/<page>.* of the pages folder, listed in
// FaxUploadList.xml; GET /RFA/RCV_FAX/<FileHandle>/<page> answers one page as
// <FaxPage><Data>base64 of the file</Data></FaxPage>, and a POST of FaxUploaded=<FileHandle> with
// PageUploaded=<its last page> takes the fax off the upload list.
// A post that starts with EntryID sets that speed dial of FaxPhoneBook.xml and no other page.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Toolkit.Streams;

namespace Device.StandIn
{
	public class EmbeddedWebServer : StreamInterface
	{
		private class Session
		{
			public MemoryStream Request = new MemoryStream();
			public byte[] Response = new byte[0];
			public int Position;
		}

		private class Page
		{
			public XmlDocument Document;
			public DateTime Stamp;
		}

		private static readonly Dictionary<long, Session> sessions = new Dictionary<long, Session>();
		private static readonly Dictionary<string, Page> pages = new Dictionary<string, Page>(StringComparer.OrdinalIgnoreCase);
		private static long nextHandle = 1;

		/// <summary>Set by a test to make the device stop answering.</summary>
		public static bool Offline;

		public static string PagesDirectory
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("DEVICE_PAGES");
				if (string.IsNullOrEmpty(dir))
					dir = Path.Combine(Path.GetDirectoryName(typeof(EmbeddedWebServer).Assembly.Location), "pages");
				return dir;
			}
		}

		private static bool Answering
		{
			get { return !Offline && !File.Exists(Path.Combine(PagesDirectory, "offline")); }
		}

		public override IntPtr Open(string szPort, uint dwFlags, uint dwWait)
		{
			lock (sessions)
			{
				if (!Answering)
					return IntPtr.Zero;
				long handle = nextHandle++;
				sessions[handle] = new Session();
				return new IntPtr(handle);
			}
		}

		public override uint Write(IntPtr handle, byte[] pData, uint dwLength)
		{
			lock (sessions)
			{
				Session s;
				if (!Answering || !sessions.TryGetValue(handle.ToInt64(), out s))
					return STATUS_ERROR;
				s.Request.Write(pData, 0, (int)dwLength);
				string text = Encoding.ASCII.GetString(s.Request.ToArray());
				int end = text.IndexOf("\r\n\r\n");
				if (end < 0)
					return STATUS_SUCCESS;
				string[] head = text.Substring(0, end).Split(new string[] { "\r\n" }, StringSplitOptions.None);
				int length = 0;
				foreach (string line in head)
					if (line.ToUpperInvariant().StartsWith("CONTENT-LENGTH:"))
						length = int.Parse(line.Substring(15).Trim());
				if (text.Length < end + 4 + length)
					return STATUS_SUCCESS;
				s.Response = Answer(head[0].Split(' '), text.Substring(end + 4, length));
				s.Position = 0;
				s.Request = new MemoryStream();
				return STATUS_SUCCESS;
			}
		}

		public override uint Read(IntPtr handle, byte[] pData, uint dwSize, ref uint dwReturned)
		{
			lock (sessions)
			{
				Session s;
				dwReturned = 0;
				if (!Answering || !sessions.TryGetValue(handle.ToInt64(), out s))
					return STATUS_ERROR;
				int count = Math.Min((int)dwSize, s.Response.Length - s.Position);
				Array.Copy(s.Response, s.Position, pData, 0, count);
				s.Position += count;
				dwReturned = (uint)count;
				return STATUS_SUCCESS;
			}
		}

		public override uint Close(IntPtr handle)
		{
			lock (sessions)
			{
				return sessions.Remove(handle.ToInt64()) ? (uint)STATUS_SUCCESS : (uint)STATUS_ERROR;
			}
		}

		public override uint GetTimeout(IntPtr handle, ref uint dwTimeout)
		{
			return STATUS_SUCCESS;
		}

		public override uint SetTimeout(IntPtr handle, uint dwTimeout)
		{
			return STATUS_SUCCESS;
		}

		private static byte[] Answer(string[] requestLine, string body)
		{
			string method = requestLine[0];
			string uri = requestLine.Length > 1 ? requestLine[1] : "/";
			string name = uri.Split('?')[0];
			if (method == "GET" && name.StartsWith(FaxPath))
				return FaxPage(name.Substring(FaxPath.Length));
			name = name.Substring(name.LastIndexOf('/') + 1);
			Page page = name.Length > 0 ? LoadPage(name) : null;

			if (method == "POST")
			{
				string uploaded = null, pageUploaded = null;
				XmlNode entry = null;
				foreach (string pair in body.Split('&'))
				{
					int eq = pair.IndexOf('=');
					if (eq <= 0)
						continue;
					string key = pair.Substring(0, eq), value = Uri.UnescapeDataString(pair.Substring(eq + 1).Trim());
					string bare = key.Substring(key.LastIndexOf('+') + 1);
					if (bare == "FaxUploaded")
						uploaded = value;
					else if (bare == "PageUploaded")
						pageUploaded = value;
					else if (bare == "EntryID") // the pairs after it are that phone book entry's (an id the book lacks is dropped)
						entry = LoadPage("FaxPhoneBook.xml").Document.SelectSingleNode("//SpeedDialEntry[@EntryID='" + value + "']") ?? new XmlDocument().CreateElement("SpeedDialEntry");
					else if (entry != null)
						(entry[bare] ?? entry.AppendChild(entry.OwnerDocument.CreateElement(bare))).InnerText = value;
					else if (!Command(key, value))
						Apply(page, key, value);
				}
				if (uploaded != null)
					FaxUploaded(uploaded, pageUploaded);
				return Reply("200 OK", string.Empty);
			}
			if (page == null)
				return Reply("404 Not Found", string.Empty);
			return Reply("200 OK", page.Document.OuterXml);
		}

		private const string FaxPath = "/RFA/RCV_FAX/";

		/// <summary>One page of a received fax, "<FileHandle>/<page>"; 404 when there is none.</summary>
		private static byte[] FaxPage(string handleAndPage)
		{
			string[] parts = handleAndPage.Split('/');
			string dir = Path.Combine(Path.Combine(PagesDirectory, "RCV_FAX"), parts[0]);
			string[] files = parts.Length == 2 && Directory.Exists(dir) ? Directory.GetFiles(dir, parts[1] + ".*") : new string[0];
			if (files.Length == 0)
				return Reply("404 Not Found", string.Empty);
			return Reply("200 OK", "<FaxPage><Data>" + Convert.ToBase64String(File.ReadAllBytes(files[0])) + "</Data></FaxPage>");
		}

		/// <summary>Once the last page of a fax is confirmed, the fax leaves the upload list.</summary>
		private static void FaxUploaded(string fileHandle, string pageUploaded)
		{
			Page list = LoadPage("FaxUploadList.xml");
			if (list == null)
				return;
			foreach (XmlNode fax in list.Document.SelectNodes("//NewFaxType"))
			{
				XmlNode handle = fax.SelectSingleNode("FileHandle"), last = fax.SelectSingleNode("LastPageInMemory");
				if (handle != null && handle.InnerText == fileHandle && last != null && last.InnerText == pageUploaded)
					fax.ParentNode.RemoveChild(fax);
			}
		}

		/// <summary>
		/// The commands the device carries out, with the status each leaves on the device (null:
		/// none, the pages go back to their files).
		/// </summary>
		private static readonly Dictionary<string, string> commands = new Dictionary<string, string>
		{
			{ "RestoreFactorySettings", null }, { "RestorePrintModes", null },
			{ "CalibrateAll", "Calibrating" }, { "PQTroubleshooting", "Printing" }, { "BasicColor", "Printing" },
			{ "PrintCleaningPage", "Printing" }, { "CleanPage", "Printing" }, { "CleaningMode", "Printing" },
		};

		/// <summary>
		/// Carries out a posted command; false when the name is no command.
		/// </summary>
		private static bool Command(string name, string value)
		{
			name = name.Substring(name.LastIndexOf('+') + 1);
			string status;
			if (!commands.TryGetValue(name, out status))
				return false;
			if (value != "1")
				return true;
			if (name == "RestoreFactorySettings")
				pages.Clear();
			else if (name == "RestorePrintModes")
			{
				pages.Remove("PrintModes.xml");
				pages.Remove("PaperTypes.xml");
			}
			else
			{
				Page tree = LoadPage("StaticTree.xml");
				Page statusPage = LoadPage("DeviceStatusPage.xml");
				XmlNode code = tree == null ? null : tree.Document.SelectSingleNode("//DeviceStatusSupport/" + status);
				XmlNode first = statusPage == null ? null : statusPage.Document.SelectSingleNode("//StatusList/Status/Code");
				if (code != null && first != null)
					first.InnerText = code.InnerText;
			}
			return true;
		}

		/// <summary>
		/// Reads a page file, again when it changed on disk; null when there is none.
		/// </summary>
		private static Page LoadPage(string name)
		{
			string file = Path.Combine(PagesDirectory, name);
			if (!File.Exists(file))
				return null;
			DateTime stamp = File.GetLastWriteTimeUtc(file);
			Page page;
			if (!pages.TryGetValue(name, out page) || page.Stamp != stamp)
			{
				page = new Page { Document = new XmlDocument(), Stamp = stamp };
				page.Document.Load(file);
				pages[name] = page;
			}
			return page;
		}

		/// <summary>
		/// Sets the element that a posted name points at: its last part is the element's name, the
		/// part before it (if any) its parent's. The request prefix before the last '+' is dropped.
		/// A post to a URI that is no page goes to every page that holds the element.
		/// </summary>
		private static void Apply(Page page, string name, string value)
		{
			name = name.Substring(name.LastIndexOf('+') + 1);
			string[] parts = name.Split('.', '/');
			string element = parts[parts.Length - 1];
			string parent = parts.Length > 1 ? parts[parts.Length - 2] : null;

			List<Page> targets = new List<Page>();
			if (page != null)
				targets.Add(page);
			else
				foreach (string file in Directory.GetFiles(PagesDirectory, "*.xml"))
					targets.Add(LoadPage(Path.GetFileName(file)));

			foreach (Page target in targets)
			{
				foreach (XmlNode node in target.Document.SelectNodes("//*[local-name()='" + element + "']"))
				{
					if (parent == null || node.ParentNode.LocalName == parent)
					{
						node.InnerText = value;
						break;
					}
				}
			}
		}

		private static byte[] Reply(string status, string body)
		{
			byte[] content = Encoding.UTF8.GetBytes(body);
			string head = "HTTP/1.1 " + status + "\r\nContent-Type: text/xml\r\nContent-Length: " + content.Length + "\r\n\r\n";
			byte[] reply = new byte[Encoding.ASCII.GetByteCount(head) + content.Length];
			Encoding.ASCII.GetBytes(head, 0, head.Length, reply, 0);
			content.CopyTo(reply, reply.Length - content.Length);
			return reply;
		}
	}
}
