using System;
using System.IO;
using System.Xml;
using System.Threading;
using System.Reflection;
using System.Collections;
using System.Collections.Specialized;

using Toolkit.AppTools;
using Toolkit.Streams;
using Toolkit.DeviceEnumeration;
using Toolkit.EWS.Xml;
using Toolkit.EWS.Xml.Dynamic;
using Toolkit.EWS.Xml.Static;

using Tools.Utilities;

namespace Toolkit.XML
{
	///
	/// <summary> 
	/// This is the dynamic data source object it accepts the xml document to
	/// parse as a byte array.  It accepts the connection so that it can ask
	/// for data (POST's) for data modification.
	/// 
	/// <prerequisites> this object must have a valid connection in order to work
	/// </prerequisites>
	///
	/// <remarks>
	/// The objects that create instances of this class can simply access the
	/// public accessors upon creating the object to determine if there was a
	/// http error.
	/// </remarks>
	/// 
	public class DynamicData: IDeviceObject
	{
		//////////////////////////////////////////////////
		#region C L A S S  M E M B E R S 
		//////////////////////////////////////////////////
		
		// The client device object that coincides to this object...upon connect
		// and disconnect this object should be notified.
		protected ClientDevice m_device;
		protected DeviceConnection m_connection;
		protected bool m_connectionFailed;
		protected Timer m_devicePollingTimer;

		//////////////////////////////////////////////////
		#endregion


		public event Toolkit.DeviceEnumeration.InfoRetrieved DeviceConnected;


		//////////////////////////////////////////////////////////
		#region M E T H O D S
		//
		
		//
		// Constructor
		//
		public DynamicData(ClientDevice device)
		{
			this.m_device = device;
			// The connection is fetched once at construction. A connection replaced on the device
			// later is not seen here.
			this.m_connection = (DeviceConnection)device["DeviceConnection"];
			this.m_connectionFailed = false;
		}

		public bool DidDeviceConnect
		{
			get
			{
				return !m_connectionFailed; 
			}
		}


		public string PortName
		{
			get
			{
				return this.m_device.PortName;
			}
		}


		/// <summary>
		/// This is the timer callback. A successful ProductInformation read stops polling and
		/// clears the failed flag. The event is raised outside the lock.
		/// </summary>
		private void CheckDeviceConnection(object state)
		{
			String error = null;

			lock (this)
			{
				object response = this.InternalGetDynamicObject("ProductInformation", out error);
				if (response != null)
				{
					if (this.m_devicePollingTimer != null)
					{
						this.m_devicePollingTimer.Dispose();
						this.m_devicePollingTimer = null;
					}
					this.m_connectionFailed = false;
				}
			}

			// This also fires when the connection never failed. Subscribers are notified on each
			// successful poll.
			if (!this.m_connectionFailed && this.DeviceConnected != null)
			{
				this.m_device.RefreshProductInfo();
				this.DeviceConnected(this, new System.EventArgs());
			}
		}



		public object GetStaticTreeObject(string pageName, out string error)
		{
			object retObject = null;
			lock (this)
			{
				try
				{
					XmlDocument xmlDoc = this.InternalGetDynamicXMLDocument(pageName, out error);
					if (error == null)
					{
						StaticTree objectTree = (StaticTree)Serializer.FromXml(xmlDoc.OuterXml, typeof(StaticTree));
						error = null;
						retObject = objectTree;
					}
				}
				catch
				{
					// Any exception, including a failed StaticTree deserialization, is reported as
					// "906".
					error = "906";
					retObject = null;
				}

				// Error "904" marks the device as offline and starts polling at once, every 0x1388
				// ms (5000 ms). Only one timer exists at a time.
				if (error != null && error.Equals("904"))
				{
					this.m_connectionFailed = true;
					if (this.m_devicePollingTimer == null)
					{
						TimerCallback cb = new TimerCallback(this.CheckDeviceConnection);
						this.m_devicePollingTimer = new Timer(
							cb, 
							null,
							0L,
							0x1388L);
					}
				}
			}
			return retObject;
		}


		public object GetDynamicObject(string pageName, out string error)
		{
			object retObject = null;
			lock (this)
			{
				try
				{ 
					XmlDocument xmlDoc = this.InternalGetDynamicXMLDocument(pageName, out error);
					if (error == null)
					{
						// The preference keyed by pageName supplies the type name used to
						// deserialize the page.
						retObject = AppUtilities.SerializeDynamicObject(xmlDoc.OuterXml, (String)Preferences.GetValue(pageName), out error);
					}
				}
				catch
				{
					error = "906";
					retObject = null;
				}

				if (error != null && error.Equals("904"))
				{
					this.m_connectionFailed = true;
					if (this.m_devicePollingTimer == null)
					{
						TimerCallback cb = new TimerCallback(this.CheckDeviceConnection);
						this.m_devicePollingTimer = new Timer(
							cb, 
							null,
							0L,
							0x1388L);
					}
				}
			}
			return retObject;
		}
		
		
		public object GetDynamicObject(string pageName, Stream stream, out string error)
		{
			object retObject = null;
			lock (this)
			{
				try
				{ 
					// This reads from the given stream rather than the device, but a "904" still
					// triggers polling.
					XmlDocument xmlDoc = this.InternalGetDynamicXMLDocument(stream, out error);
					if (error == null)
					{
						retObject = AppUtilities.SerializeDynamicObject(xmlDoc.OuterXml, (String)Preferences.GetValue(pageName), out error);
					}
				}
				catch
				{
					error = "906";
					retObject = null;
				}

				if (error != null && error.Equals("904"))
				{
					this.m_connectionFailed = true;
					if (this.m_devicePollingTimer == null)
					{
						TimerCallback cb = new TimerCallback(this.CheckDeviceConnection);
						this.m_devicePollingTimer = new Timer(
 							cb, 
							null,
							0L,
							0x1388L);
					}
				}
			}
			return retObject;
		}


		/// <summary>
		/// This public method is called to retrieve the dynamic xml document from a device.  This
		/// xml document is what defines all values of the device as well as operations for the device.
		/// </summary>
		/// <param name="pageName">the name of the page to retrieve the xml document from.  This
		/// name is used to look up the actual URI to the given xml document on the device</param>
		/// <param name="error">Will be set to a value if an error occurs.</param>
		/// <returns>Returns an XmlDocument object that represents the dynamic xml document from the
		/// device</returns>
		public XmlDocument GetDynamicXMLDocument(String pageName, out String error)
		{
			XmlDocument retDoc = null;
			lock (this)
			{
				// Unlike the object getters, this does not catch exceptions itself; it relies on
				// the internal method mapping failures to "906".
				retDoc = InternalGetDynamicXMLDocument(pageName, out error);
				if (error != null && error.Equals("904"))
				{
					this.m_connectionFailed = true;
					if (this.m_devicePollingTimer == null)
					{
						TimerCallback cb = new TimerCallback(this.CheckDeviceConnection);
						this.m_devicePollingTimer = new Timer(
							cb, 
							null,
							0L,
							0x1388L);
					}
				}
			}
			return retDoc;
		}


		/// <param name="pageName"></param>
		/// <param name="error"></param>
		/// <returns></returns>
		private object InternalGetDynamicObject(string pageName, out string error)
		{
			// This runs under the caller's lock and does not start polling, so the polling
			// callback never re-arms itself.
			try
			{
				XmlDocument xmlDoc = this.InternalGetDynamicXMLDocument(pageName, out error);
				if (error != null)
				{
					return null;
				}
				return AppUtilities.SerializeDynamicObject(xmlDoc.OuterXml, (String)Preferences.GetValue(pageName), out error);
			}
			catch
			{
				error = "906";
				return null;
			}
		}


		/// <param name="pageName"></param>
		/// <param name="error"></param>
		/// <returns></returns>
		private XmlDocument InternalGetDynamicXMLDocument(String pageName, out String error)
		{
			XmlDocument retDoc = null;
			
			try
			{
				DynamicXML dynXml = new DynamicXML(this.m_connection);
				Hashtable pagesMap = this.m_device.GetPagesMap();
				// A page name found in the device pages map is turned into its URI. Any other name
				// is used directly as the URI.
				if (pagesMap.Contains(pageName as Object))
				{
					retDoc = dynXml.RetrieveXML((String)pagesMap[pageName]);
				}
				else
				{
					retDoc = dynXml.RetrieveXML(pageName);
				}
				error = null;
				if (dynXml.LastError != null)
				{
					error = dynXml.LastError;
				}
			}
			catch
			{
				error = "906";
				retDoc = null;
			}
			return retDoc;
		}
		

		/// <param name="stream"></param>
		/// <param name="error"></param>
		/// <returns></returns>
		private XmlDocument InternalGetDynamicXMLDocument(Stream stream, out String error)
		{
			XmlDocument retDoc = null;
			
			try
			{
				DynamicXML dynXml = new DynamicXML(this.m_connection);
				retDoc = dynXml.RetrieveXML(stream);
				error = null;
				if (dynXml.LastError != null)
				{
					error = dynXml.LastError;
				}
			}
			catch
			{
				error = "906";
				retDoc = null;
			}
			return retDoc;
		}
		

		/// <summary>
		/// Will send the given elements as a post to the device.  The xmlElements are expected to be the
		/// generated serialized object from an xml document (the object for the generated xml).
		/// </summary>
		/// <param name="xmlElements">An object representing the XML data retrieved from the device</param>
		/// <param name="typeName">Only elements within the object that are of the given type will be processed.</param>
		/// <param name="pageName">The page to post the elements to.</param>
		/// <param name="processSubTree">A boolean flag to cause subcomponents to also be processed.  In
		/// earlier versions, subcomponents were processed, so this has been added for compatibility, but
		/// won't change any old code</param>
		/// <param name="error">Will contain an error, if any error occurs</param>
		/// <returns>Returns a boolean that will be true if there were no errors, false otherwise</returns>
		public bool SendDynamicXMLElementsByType(Object xmlElements, String typeName, String pageName,
												 bool processSubTree, out String error)
		{
			lock (this)
			{
				try
				{
					NameValueCollection nameValue = new NameValueCollection();

					FieldInfo[] xmlFieldInfo = xmlElements.GetType().GetFields();
					foreach (FieldInfo fi in xmlFieldInfo)
					{
						// Matching is by short type name only, so same-named types in different
						// namespaces also match.
						if (fi.FieldType.Name == typeName)
						{
							Object o = xmlElements.GetType().InvokeMember(fi.Name, BindingFlags.GetField, null, xmlElements, null);
							XmlUtils.XMLElementsToCollection(o, fi.FieldType.GetFields(), nameValue, fi.Name, processSubTree, out error);
							if (error != null)
							{
								return false;
							}
						}
					}
					// An empty collection sends nothing and counts as success.
					if (nameValue.Count > 0)
					{
						// we'll only send if we actually made some name/value pairs
						InternalSendDynamicElements(nameValue, pageName, out error);
					}
					else
					{
						error = null;
					}
				}
				catch
				{
					// Send-side exceptions are reported as "905", to keep them apart from "906"
					// read failures.
					error = "905";
				}

				// Any error returns false; "904" also marks the device as offline and starts
				// polling.
				if (error != null && error.Equals("904"))
				{
					// If an error code 904 occurs, it most likely indicates that the device has gone offline.
					this.m_connectionFailed = true;
					if (this.m_devicePollingTimer == null)
					{
						// This timer will run every 5 seconds, calling the "CheckDeviceConnection" method to
						// determine when the device has come back online.
						TimerCallback cb = new TimerCallback(this.CheckDeviceConnection);
						this.m_devicePollingTimer = new Timer(
							cb,
							null,
							0L,
							0x1388L);
					}
					return false;
				}
				return error == null;
			}
		}


		/// <summary>
		/// Send the given xml elements to the device.  This method contains a boolean flag called processSubTree
		/// which will determine whether to crawl into subcomponets or not.  In EWS, subcomponents are processed by default.
		/// The subcomponents were never processed in the Java HDA, so this flag has been added for compatibility
		/// reasons when replacing the existing Java HDA with the Toolkit.
		/// </summary>
		/// <param name="xmlElements">An object representing the XML data retrieved from the device</param>
		/// <param name="pageName">The page to post the elements to.</param>
		/// <param name="processSubTree">A boolean flag that will determine whether to process subtrees or not.
		/// Keep in mind that all NON-static XML trees need their processSubTree flag set to false (ex: embedded
		/// scanning tree.
		/// </param>
		/// <param name="error">Will contain an error, if any error occurs</param>
		/// <returns>Returns a boolean that will be true if there were no errors, false otherwise</returns>
		public bool SendDynamicXMLElements(Object xmlElements, String pageName, bool processSubTree, out String error)
		{
			lock (this)
			{
				try
				{
					NameValueCollection nameValue = new NameValueCollection();

					XmlUtils.XMLElementsToCollection(xmlElements, xmlElements.GetType().GetFields(),
													 nameValue, String.Empty, processSubTree, out error);
					if (error != null)
					{
						return false;
					}
					if (nameValue.Count > 0)
					{
						// only do the post if there are actually some elements to post
						InternalSendDynamicElements(nameValue, pageName, out error);
					}
					else
					{
						error = null;
					}
				}
				catch
				{
					error = "905";
				}

				if (error != null && error.Equals("904"))
				{
					// If an error code 904 occurs, it most likely indicates that the device has gone offline.
					this.m_connectionFailed = true;
					if (this.m_devicePollingTimer == null)
					{
						// This timer will run every 5 seconds, calling the "CheckDeviceConnection" method to
						// determine when the device has come back online.
						TimerCallback cb = new TimerCallback(this.CheckDeviceConnection);
						this.m_devicePollingTimer = new Timer(
							cb,
							null,
							0L,
							0x1388L);
					}
					return false;
				}
				return error == null;
			}
		}
		
		
		/// <summary>
		/// Will send a list of name/value pairs as a Post.  This method is expected to be used on
		/// non-static componets of an xml document.
		/// </summary>
		public bool SendDynamicElements(NameValueCollection nameValue, String url, out String error)
		{
			lock (this)
			{
				this.InternalSendDynamicElements(nameValue, url, out error);
				if (error != null && error.Equals("904"))
				{
					this.m_connectionFailed = true;
					if (this.m_devicePollingTimer == null)
					{
						TimerCallback cb = new TimerCallback(this.CheckDeviceConnection);
						this.m_devicePollingTimer = new Timer(
							cb, 
							null,
							0L,
							0x1388L);
					}
					return false;
				}
				return true;
			}		
		}


		/// <summary>
		/// Attempts to actually send the elements after they have been converted to a name/value collection
		/// by the other methods.
		/// </summary>
		/// <param name="nameValue"></param>
		/// <param name="url"></param>
		/// <param name="error"></param>
		private void InternalSendDynamicElements(NameValueCollection nameValue, String url, out String error)
		{
			try
			{
				DynamicXML dynXml = new DynamicXML(this.m_connection);
				Hashtable pagesMap = this.m_device.GetPagesMap();
				error = null;
				if (pagesMap.Contains(url as Object))
				{
					dynXml.SetMultipleElements((String)pagesMap[url], nameValue);
				}
				else
				{
					dynXml.SetMultipleElements(url, nameValue);
				}
				
				// Handle the error...if there is one
				if (dynXml.LastError != null)
				{
					error = dynXml.LastError;
				}
			}
			catch
			{
				error = "905";
			}
		}


		/// <summary>
		/// The polling timer is not disposed here and can still fire after cleanup.
		/// </summary>
		public virtual void CleanUp()
		{
			DeviceConnected = null;
			m_device = null;
			m_connection = null;
		}
		//////////////////////////////////////////////////////////
		#endregion	// Methods
	}
}
