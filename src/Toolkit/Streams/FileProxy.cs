using System.IO;

namespace Toolkit.Streams
{
	/// <summary>
	/// Opens a file connection on one location and hands out its stream, which is null when no
	/// file is found there.
	/// </summary>
	public class FileProxy
	{
		private FileDeviceConnection m_connection;

		public FileProxy(FileDeviceConnection connection, string location)
		{
			m_connection = connection;
			m_connection.Path = location;
			m_connection.OpenConnection(false);
		}

		public Stream FileStream
		{
			get { return m_connection.Stream; }
		}
	}

	/// <summary>
	/// Read-only stream over one file of a file connection.
	/// </summary>
	public class FileDeviceStream : FileStream
	{
		public FileDeviceStream(string path) : base(path, FileMode.Open, FileAccess.Read, FileShare.Read)
		{
		}
	}
}
