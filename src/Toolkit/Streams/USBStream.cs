/*
 * Wraps a USB channel opened through a StreamInterface as a forward-only Stream. The constructor
 * opens the channel and throws ConnectionException when the interface is null or the open returns
 * no handle, so a constructed stream starts open. Close releases the channel and zeroes the
 * handle, after which reads return 0 or -1 and writes do nothing. Length and Position report 0,
 * Seek returns 0 and SetLength does nothing.
 */
using System;
using System.IO;

namespace Toolkit.Streams
{
	/// <summary>
	/// Base for streams addressed by a string, adding reads into a whole buffer and single-byte
	/// reads.
	/// </summary>
	public abstract class DeviceStream : Stream
	{
		public string m_address;
		public abstract int Read(byte[] buf);
		public abstract int Read();
		public DeviceStream(string address)
		{
			m_address = address;
		}
	}

	public partial class USBStream : DeviceStream
	{
		private StreamInterface m_streamInterface;
		private IntPtr m_channel;
		public USBStream(string address, StreamInterface streamInterface) : base(address)
		{
			m_streamInterface = streamInterface;
			m_channel = IntPtr.Zero; // error condition if null

			if (m_streamInterface != null)
			{
				m_channel = m_streamInterface.Open(address, 0, 45);
			}

			if (m_channel == IntPtr.Zero)
			{
				throw new ConnectionException("USBStream constructor: " + address);
			}
		}

		#region Stream member function overrides

		public override bool CanRead
		{
			get
			{
				return true;
			}
		}

		public override bool CanSeek
		{
			get
			{
				return false;
			}
		}


		public override bool CanWrite
		{
			get
			{
				return true;
			}
		}

		public override long Length
		{
			get
			{
				return 0;
			}
		}

		public override long Position
		{
			get
			{
				return 0;
			}
			set
			{
				if (Position > 0)
				{
					Position = value;
				}
			}
		}

		public override void Close()
		{
			// close the channel first, then the stream
			if (m_channel != IntPtr.Zero && m_streamInterface != null && m_streamInterface.Close(m_channel) != StreamInterface.STATUS_SUCCESS)
			{
				Tools.Utilities.DebugOutput.WriteLine("USBStream Close() - Error closing: {0}", 3, new Object[] { m_address });
			}
			// The handle is zeroed even when closing reports an error, so the interface is not
			// asked to close the same channel again and later reads and writes skip it.
			m_channel = IntPtr.Zero;
			base.Close();
		}

		public override void Flush()
        {
        }

		/// <summary>
		/// Asks for up to buffer.Length bytes; returns the count read, 0 when the channel is
		/// closed, and -1 when the interface reports failure.
		/// </summary>
		public override int Read(byte[] buffer)
		{
			uint count = 0;

			if (m_channel == IntPtr.Zero) //file not open?
			{
				return (int)count;
			}

			if (m_streamInterface.Read(m_channel, buffer, (uint)buffer.Length, ref count) == StreamInterface.STATUS_SUCCESS)
			{
				return (int)count;
			}
			else
			{
				return -1;
			}
		}

		/// <summary>
		/// Returns the byte as 0 to 255, or -1 when the channel is closed or the three-argument
		/// read reports -1.
		/// </summary>
		public override int Read()
		{
			int readVal = -1;

			if (m_channel == IntPtr.Zero) //file not open?
			{
				return readVal;
			}

			byte[] tmpBuffer = new byte[1];

			readVal = Read(tmpBuffer, 0, 1);
			
			//socket not read, return
			if (readVal == -1)
			{
				return readVal;
			}

			//otherwise, return the value
			return (int)tmpBuffer[0];

		}
        public override long Seek(long offset, SeekOrigin origin)
        {
			return 0;
		}

		public override void SetLength(long value)
        {
		}

		/// <summary>
		/// Failures are logged, not thrown, and a closed stream drops the data without notice.
		/// </summary>
		public override void Write(byte[] buffer, int offset, int count)
        {
			if (m_channel == IntPtr.Zero) //file not open?
			{
				return;
			}

			// The interface takes no offset, so a range that does not start at buffer[0] is copied out first.
			byte[] data = buffer;
			if (offset != 0)
			{
				data = new byte[count];
				Array.Copy(buffer, offset, data, 0, count);
			}
			// With offset 0 the original buffer is passed and count limits how much of it is sent.
			if (m_streamInterface.Write(m_channel, data, (uint)count) != StreamInterface.STATUS_SUCCESS)
			{
				Tools.Utilities.DebugOutput.WriteLine("USBStream Write() - Error writing: {0}", 3, new Object[] { m_address });
			}
		}

		#endregion
	}
}
