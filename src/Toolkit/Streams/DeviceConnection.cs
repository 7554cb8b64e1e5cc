using System;
using System.IO;
using System.Text;
using Toolkit.AppTools;

namespace Toolkit.Streams
{
	/// <summary>
	/// Base of the connections to a device: holds the address and the open stream that HttpProxy
	/// reads and writes, and the size and prefix rules for posted elements.
	/// </summary>
	public abstract class DeviceConnection
	{
		protected Stream m_stream;
		protected string m_address;
		protected string m_requestPrefix;
		protected int m_bufferSize;

		public DeviceConnection(string address)
		{
			m_address = address;
			m_requestPrefix = string.Empty;
			m_bufferSize = 4096;
		}

		public string Address
		{
			get { return m_address; }
		}

		public Stream Stream
		{
			get { return m_stream; }
		}

		public virtual Encoding Encoding
		{
			get { return Encoding.UTF8; }
		}

		public string RequestPrefix
		{
			get { return m_requestPrefix; }
		}

		public int BufferSize
		{
			get { return m_bufferSize; }
		}

		public abstract void OpenConnection(bool secure);

		public abstract void CloseConnection();

		public abstract void ReOpenConnection(bool secure);

		public abstract bool IsConnectionClosed();

		public virtual bool InternalPageSupported(AppUtilities.INTERNAL_PAGE_TYPES pageType)
		{
			return false;
		}

		public virtual bool InternalPageRequest(string szPrinter, AppUtilities.INTERNAL_PAGE_TYPES pageType)
		{
			return false;
		}
	}
}
