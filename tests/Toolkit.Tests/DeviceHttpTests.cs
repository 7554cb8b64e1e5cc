/*
 * Runs HttpProxy.ProcessRequest against a scripted DeviceConnection rather than a device. The
 * reply text is split on '~', each open of the connection serves the next reply from a
 * MemoryStream, and everything written is kept as ASCII strings in Requests. The cases cover
 * Content-Length, chunked and connection-close bodies, error codes from the status line or a short
 * body, a change of culture, and a 301 reply whose Location must be requested again.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Toolkit.HTTP;
using Toolkit.Streams;
using Xunit;

namespace Toolkit.Tests
{
	/// <summary>
	/// HttpProxy reading the device's replies: each open of the connection answers with the next
	/// scripted reply (the last one again once they run out) and keeps what the proxy wrote.
	/// </summary>
	public class DeviceHttpTests
	{
		internal class ScriptedConnection : DeviceConnection
		{
			private readonly Queue<string> _replies;
			public readonly List<string> Requests = new List<string>();

			public ScriptedConnection(string replies) : base("TEST")
			{
				_replies = new Queue<string>(replies.Split('~'));
			}

			public override void OpenConnection(bool secure)
			{
				// Dequeues while more than one reply is left, then keeps peeking at the last one,
				// so any open after the script runs out gets the final reply again. m_stream is
				// the base class's stream, which the proxy reads from and writes to.
				m_stream = new ReplyStream(_replies.Count > 1 ? _replies.Dequeue() : _replies.Peek(), Requests);
			}

			public override void ReOpenConnection(bool secure)
			{
				OpenConnection(secure);
			}

			public override void CloseConnection()
			{
				m_stream = null;
			}

			public override bool IsConnectionClosed()
			{
				return m_stream == null;
			}
		}

		internal class ReplyStream : MemoryStream
		{
			private readonly List<string> _requests;

			public ReplyStream(string reply, List<string> requests) : base(Encoding.ASCII.GetBytes(reply))
			{
				_requests = requests;
			}

			public override void Write(byte[] buffer, int offset, int count)
			{
				// The base Write is not called, so the reply bytes are not overwritten and the
				// read position does not move.
				_requests.Add(Encoding.ASCII.GetString(buffer, offset, count));
			}
		}

		[Theory]
		[InlineData("HTTP/1.1 200 OK\r\nContent-Length: 5\r\n\r\nhello", "OK", "hello")]
		[InlineData("HTTP/1.1 200 OK\r\nTransfer-Encoding: chunked\r\n\r\n5\r\nhello\r\n6\r\n world\r\n0\r\n\r\n", "OK", "hello world")]
		[InlineData("HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\n\r\n", "404", null)]
		[InlineData("HTTP/1.1 200 OK\r\nContent-Length: 10\r\n\r\nabc", "906", null)]
		[InlineData("HTTP/1.1 200 OK\r\nConnection: close\r\n\r\nhello", "OK", "hello")]
		public void ReplyGivesContentOrErrorCode(string replies, string code, string content)
		{
			ProxyReturnValue result = new HttpProxy().ProcessRequest(new ScriptedConnection(replies), new HttpRequest("/dev/Page.xml").Request);

			Assert.Equal(code, result.GetErrorCode().ToString());
			if (content != null)
				Assert.Equal(content, Encoding.UTF8.GetString(result.GetContent()));
		}

		[Fact]
		public void ChunkedReplyIsReadUnderATurkishCulture()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// tr-TR maps 'i' and 'I' differently under culture-aware casing. The test therefore
			// checks that the chunked read does not depend on the thread culture, and the old
			// culture is restored in finally.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
			try
			{
				ReplyGivesContentOrErrorCode("HTTP/1.1 200 OK\r\nTransfer-Encoding: chunked\r\n\r\n5\r\nhello\r\n0\r\n\r\n", "OK", "hello");
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void MovedPageIsAskedAgainAtItsNewPlace()
		{
			ScriptedConnection connection = new ScriptedConnection(
				"HTTP/1.1 301 Moved\r\nLocation: http://device/new/Page.xml\r\nContent-Length: 0\r\n\r\n~HTTP/1.1 200 OK\r\nContent-Length: 2\r\n\r\nok");

			ProxyReturnValue result = new HttpProxy().ProcessRequest(connection, new HttpRequest("/dev/Page.xml").Request);

			Assert.Equal("OK", result.GetErrorCode().ToString());
			Assert.Equal("ok", Encoding.UTF8.GetString(result.GetContent()));
			// The last write starts with the request line for the Location's path alone, not the
			// full URL. This shows the moved page was asked for again.
			Assert.StartsWith("GET /new/Page.xml ", connection.Requests[connection.Requests.Count - 1]);
		}
	}
}
