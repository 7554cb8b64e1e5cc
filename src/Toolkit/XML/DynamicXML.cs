using System.Collections.Specialized;
using System.IO;
using System.Xml;
using Toolkit.Streams;
using Toolkit.XML;

namespace Toolkit.EWS.Xml.Dynamic
{
	/// <summary>
	/// Reads a device page as an XmlDocument and posts name/value pairs to it, through XMLSource on
	/// the device's connection. LastError holds the code of the last failed call, else null.
	/// </summary>
	public class DynamicXML
	{
		private DeviceConnection m_connection;
		private string m_lastError;

		public DynamicXML(DeviceConnection connection)
		{
			m_connection = connection;
		}

		public string LastError
		{
			get { return m_lastError; }
		}

		public XmlDocument RetrieveXML(string uri)
		{
			return Retrieve(new XMLSource(m_connection, uri));
		}

		public XmlDocument RetrieveXML(Stream stream)
		{
			return Retrieve(new XMLSource(stream));
		}

		public void SetMultipleElements(string url, NameValueCollection elements)
		{
			m_lastError = new XMLSource(m_connection, url, elements).LastError;
		}

		private XmlDocument Retrieve(XMLSource source)
		{
			m_lastError = source.LastError;
			return (m_lastError == null) ? source.XmlDataDocument : null;
		}
	}
}
