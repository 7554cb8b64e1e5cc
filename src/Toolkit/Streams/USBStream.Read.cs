namespace Toolkit.Streams
{
	/// <summary>
	/// The block read of USBStream: what the stream interface returns for the channel.
	/// </summary>
	public partial class USBStream
	{
		/// <summary>
		/// Returns the bytes read, 0 when the device has nothing more; a failed read throws
		/// ConnectionException, which HttpProxy reports as a read error.
		/// </summary>
		public override int Read(byte[] buffer, int offset, int count)
		{
			if (m_channel == System.IntPtr.Zero) //file not open?
			{
				return 0;
			}

			byte[] block = new byte[count];
			uint read = 0;
			if (m_streamInterface.Read(m_channel, block, (uint)count, ref read) != StreamInterface.STATUS_SUCCESS)
			{
				throw new ConnectionException("USBStream Read() - Error reading: " + m_address);
			}
			System.Array.Copy(block, 0, buffer, offset, (int)read);
			return (int)read;
		}
	}
}
