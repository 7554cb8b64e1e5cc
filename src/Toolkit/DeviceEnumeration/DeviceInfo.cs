/*
 * Models one supported printer and turns its status codes into text. ClientDevice is a Hashtable
 * of settings: its constructor derives file paths from the product folder and model, adds default
 * entries, builds page maps and a ResourceStringMapper, then loads further values and objects from
 * the device map XML and lets a registry value override deviceVersion. Its typed properties load
 * ProductInformation lazily through AppUtilities and fall back to DeviceInfo or a localized
 * unknown string when that fails. DeviceStatusProcessor matches numeric codes against the public
 * integer fields of a StaticTree's DeviceStatusSupport object and uses the matching field name as
 * the resource key for the device's ResourceMapper.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Xml;
using System.Xml.Serialization;
using System.Diagnostics;
using SHDocVw;
using AxSHDocVw;

using Toolkit.EWS.Xml;
using Toolkit.EWS.Xml.Static;
using Toolkit.FrameworkUI;
using Toolkit.AppTools;
using Toolkit.HTTP;
using Toolkit.XML;
using Tools.XMLConfig;
using Tools.Utilities;
using Tools.Enumeration;

namespace Toolkit.DeviceEnumeration
{
	public class DeviceStatusProcessor
	{
		public string[] StatusMessages;
		public DeviceStatusSeverity Severity;
		public int NumStatusLines;

		public DeviceStatusProcessor()
		{
			NumStatusLines = 0;
			Severity = DeviceStatusSeverity.Normal;
		}

		/// <summary>
		/// A zero code means no status: StatusMessages keeps one null slot and NumStatusLines stays
		/// 0.
		/// </summary>
		public DeviceStatusProcessor(ClientDevice device, int code, StaticTree staticTree) : this()
		{
			StatusMessages = new string[1];

			if (code != 0)
			{
				StatusMessages[0] = DeviceStatusString(device, code, staticTree.DeviceStatusSupport);
				NumStatusLines = 1;
			}
		}

		/// <summary>
		/// Zero codes are skipped and messages are packed to the front, so for codes {0, 7, 0, 9}
		/// slots 0 and 1 hold the texts for 7 and 9, slots 2 and 3 stay null and NumStatusLines is
		/// 2. A code with no matching field still takes a slot, holding null.
		/// </summary>
		public DeviceStatusProcessor(ClientDevice device, int[] codeList, StaticTree staticTree) : this()
		{
			int lastMinute = 0;

			// array to collect the messages
			StatusMessages = new string[codeList.Length];

			// look for the device status
			foreach (int status in codeList)
			{
				if (status!= 0)
				{
					StatusMessages[lastMinute] = DeviceStatusString(device, status, staticTree.DeviceStatusSupport);
					lastMinute++;
				}
			}
			// save the num Status
			NumStatusLines = lastMinute;
		}

		/// <summary>
		/// Scans the public instance fields of typeList and returns the resource string named after
		/// the first SByte, Int16 or Int32 field, in reflection order, whose value equals code;
		/// null if none matches. A field is ignored when a bool companion named with the suffix
		/// Specified exists and is false, the XmlSerializer pattern for optional values, so for a
		/// field X holding 7 with XSpecified false, code 7 matches nothing.
		/// </summary>
		private string DeviceStatusString(ClientDevice device, int code, object typeList)
		{
			Type t = typeList.GetType();
			foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				int enumCode = 0;
				bool specified = false;

				if (fi.FieldType.ToString().Equals("System.SByte"))
				{
					enumCode = SByte.Parse(fi.GetValue(typeList).ToString());
					specified = true;
				}
				else if (fi.FieldType.ToString().Equals("System.Int16"))
				{
					enumCode = Int16.Parse(fi.GetValue(typeList).ToString());
					specified = true;
				}
				else if (fi.FieldType.ToString().Equals("System.Int32"))
				{
					enumCode = Int32.Parse(fi.GetValue(typeList).ToString());
					specified = true;
				}

				if (specified)
				{
					FieldInfo specifiedVersion = t.GetField(fi.Name+"Specified");
					if (specifiedVersion != null)
					{
						specified = (bool) specifiedVersion.GetValue(typeList);
					}
				}

				if (specified)
				{
					if (enumCode == code)
					{
						return device.ResourceMapper.GetString(fi.Name);
					}
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Settings and loaded objects for one device are entries of the table itself, so code handed
	/// the device reads values by key, and "ThisDevice" maps back to the instance.
	/// </summary>
	public class ClientDevice : Hashtable
	{
		StaticTree staticTree;
		ProductInformation productInfo;
		DevicePageMap dpm;
		DevicePageMap srm;
		String configUIFile;
		String docListFile;
		String deviceMapFile;
		String deviceStringMapFile;
		String devicePageMapFile;
		public ResourceStringMapper ResourceMapper;
		public DeviceInfo deviceInfo;

		public ClientDevice(String productDir, DeviceInfo devInfo)
		{
			deviceInfo   = devInfo;
			staticTree = null;
			productInfo = null;
			// Per-model files are the model plus a fixed suffix in the product folder, e.g. model
			// M gives M_ui_config.xml, M_docList.xml and M.xml.
			configUIFile = productDir+Path.DirectorySeparatorChar+devInfo.Model+"_ui_config.xml";
			docListFile = productDir+Path.DirectorySeparatorChar+devInfo.Model+"_docList.xml";
			deviceMapFile = productDir+Path.DirectorySeparatorChar+devInfo.Model+".xml";

			// see if we put a test harness extension on the device map file...
			String ext = (String)Preferences.GetValue("TestHarnessExt");
			if (null != ext)
			{
				// With extension preference E, the file M + E + ".xml" replaces M.xml, but only
				// when that file exists.
				String tmpdeviceMapFile = productDir+Path.DirectorySeparatorChar+devInfo.Model+ext+".xml";
				// just in case it doesn't exist!
				if (File.Exists(tmpdeviceMapFile))
				{
					// if it is there, let's use it!
					deviceMapFile = tmpdeviceMapFile;
				}
			}

			deviceStringMapFile = productDir+Path.DirectorySeparatorChar+"DeviceStringMap.xml";
			devicePageMapFile = productDir+Path.DirectorySeparatorChar+"DevicePageMap.xml";
			// add defaults here...
			Add("DeviceConfigUIFile", configUIFile);
			Add("DeviceDocListFile", docListFile);
			Add("DeviceMapFile", deviceMapFile);
			Add("DeviceStringMapFile", deviceStringMapFile);
			Add("DevicePageMapFile", devicePageMapFile);
			Add("defaultSupportURL", "http://support.vendor.example");
			Add("defaultRegisterURL", "http://register.vendor.example");
			Add("defaultCustomLinkKey", "http://some.custom.link.com");
			Add("hubLinkProductID", null);
			Add("hubLinkMfg", "hp");
			Add("defaultRecycleURL", "http://www.vendor.example/go/recycle");
			Add("defaultAntiCounterfeitURL", "http://www.vendor.example/go/anticounterfeit");
			Add("SetConfigURL", "/ssi/xml_config.html");
			Add("ProductPath", productDir);
			Add("Model", devInfo.Model);
			Add("PortName", devInfo.PortName);

			Add("ThisDevice", this);
			dpm = new DevicePageMap(devicePageMapFile);
			// srm is a second map read from the same page map file with the extra
			// "includeInSaveSettings" argument; GetSaveRestoreMap returns it.
			srm = new DevicePageMap(devicePageMapFile, "includeInSaveSettings");

			// get the strings set up
			StringFactory appStrings = (StringFactory) Preferences.GetValue("GlobalStrings");
			DeviceStringMap deviceStrings = new DeviceStringMap(deviceStringMapFile);
			ResourceMapper = new ResourceStringMapper(appStrings, deviceStrings);

			// do device map file
			ProcessDeviceMapFile(deviceMapFile);

			// This has to be here because we load objects in ProcessDeviceMapFile()
			// registry override the default device version
			try
			{
				// A non-empty Version value under the key named by registryDeviceKey replaces or
				// adds deviceVersion; Registry.GetValue gives null when the key is absent, which,
				// like an empty value, leaves deviceVersion as it was. Any exception is swallowed.
				if (Contains("registryDeviceKey"))
				{
					String devVer = (String)Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Velvito-Calmelix\ToolboxMX\"+(String)this["registryDeviceKey"], "Version", String.Empty);
					if (devVer != null && devVer != String.Empty)
					{
						// Entry already exist in this.
						if (Contains("deviceVersion"))
						{
							this["deviceVersion"] = devVer;
						}
						else
						{
							Add("deviceVersion", devVer);
						}
					}
				}
			}
			catch
			{
				// Nothin to worry about.
			}
		}

		// new strongly typed accessors to member variables
		// in the hashtable
		public String Model
		{
			// Product information is fetched on first use and retried on each later call while it
			// stays null; on failure the model from DeviceInfo is returned.
			get
			{
				if (productInfo == null)
				{
					productInfo = RetrieveProductInfo();
				}
				if (productInfo == null)
				{
					return deviceInfo.Model;
				}
				else
				{
					return productInfo.ProductName;
				}
			}
		}

		public String FirmwareDatecode
		{
			// Falls back to the localized res_Unknown string when product information cannot be
			// loaded.
			get
			{
				if (productInfo == null)
				{
					productInfo = RetrieveProductInfo();
				}
				if (productInfo == null)
				{
					return this.GetString("res_Unknown");
				}
				else
				{
					return productInfo.FirmwareDatecode;
				}
			}
		}

		public String ProductSerialNumber
		{
			get
			{
				if (productInfo == null)
				{
					productInfo = RetrieveProductInfo();
				}
				if (productInfo == null)
				{
					return this.GetString("res_Unknown");
				}
				else
				{
					return productInfo.ProductSerialNumber;
				}
			}
		}

		public bool IsDerivative
		{
			get
			{
				if (productInfo == null)
				{
					productInfo = RetrieveProductInfo();
				}
				// Reports false both when product information is unavailable and when its
				// IsDerivative value was not specified.
				if ((productInfo != null) && (productInfo.IsDerivativeSpecified))
				{
					return productInfo.IsDerivative;
				}
				else
				{
					return false;
				}
			}
		}

		public String ModelName
		{
			get
			{
				return deviceInfo.Model;
			}
		}

		public String DriverName
		{
			get
			{
				return deviceInfo.DriverName;
			}
		}

		public String FriendlyName
		{
			get
			{
				return deviceInfo.PrinterName;
			}
		}

		public String PortName
		{
			get
			{
				return deviceInfo.PortName;
			}
		}

		public String DeviceIdentifier
		{
			get
			{
				// Name and port are joined with no separator, e.g. "Office" and "USB001" give
				// "OfficeUSB001".
				return this.deviceInfo.PrinterName+this.deviceInfo.PortName;
			}
		}

		public bool HasDeviceEstablishedConnection
		{
			get
			{
				if (productInfo == null)
				{
					productInfo = RetrieveProductInfo();
				}
				if (productInfo == null)
				{
					return false;
				}
				else
				{
					// The DynamicDeviceXML entry is read only after product information has
					// loaded.
					DynamicData devXml = (DynamicData)this["DynamicDeviceXML"];
					return devXml.DidDeviceConnect;
				}
			}
		}

		/// <summary>
		/// Returns null, after logging, when the lookup reports an error or yields no object;
		/// callers treat null as unknown.
		/// </summary>
		protected ProductInformation RetrieveProductInfo()
		{
			String error = null;

			ProductInformation pi = (ProductInformation)AppUtilities.GetDynamicObject(this, "ProductInformation", out error);

			if ((error == null) && (pi != null))
			{
				return pi;
			}

			DebugOutput.WriteLine("ClientDevice.ProductInformation - ProductInformation Error", 3);
			return null;
		}

		/// <summary>
		/// Clears the cached static tree so the next StaticTree call reloads it, and reloads
		/// product information only when a DynamicDeviceXML entry exists; otherwise the previous
		/// product information stays.
		/// </summary>
		public void RefreshProductInfo()
		{
			DynamicData devXml = (DynamicData)this["DynamicDeviceXML"];
			staticTree = null;

			if (devXml != null)
			{
				productInfo = RetrieveProductInfo();
			}
		}

		/// <summary>
		/// Loads the static tree once and caches it; error reflects only a load made in this call,
		/// so a cached tree comes back with a null error. A load that yields null is retried on the
		/// next call.
		/// </summary>
		public StaticTree StaticTree(out String error)
		{
			error = null;

			if (staticTree == null)
			{
				staticTree = (StaticTree)AppUtilities.GetStaticTreeObject(this, out error);

				if (error != null)
				{
					DebugOutput.WriteLine("ClientDevice.StaticTree - Static Tree Error", 3);
				}
			}
			
			return staticTree;
		}

		/// <summary>
		/// Reads three kinds of top-level elements: ConstructList with ValueList and ObjectList
		/// children, ConnectionList, and a bare ObjectList. ValueList entries go into this table
		/// and each ObjectList child is loaded as an object into it, in document order.
		/// </summary>
		private bool ProcessDeviceMapFile(string mapFile)
		{
			try
			{
				XmlConfig deviceMap = new XmlConfig(mapFile);
				XmlNode root = deviceMap.GetRootNode();

				if (root == null) // error check...
				{
					return false;
				}

				for (int i = 0; i < root.ChildNodes.Count; i++)
				{
					XmlNode childLevel1 = root.ChildNodes.Item(i);

					if (childLevel1.Name.Equals("ConstructList"))
					{
						for (int k = 0; k < childLevel1.ChildNodes.Count; k++)
						{
							XmlNode construct = childLevel1.ChildNodes.Item(k);

							if (construct.Name.Equals("ValueList"))
							{
								XmlUtils.XMLElementToDataTypeHash(this, construct);
							}
							else if (construct.Name.Equals("ObjectList"))
							{
								for (int l = 0; l < construct.ChildNodes.Count; l++)
								{
									XmlNode childLevel2 = construct.ChildNodes.Item(l);
									AppUtilities.LoadObject(this, childLevel2);
								}
							}
						}
					}
					else if (childLevel1.Name.Equals("ConnectionList"))
					{
						for (int k = 0; k < childLevel1.ChildNodes.Count; k++)
						{
							XmlNode connection = childLevel1.ChildNodes.Item(k);

							if (connection.Name.Equals("Connection"))
							{
								// Only the Connection whose name attribute equals the
								// connectionType entry is applied, so that entry must already have
								// been set by an earlier ValueList; without it the empty string
								// matches only an empty name. A Connection without a name
								// attribute throws, which ends processing.
								String conType = (Contains("connectionType")) ? (String)this["connectionType"] : String.Empty;

								if (conType.Equals(connection.Attributes["name"].InnerText))
								{
									for (int l = 0; l < connection.ChildNodes.Count; l++)
									{
										XmlNode temp = connection.ChildNodes.Item(l);

										if (temp.Name.Equals("ValueList"))
										{
											XmlUtils.XMLElementToDataTypeHash(this, temp);
										}
										else if (temp.Name.Equals("ObjectList"))
										{
											for (int m = 0; m < temp.ChildNodes.Count; m++)
											{
												XmlNode childLevel2 = temp.ChildNodes.Item(m);
												AppUtilities.LoadObject(this, childLevel2);
											}
										}
									}
								}
							}
						}
					}
					else if (childLevel1.Name.Equals("ObjectList"))
					{
						for (int j = 0; j < childLevel1.ChildNodes.Count; j++)
						{
							XmlNode childLevel2 = childLevel1.ChildNodes.Item(j);

							AppUtilities.LoadObject(this, childLevel2);
						}
					}
				}
			}
			catch(Exception e)
			{
				// Any exception stops reading the rest of the file; entries loaded before it stay,
				// and the message and stack trace are written through ErrorLog.
				Tools.Utilities.ErrorLog.WriteEvent("SollaZo_ErrorVer", "Exception Error", e.Message + ",\r\n\r\nStack trace:\r\n" + e.StackTrace);
			}

			return false;
		}

		/// <summary>
		/// On any exception from the mapper the resource name itself is returned, so a missing
		/// string shows as its key.
		/// </summary>
		public String GetString(String resourceName)
		{
			try
			{
				return (this.ResourceMapper.GetString(resourceName));
			}
			catch (Exception e)
			{
				Tools.Utilities.ErrorLog.WriteEvent("SollaZo_ErrorVer", "Exception Error", e.Message + ",\r\n\r\nStack trace:\r\n" + e.StackTrace);
				return resourceName;
			}
		}

		/// <summary>
		/// Returns the live map, so changes made through SetPageInMap show up for every holder.
		/// </summary>
		public Hashtable GetPagesMap()
		{
			return dpm;
		}

		/// <summary>
		/// Replaces the page's mapping or adds it; returns false only when the map throws.
		/// </summary>
		public bool SetPageInMap(string page, string map)
		{
			try
			{
				if (dpm.Contains(page))
				{
					dpm[page] = map;
				}
				else
				{
					dpm.Add(page, map);
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		public Hashtable GetSaveRestoreMap()
		{
			return srm;
		}

		/// <summary>
		/// Parses param with this device's entries as context.
		/// </summary>
		public string ParameterParsing(string param)
		{
			return AppUtilities.XMLParameterParsing(this, param);
		}
	}
	/// <summary>
	/// One printer from the OS printer list whose driver a product folder supports.
	/// </summary>
	public class DeviceInfo
	{
		public DeviceInfo(string model, string driverName, string printerName, string portName)
		{
			Model = model;
			DriverName = driverName;
			PrinterName = printerName;
			PortName = portName;
		}

		public string Model { get; private set; }

		public string DriverName { get; private set; }

		public string PrinterName { get; private set; }

		public string PortName { get; private set; }
	}

	/// <summary>
	/// Raised when a device that went offline answers again.
	/// </summary>
	public delegate void InfoRetrieved(object sender, EventArgs e);

	public enum DeviceStatusSeverity
	{
		Normal
	}
}
