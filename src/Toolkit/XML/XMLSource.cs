using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections.Specialized;
using Tools.Utilities;

using Toolkit.EWS.Xml.Static;
using Toolkit.EWS.Xml.Dynamic;
using Toolkit.Streams;
using Toolkit.HTTP;

namespace Toolkit.XML
{
	/// <summary>
	/// This is the XML source class it is used to create an XmlDocument object
	/// from a source XML stream.  It maintains the source XML stream as a byte
	/// array until a end user wants to build the XmlDocument.  This allows the
	/// end user to not support XmlDocument.
	/// </summary>
	///
	/// <remarks>
	/// The objects that create instances of this class can simply access the
	/// public accessors upon creating the object to determine if there was a
	/// http error.
	/// </remarks>
	///
	public class XMLSource
	{
		#region C L A S S  M E M B E R S

		private byte[] m_dataContent;
		private string m_lastError;

		#endregion


		#region M E T H O D S

		//
		// Constructor
		//
		public XMLSource(DeviceConnection connection, string location)
		{
			// Check the connection
			//
			if (connection is FileDeviceConnection)
			{
				// File-backed connections use Windows path separators, so URL slashes are
				// converted.
				location = location.Replace('/', '\\');
				FileProxy proxy = new FileProxy((FileDeviceConnection)connection, location);
				this.XMLStreamReader(proxy.FileStream);
			}
			else
			{
				this.m_dataContent = this.GetXMLContentFromHTTPRequest(connection, location);
			}
		}


		public XMLSource(DeviceConnection connection, string location, NameValueCollection elements)
		{
			if (connection is FileDeviceConnection)
			{
				location = location.Replace('/', '\\');
				// In file mode the proxy is created but nothing is written and nothing is read.
				FileProxy proxy = new FileProxy((FileDeviceConnection)connection, location);
			}
			else
			{
				NameValueCollection sentElements = new NameValueCollection();
				int sizeOfName = 0;

				for (int index = 0; index < elements.Count; index++)
				{
					string name = elements.GetKey(index);
					string value = elements.Get(name);

					// create a collection that contains all the elements to send in one request
					if ((sizeOfName + connection.RequestPrefix.Length
										+ name.Length
										+ value.Length + 2) > connection.BufferSize)
					{
						HttpRequest postRequest = new HttpRequest(location, sentElements, connection.RequestPrefix, true);
						this.SetElements(connection, postRequest.Request);
						sizeOfName = 0;
						sentElements.Clear();
					}

					sizeOfName += connection.RequestPrefix.Length + name.Length + value.Length + 2;
					sentElements[name] = value;
				}

				// This posts the last, partial batch. An empty input collection posts nothing.
				if (sentElements.Count > 0)
				{
					HttpRequest postRequest = new HttpRequest(location, sentElements, connection.RequestPrefix, true);
					this.SetElements(connection, postRequest.Request);
				}
			}
		}


		//
		// Constructor
		//
		public XMLSource(Stream dataStream)
		{
			this.XMLStreamReader(dataStream);
		}

		
		public void XMLStreamReader(Stream dataStream)
		{
			try
			{
				// Content is re-encoded as UTF-8 whatever the source encoding was. Any read
				// failure is reported as "404".
				StreamReader reader = new StreamReader(dataStream);
				this.m_dataContent = UTF8Encoding.UTF8.GetBytes(reader.ReadToEnd());
				dataStream.Close();
			}
			catch (Exception e)				// File doesn't exist
			{
				DebugOutput.WriteLine("File does not exist: {0}", 1, e.Message);
				this.m_lastError = "404";
			}
		}


		//
		// Error  
		//
		public string LastError
		{
			get
			{
				return this.m_lastError;
			}
		}

		//
		// XmlDataDocument property.  Retrieving the document without valid
		// data throws an exception.
		//
		public XmlDocument XmlDataDocument
		{
			get
			{
				if (this.m_dataContent == null)
				{
					throw new NullReferenceException("The data must be valid before retrieving the XmlDocument.");
				}
				XmlDocument data = new XmlDocument();
				// A null resolver stops external DTDs and entities from being fetched while
				// loading.
				data.XmlResolver = null;
				// A new document is parsed on every access, so callers should keep the result
				// rather than read the property again.
				data.LoadXml(UTF8Encoding.UTF8.GetString(this.m_dataContent));
				return data;
			}
		}
		

		///
		/// this method will access the connection that has been built.  The intialization of connections
		/// will be done outside of this object.  This object will not care whether or not a connection
		/// is built...it will simply use the connection for the reuqest.
		/// 
		protected byte[] GetXMLContentFromHTTPRequest(DeviceConnection connection, string location)
		{
			HttpRequest request = new HttpRequest(location);

			// Create an instance of the http proxy object...this is a block object that will byte process
			// the content up to the buffer size, then process the rest of the stream.  This should allow
			// larger content requests to be made.
			HttpProxy httpProxy = new HttpProxy();

			// Call process request, this call will process the html request, the proxy will the connection
			// to the device, and format the html, and return it to us in the form of a proxyreturnvalue.
			ProxyReturnValue returnValue = httpProxy.ProcessRequest(connection, request.Request);

			// Check to see if we received any errors
			byte[] dataContent = null;
			if (returnValue.GetErrorCode() == ErrorCodesFromProxy.errOK)
			{
				return returnValue.GetContent();
			}

			this.m_lastError = returnValue.GetErrorCode().ToString();
			return dataContent;
		}


		///
		/// this method will access the connection that has been built.  The intialization of connections
		/// will be done outside of this object.  This object will not care whether or not a connection
		/// is built...it will simply use the connection for the reuqest.
		/// 
		protected void SetElements(DeviceConnection connection, String request)
		{
			// Create an instance of the http proxy object...this is a block object that will byte process
			// the content up to the buffer size, then process the rest of the stream.  This should allow
			// larger content requests to be made.
			HttpProxy httpProxy = new HttpProxy();

			// Call process request, this call will process the html request, the proxy will the connection
			// to the device, and format the html, and return it to us in the form of a proxyreturnvalue.
			ProxyReturnValue returnValue = httpProxy.ProcessRequest(connection, request);

			// Check to see if we received any errors
			if (returnValue.GetErrorCode() == ErrorCodesFromProxy.errOK)
			{
				// On success the response body is read but discarded. Only errors are recorded.
				byte[] dataContent = returnValue.GetContent();
			}
			else
			{
				this.m_lastError = returnValue.GetErrorCode().ToString();
			}
		}
		#endregion
	}
}
