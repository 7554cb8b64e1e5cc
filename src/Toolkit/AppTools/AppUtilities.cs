using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Management;
using System.Threading;
using System.Xml;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;

using System.Reflection;
using Toolkit.DeviceEnumeration;
using Toolkit.EWS.Xml;
using Toolkit.XML;
using Toolkit.Streams;

using Microsoft.Win32;

using SHDocVw;

using System.Windows.Forms;

using Tools.XMLConfig;
using Tools.Utilities;

namespace Toolkit.AppTools
{
	/// <summary>
	/// Static helpers for reading and sending device configuration, printing internal pages,
	/// filtering panel and fax text, and launching URLs or programs.
	/// </summary>
	public class AppUtilities
	{
		public AppUtilities() { }

		public enum INTERNAL_PAGE_TYPES
		{
			DEMO,
			CLEANING,
			CLEAN,
			CLEANING_MODE,
			PQ_TROUBLESHOOTING,
			BASIC_COLOR,
			SUPPLY,
			CONFIG,
			PCL_FONT,
			PCLXL_FONT,
			PS_FONT,
			MENU,
			CALIBRATE_ALL
		}

		public static DateTime savedTime;

		[DllImport("kernel32.dll")]
		private static extern int SetProcessWorkingSetSize(IntPtr process,
			int minimumWorkingSetSize, int maximumWorkingSetSize);

		/// <summary>
		/// Seeds savedTime at class load, so the first RefreshMemory call within ten seconds of
		/// startup does no collection.
		/// </summary>
		static AppUtilities()
		{
			AppUtilities.savedTime = System.DateTime.Now;
		}

		/// <summary>
		/// Get the Computer Name of the Computer
		/// </summary>
		public static string ComputerName
		{
			get
			{
				return System.Windows.Forms.SystemInformation.ComputerName;
			}
		}

		/// <summary>
		/// Always returns an empty string; both arguments are ignored.
		/// </summary>
		public static string GetScanAppPath(string regKey, string regFolder)
		{
			return string.Empty;
		}

		// Returns the key/value pairs per name/value in attributes file from specified device
		public static NameValueCollection ReadKeyValueFile(string fileName)
		{
			NameValueCollection nv = new NameValueCollection();
			StreamReader csr = null;

			try
			{
				csr = new StreamReader(fileName);
				string sNextLine;

				while ((sNextLine = csr.ReadLine()) != null)
				{
					if (!sNextLine.StartsWith("#"))
					{
						string[] tokens = sNextLine.Split(new char[] { '=' }, 2);
						// A blank line has no "=" and so is skipped as well.
						if (tokens.Length == 2)
							nv[tokens[0]] = tokens[1];
					}
				}
			}
			catch (Exception e)
			{
				ErrorLog.WriteEvent("SollaZo_ErrorVer", "Read Key Value File Error",
					"ReadKeyValueFile error: {0}", e.Message);

				// "throw e" resets the stack trace to this method.
				throw e;
			}
			finally
			{
				if (csr != null) csr.Close();
			}
			return nv;
		}

		/// <summary>
		/// Gets a static tree object by pageName from the device object by passing in the
		/// pageName= StaticTree and the device object.
		/// </summary>
		/// <param name="device">class of type ClientDevice.  This is the device being looked at.</param>
		/// <param name="error">out param - return Error Code.</param>
		public static Object GetStaticTreeObject(ClientDevice device, out string error)
		{
			try
			{
				DynamicData data = (DynamicData)device["DynamicDeviceXML"];
				return data.GetStaticTreeObject("StaticTree", out error);
			}
			catch
			{
				error = "906";
				return null;
			}
		}

		/// <summary>
		/// Gets a (configured page by pageName from Device) object by passing in the
		/// page name and the device object.
		/// </summary>
		/// <param name="device">class of type ClientDevice.  This is the device being looked at.</param>
		/// <param name="pageName">The name of the EWS configured page that is desired.</param>
		/// <param name="error">out param - return Error Code.</param>
		public static Object GetDynamicObject(ClientDevice device, string pageName, out string error)
		{
			try
			{
				DynamicData data = (DynamicData)device["DynamicDeviceXML"];

				return data.GetDynamicObject(pageName, out error);
			}
			catch
			{
				error = "906";
				return null;
			}
		}

		/// <summary>
		/// Gets a (configured page by pageName from Device) object by passing in the stream + 
		/// the page name and the device object.
		/// </summary>
		/// <param name="device">class of type ClientDevice.  This is the device being looked at.</param>
		/// <param name="pageName">The name of the EWS configured page that is desired.</param>
		/// <param name="stream">A properly constructed MemoryStream containing the XML from the printer's
		/// BIO.
		/// </param>
		/// <param name="error">out param - return Error Code.</param>
    public static Object GetDynamicObject(ClientDevice device, Stream stream, string pageName, out string error)
		{
			try
			{
				DynamicData data = (DynamicData)device["DynamicDeviceXML"];
        return data.GetDynamicObject(pageName, stream, out error);
      }
			catch
			{
				error = "906";
				return null;
			}
		}

		/// <summary>
		/// Gets the XML (configured page by pageName from Device) as a string that 
		/// can be processed by the underlying object.
		/// </summary>
		/// <param name="device">class of type ClientDevice.  This is the device being looked at.</param>
		/// <param name="error">out param - return Error Code.</param>
		/// <param name="pageName">The name of the EWS configured page that is desired.</param>
		public static string GetDynamicXMLText(ClientDevice device, string pageName, out string error)
		{
			try
			{
				// If the document comes back null, OuterXml throws here and the error becomes
				// "906", replacing whatever the inner call reported.
				XmlDocument doc = GetDynamicXMLDocument(device, pageName, out error);
				return doc.OuterXml;
			}
			catch
			{
				error = "906";
				return null;
			}
		}

		/// <summary>
		/// Gets the XML as an XML Document that 
		/// can be processed by the underlying object.
		/// </summary>
		/// <param name="device">class of type ClientDevice.  This is the device being looked at.</param>
		/// <param name="error">out param - return Error Code.</param>
		/// <param name="pageName">The name of the EWS configured page that is desired.</param>
		public static XmlDocument GetDynamicXMLDocument(ClientDevice device, string pageName, out string error)
		{
			try
			{
				DynamicData data = (DynamicData)device["DynamicDeviceXML"];
				return data.GetDynamicXMLDocument(pageName, out error);
			}
			catch
			{
				error = "906";
				return null;
			}
		}

		/// <summary>
		/// The send data function back to the device by the type specified.
		/// </summary>
		/// <param name="device">class of ClientDevice.  This is the device being processed.</param>
		/// <param name="xmlElements">a tree of objects representing the configuration data from the device.</param>
		/// <param name="typeName">Gets and Sets - Net, NetConfig, or User</param>
		/// <param name="processSubTree">true - send all sub-elements in the configuration DataType hash with data.</param>
		/// <param name="error">error code, if there were any errors during the sending process.</param>
		public static bool SetDynamicXMLElementsByType(ClientDevice device, Object xmlElements, string typeName,
			bool processSubTree, out string error)
		{
			try
			{
				return SetDynamicXMLElementsByType(device, xmlElements, typeName,
					(string)device["SetConfigURL"], processSubTree, out error);
			}
			catch
			{
				error = "905";
				return false;
			}
		}

		/// <summary>
		/// The send data function back to the device by the type specified.
		/// </summary>
		/// <param name="device">class of ClientDevice.  This is the device being processed.</param>
		/// <param name="xmlElements">a tree of objects representing the configuration data from the device.</param>
		/// <param name="pageName">page name of the page that the data would be sent to.</param>
		/// <param name="typeName">Gets and Sets - Net, NetConfig, or User</param>
		/// <param name="processSubTree">true - send all sub-elements in the configuration DataType hash with data.</param>
		/// <param name="error">error code, if there were any errors during the sending process.</param>
		public static bool SetDynamicXMLElementsByType(ClientDevice device, Object xmlElements, string typeName,
			string pageName, bool processSubTree, out string error)
		{
			try
			{
				DynamicData data = (DynamicData)device["DynamicDeviceXML"];
				return data.SendDynamicXMLElementsByType(xmlElements, typeName, pageName, processSubTree, out error);
			}
			catch
			{
				error = "905";
				return false;
			}
		}

		/// <summary>
		/// The send data function back to the device.
		/// </summary>
		/// <param name="device">class of ClientDevice.  This is the device being processed.</param>
		/// <param name="xmlElements">a tree of objects representing the configuration data from the device.</param>
		/// <param name="processSubTree">true - send all sub-elements in the configuration DataType hash with data.</param>
		/// <param name="error">error code, if there were any errors during the sending process.</param>
		public static bool SetDynamicXMLElements(ClientDevice device, Object xmlElements, bool processSubTree, out string error)
		{
			try
			{
				return SetDynamicXMLElements(device, xmlElements,
					(string)device["SetConfigURL"], processSubTree, out error);
			}
			catch
			{
				error = "905";
				return false;
			}
		}

		/// <summary>
		/// The send data function back to the device.
		/// </summary>
		/// <param name="device">class of ClientDevice.  This is the device being processed.</param>
		/// <param name="xmlElements">a tree of objects representing the configuration data from the device.</param>
		/// <param name="pageName">page name of the page that the data would be sent to.</param>
		/// <param name="processSubTree">true - send all sub-elements in the configuration DataType hash with data.</param>
		/// <param name="error">error code, if there were any errors during the sending process.</param>
		public static bool SetDynamicXMLElements(ClientDevice device, Object xmlElements, string pageName, 
			bool processSubTree, out string error)
		{
			try
			{
				DynamicData data = (DynamicData)device["DynamicDeviceXML"];
				return data.SendDynamicXMLElements(xmlElements, pageName, processSubTree, out error);
			}
			catch
			{
				error = "905";
				return false;
			}
		}

		/// <summary>
		/// Set Data elements based on a NameValueCollection of parameters 
		/// like minscale = 50.
		/// </summary>
		/// <param name="device">class of ClientDevice.  This is the device being processed.</param>
		/// <param name="nameValue">The device configuration value for the desired setting.</param>
		/// <param name="error">error code, if there were any errors during the sending process.</param>
		public static bool SetDynamicElements(ClientDevice device, NameValueCollection nameValue, 
			out string error)
		{
			try
			{
				return SetDynamicElements(device, nameValue,
					(string)device["SetConfigURL"], out error);
			}
			catch
			{
				error = "905";
				return false;
			}
		}

		/// <summary>
		/// Set Data elements based on a NameValueCollection of parameters 
		/// like minscale = 50.
		/// </summary>
		/// <param name="device">class of ClientDevice.  This is the device being processed.</param>
		/// <param name="pageName">page name of the page that the data would be sent to.</param>
		/// <param name="nameValue">The device configuration value for the desired setting.</param>
		/// <param name="error">error code, if there were any errors during the sending process.</param>
		public static bool SetDynamicElements(ClientDevice device, NameValueCollection nameValue,
			string pageName, out string error)
		{
			try
			{
				DynamicData data = (DynamicData)device["DynamicDeviceXML"];
				return data.SendDynamicElements(nameValue, pageName, out error);
			}
			catch
			{
				error = "905";
				return false;
			}
		}

    /// <summary>
    /// Returns true only when the xpath node exists and was loaded into the hash. Errors are logged
    /// and give false. Same body as LoadHashFromInstance.
    /// </summary>
    public static bool LoadHashFromConfigFile(Hashtable hash, XmlConfig instance, string xpath)
		{
			try
			{
				XmlNode context = instance.GetNode(xpath);

				if(context != null)
				{
					XmlUtils.XMLElementToDataTypeHash(hash, context);
					return true;
				}
			}
			catch(Exception e)
			{
				ErrorLog.WriteEvent("SollaZo_ErrorVer", "Exception Error",
					e.Message + ",\r\n\r\nStack trace:\r\n"+e.StackTrace);
			}
			return false;
		}

		public static bool LoadHashFromInstance(Hashtable hash, XmlConfig instance, string xpath)
		{
			try
			{
				XmlNode context = instance.GetNode(xpath);

				if(context != null)
				{
					XmlUtils.XMLElementToDataTypeHash(hash, context);
					return true;
				}
			}
			catch(Exception e)
			{
				ErrorLog.WriteEvent("SollaZo_ErrorVer", "Exception Error",
					e.Message + ",\r\n\r\nStack trace:\r\n"+e.StackTrace);
			}
			return false;
		}

    /// <summary>
    /// Builds one object from an &lt;Object name assembly content&gt; element and stores it under
    /// its name. Each child node becomes one constructor argument in order: Parameter gives a
    /// value, UseObject gives an earlier hash entry or null, anything else gives null.
    /// </summary>
    public static void LoadObject(Hashtable hash, XmlNode objectContext)
		{
      try
      {
        // Comments and text nodes are skipped here because only elements named "Object" qualify.
        if(objectContext.Name.Equals("Object") && 
          objectContext.GetType().ToString().Equals("System.Xml.XmlElement"))
        {
          string objectID = objectContext.Attributes["name"].InnerText;

          Assembly a = Assembly.Load(objectContext.Attributes["assembly"].InnerText);

          if(a != null) 
          {
            Type objectType = a.GetType(objectContext.Attributes["content"].InnerText);


            if(objectType != null)
            {
				object objectInstance = null;
              // The array is sized by all child nodes, so whitespace or comment nodes add null
              // arguments and can change which constructor is matched.
              object[] parameters = new object[objectContext.ChildNodes.Count];

              for (int i=0; i < objectContext.ChildNodes.Count; i++)
              {
                XmlNode paramContext = objectContext.ChildNodes.Item(i);

                if (paramContext.Name.Equals("Parameter"))
                {
                  parameters[i] = XmlUtils.ProcessXMLElementValue(paramContext, string.Empty);
                }
                else  if(paramContext.Name.Equals("UseObject")) 
                {
                  parameters[i] = hash.Contains(paramContext.InnerText) ? 
                    hash[paramContext.InnerText] : null;
                } 
                else 
                {
                  parameters[i] = null;
					    }
              }

				try
				{
					// A failed construction still stores null under the name, so later UseObject
					// references see null instead of a missing key.
					objectInstance = Activator.CreateInstance(objectType, parameters);
				}
				catch(Exception)
				{
					objectInstance = null;
				}

              // Hashtable.Add throws on a duplicate name, which is caught and logged below, so the
              // first definition wins.
              hash.Add(objectID, objectInstance); 
            }
	        }
	      }
      }
      catch(Exception e)
      {
        ErrorLog.WriteEvent("SollaZo_ErrorVer", "Exception Error",
          e.Message + ",\r\n\r\nStack trace:\r\n"+e.StackTrace);
      }
    }

    /// <summary>
    /// Processes children in document order, so a UseObject can only refer to objects defined
    /// earlier in the list.
    /// </summary>
    public static void LoadObjectList(Hashtable hash, XmlNode objectList)
		{
      try
      {
        if(objectList != null)
        {
          for (int i=0; i < objectList.ChildNodes.Count; i++)
          {
            XmlNode objectContext = objectList.ChildNodes.Item(i);

			LoadObject(hash, objectContext);
		}
		}
	  }
      catch(Exception e)
      {
        ErrorLog.WriteEvent("SollaZo_ErrorVer", "Exception Error",
          e.Message + ",\r\n\r\nStack trace:\r\n"+e.StackTrace);
		}
	}

    /// <summary>
    /// pageName must be "TypeName,AssemblyName"; without a comma p1[1] throws and gives "906". The
    /// type is created only to get its Type and must have a public parameterless constructor.
    /// </summary>
    public static object SerializeDynamicObject(string xmlData, string pageName, 
				out string error)
		{
			try
			{
				string param = pageName;
				string [] p1 = param.Split(',');
				string t = p1[0];
				string a = p1[1];

				Assembly assembly = Assembly.Load(a);
				object o = assembly.CreateInstance(t);


				// An empty xmlData is checked only after the assembly load, so a bad pageName
				// still costs a load attempt.
				if(xmlData == string.Empty)
				{
					error = "906";
					return null;
				}

				error = null;
				return Serializer.FromXml(xmlData, o.GetType());
			}
			catch
			{
				error = "906";
				return null;
			}
		}

    /// text gecko filter
    public static bool IsValidGeckoChar(char ch)
    {
      char[,] charpairs = { 
        {char.Parse("\x0020"),char.Parse("\x003b")},
        {char.Parse("\x003d"),char.Parse("\x003d")},
        {char.Parse("\x003f"),char.Parse("\x007a")},
        {char.Parse("\x007e"),char.Parse("\x007e")},
        {char.Parse("\x00a1"),char.Parse("\x00a1")},
        {char.Parse("\x00a3"),char.Parse("\x00ac")},
        {char.Parse("\x00ae"),char.Parse("\x00b1")},
        {char.Parse("\x00b4"),char.Parse("\x00b4")},
        {char.Parse("\x00b7"),char.Parse("\x00b8")},
        {char.Parse("\x00ba"),char.Parse("\x00bd")},
        {char.Parse("\x00bf"),char.Parse("\x00f6")},
        {char.Parse("\x00f8"),char.Parse("\x00ff")},
        {char.Parse("\x0102"),char.Parse("\x0102")},
        {char.Parse("\x0104"),char.Parse("\x0107")},
        {char.Parse("\x010c"),char.Parse("\x0111")},
        {char.Parse("\x0118"),char.Parse("\x011b")},
        {char.Parse("\x011e"),char.Parse("\x011f")},
        {char.Parse("\x0130"),char.Parse("\x0131")},
        {char.Parse("\x0141"),char.Parse("\x0144")},
        {char.Parse("\x0147"),char.Parse("\x0148")},
        {char.Parse("\x0150"),char.Parse("\x0153")},
        {char.Parse("\x0158"),char.Parse("\x015b")},
        {char.Parse("\x015e"),char.Parse("\x0162")},
        {char.Parse("\x0164"),char.Parse("\x0165")},
        {char.Parse("\x016e"),char.Parse("\x0171")},
        {char.Parse("\x0179"),char.Parse("\x017e")},
        {char.Parse("\x01cd"),char.Parse("\x01cd")},
        {char.Parse("\x0393"),char.Parse("\x0393")},
        {char.Parse("\x03a0"),char.Parse("\x03a0")},
        {char.Parse("\x03a6"),char.Parse("\x03a6")},
        {char.Parse("\x0401"),char.Parse("\x0401")},
        {char.Parse("\x0405"),char.Parse("\x0408")},
        {char.Parse("\x0410"),char.Parse("\x044f")},
        {char.Parse("\x0451"),char.Parse("\x0451")},
        {char.Parse("\x0455"),char.Parse("\x0458")}
      };

      // Length of a two-dimensional array counts every element, so halving it gives the number of
      // rows.
      for (int i = 0; i < (charpairs.Length/2); i++ )
      {
        if (ch >= charpairs[i,0] && ch <= charpairs[i,1])
        {
          return true;
        }
      }

      return false;
    }

    /// text gecko filter
    public static int FindInvalidGeckoChar(string inputString)
    {
      int response = inputString.Length + 1;
      char[] inputChars = inputString.ToCharArray();

      for (int i = 0; i < inputString.Length; i++)
      {
        // Once response holds an index it is at most Length, so the loop stops at the next step,
        // which keeps the first bad index.
        if(response <= inputString.Length)
            return response; 
        if(!IsValidGeckoChar(inputChars[i]))
        {
          response = i;
        }
      }
      return response;
    }

    /// text gecko filter
    public static bool IsValidGeckoCharString(string inputString)
    {
      // Every bad index is below Length and the all-valid result is Length + 1, so ">=" separates
      // the two cases. An empty string is valid.
      if(FindInvalidGeckoChar(inputString) >= inputString.Length)
      {
        return true;
      }
      else
      {
        return false;
      }
    }

    /// Fax Number string
    public static bool IsValidFaxNumberChar(char faxNumChar)
    {
      if(Char.IsDigit(faxNumChar))
      {
        return true;
      }
      else
      {
        switch(faxNumChar)
        {
          case ' ':
          case '+':
          case '-':
          case '*':
          case '#':
          case '.':
          case ',':
          case '(':
          case ')':
            return true;
          case 'R':
          case 'W': return true;
          default: return false;
        }
      }
    }

    public static bool DoesStringHaveInvalidFaxNumChars(string faxNum)
    {
      char[] faxNumArr = faxNum.ToCharArray();

      foreach(char ch in faxNumArr)
      {
        if(!IsValidFaxNumberChar(ch))
          return true;
      }
      return false;
    }
    /// <summary>
    /// Keeps the valid fax number characters, then truncates the result to maxFieldLength. A
    /// maxFieldLength of zero or less means no length limit.
    /// </summary>
    public static string GetFilteredFaxNumber(string faxNum, int maxFieldLength)
    {
      StringBuilder sb = new StringBuilder();
      char[] faxNumArr = faxNum.ToCharArray();

      if(faxNumArr.Length > 0)
      {
        foreach(char ch in faxNumArr)
        {
          if (IsValidFaxNumberChar(ch))
          {
            sb.Append(ch);
          }
        }

        if ((maxFieldLength > 0) && (sb.Length > maxFieldLength))
        {
          return sb.ToString(0,maxFieldLength);
        }
      }
      return sb.ToString();
    }
    /// Get Raw data of contacts
    public static Byte[] GetRawData(ClientDevice device, string pageName, out string error)
		{
			// If the XML text is null, the NullReferenceException reaches the caller; it is not
			// caught here.
			return Encoding.UTF8.GetBytes(GetDynamicXMLText(device, pageName, out error).ToCharArray());
    }

		/// <summary>
		/// This is an interface to see if the device supports the internal page.
		/// </summary>
		/// <param name="device">device being looked at.</param>
		/// <param name="pageType">Internal page as specified in INTERNAL_PAGE_TYPES enumeration</param>
		/// <returns>boolean value representing yes or no.</returns>
		public static bool SupportInternalPage(ClientDevice device, INTERNAL_PAGE_TYPES pageType)
		{
			DeviceConnection dc = (DeviceConnection)device["DeviceConnection"];

			if(dc != null)
			{
				return dc.InternalPageSupported(pageType);
			}

			return false;
		}

		/// <summary>
		/// This is an interface that prints an internal page.
		/// </summary>
		/// <param name="device">device being printed to.</param>
		/// <param name="pageType">Type of internal to print as specified in INTERNAL_PAGE_TYPES enumeration</param>
		/// <returns>boolean value representing yes or no.</returns>
		public static bool PrintInternalPage(ClientDevice device, INTERNAL_PAGE_TYPES pageType)
		{
			bool status = false;
			DeviceConnection dc = (DeviceConnection)device["DeviceConnection"];

			if(dc != null)
			{
				status = dc.InternalPageRequest(device.FriendlyName, pageType);
				RefreshMemory();
			}

			return status;
		}

    /// <summary>
    /// Collects garbage and trims the process working set, at most every ten seconds.
    /// </summary>
    public static void RefreshMemory() 
		{
			// A new unnamed mutex is made on every call, so it is never shared and does not
			// serialize callers. savedTime can be read and written by several threads at once.
			Mutex mutex = new Mutex();
			bool gcCollect = false;

			mutex.WaitOne();

			DateTime now;
			DateTime current = now = System.DateTime.Now;

			// Throttle: for example, calls at 0 s, 5 s and 11 s after savedTime collect only on
			// the 11 s call, which then moves savedTime to 11 s.
			if(current.Subtract(savedTime).TotalSeconds > 10.0) 
			{
				gcCollect = true;
				savedTime = now;
			}

			if(gcCollect)
			{
				DebugOutput.WriteLine("AppUtilities.RefreshMemory(): Executed at {0}", 
					(byte)DebugOutput.DebugPriority.Critical,
					DateTime.Now.TimeOfDay.ToString());

				try
				{
					// The preferences must hold IntPtr values, or the cast throws and both the
					// collection and the trim are skipped.
					int minWorkingSet = ((System.IntPtr)Preferences.GetValue("MinWorkingSet")).ToInt32();
					int maxWorkingSet = ((System.IntPtr)Preferences.GetValue("MaxWorkingSet")).ToInt32();

					System.GC.Collect();
					// Waiting for finalizers before the trim lets memory freed by finalizers be
					// released too.
					System.GC.WaitForPendingFinalizers();

					// The process working-set API is used only on the NT platform family.
					if (System.Environment.OSVersion.Platform == PlatformID.Win32NT)
					{
						SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle,
							minWorkingSet,
							maxWorkingSet);	
					}
				}
				catch(Exception e)
				{
					DebugOutput.WriteLine("AppUtilities.RefreshMemory(): {0}", 
						(byte)DebugOutput.DebugPriority.Critical,
						e.Message);
				}
			}

			mutex.ReleaseMutex();
    }

		///<summary>
		///interface that opens a web browser to the URL
		///</summary>
		///<param name="target">URL to open in browser</param>
		///<returns>TRUE = no exceptions, FALSE = exception encountered</returns>
		public static bool ExecuteURL(string target)
		{
			bool status = true;

			try
			{
				System.Diagnostics.Process.Start(target);
			}
			catch (Exception)
			{
				try
				{
					InternetExplorer ie = new InternetExplorer();
					ie.Visible = true;
					object empty = null;
					ie.Navigate(target, ref empty, ref empty, ref empty, ref empty);
				}
				catch (Exception e)
				{
					DebugOutput.WriteLine("AppUtilities.ExecuteURL() : {0}", 
						(byte)DebugOutput.DebugPriority.Critical, e.Message);

					status = false;
				}
			}

			return status;
		}

		///<summary>
		///interface that executes a file such as setup.exe
		///</summary>
		///<param name="fileName">name of file to execute (e.g. setup.exe)</param>
		///<returns>TRUE = no exceptions, FALSE = exception encountered</returns>
		public static bool ExecuteEXE(string fileName)
		{
			bool status = true;

			try
			{
				System.Diagnostics.Process.Start(fileName);
			}
			catch (Exception )
			{
				try
				{
					Process p = new Process();
					p.StartInfo.FileName = fileName;
					p.Start();
				}
				catch (Exception e)
				{
					DebugOutput.WriteLine("AppUtilities.ExecuteEXE(1) : {0}", 
						(byte)DebugOutput.DebugPriority.Critical, e.Message);

					status = false;
				}
			}

			return status;
		}

		///<summary>
		///interface that executes a file such as setup.exe
		///</summary>
		///<param name="fileName">name of file to execute (e.g. setup.exe)</param>
		///<param name="args">arguments to pass to executable</param>
		///<returns>TRUE = no exceptions, FALSE = exception encountered</returns>
		public static bool ExecuteEXE(string fileName, string args)
		{
			bool status = true;

			try
			{
				System.Diagnostics.Process.Start(fileName, args);
			}
			catch (Exception )
			{
				try
				{
					Process p = new Process();
					p.StartInfo.FileName = fileName;
					p.StartInfo.Arguments = args;
					p.Start();
				}
				catch (Exception e)
				{
					DebugOutput.WriteLine("AppUtilities.ExecuteEXE(2) : {0}", 
						(byte)DebugOutput.DebugPriority.Critical, e.Message);

					status = false;
				}
			}

			return status;
		}

		/// <summary>
		/// Parse out different keywords in the XML Configuration File.
		/// All keywords start and end with two dollar signs:  $$keyword$$
		/// </summary>
		/// <param name="param">XMLConfig Name</param>
		/// <returns>Path to the driver XML Configuration Files</returns>
		public static string XMLParameterParsing(string param)
		{
			return XMLParameterParsing(null, param);
		}

		/// <summary>
		/// Parse out different keywords in the XML Configuration File.
		/// All keywords start and end with two dollar signs:  $$keyword$$
		/// </summary>
		/// <param name="device">device whose properties replace the device keywords</param>
		/// <param name="param">XMLConfig Name</param>
		/// <returns>Path to the driver XML Configuration Files</returns>
		public static string XMLParameterParsing(ClientDevice device, string param)
		{
			try
			{
				param = param.Replace("$$ApplicationData$$", 
					Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));

				param = param.Replace("$$CommonApplicationData$$", 
					Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

				param = param.Replace("$$CommonProgramFiles$$", 
					Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles));

				param = param.Replace("$$ProgramFiles$$", 
					Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));

				param = param.Replace("$$System$$", 
					Environment.GetFolderPath(Environment.SpecialFolder.System));

				if(device != null)
				{
					// A null device property makes Replace throw. The catch then returns param
					// with only the replacements done so far.
					param = param.Replace("$$DeviceIdentifier$$", device.DeviceIdentifier);
					param = param.Replace("$$PortName$$", device.PortName);
					param = param.Replace("$$ProductSerialNumber$$", device.ProductSerialNumber);
					param = param.Replace("$$Model$$", device.Model);
					param = param.Replace("$$DriverName$$", device.DriverName);
					param = param.Replace("$$FriendlyName$$", device.FriendlyName);

					ViewProcessor vp = (ViewProcessor)device["ViewProcessor"];

					if( vp != null)
					{
						param = param.Replace("$$Language$$", vp.StringFactory.Language);
						param = param.Replace("$$LCID$$", vp.StringFactory.LCID.ToString());
						param = param.Replace("$$Country$$", vp.StringFactory.Country);
						param = param.Replace("$$TextDirection$$", vp.StringFactory.TextDirection);
					}
				}
			}
			catch (Exception e)
			{
				DebugOutput.WriteLine("AppUtilities.XMLParameterParsing(): {0}", 
					(byte)DebugOutput.DebugPriority.Critical, e.Message);
			}

			return param;
		}

		/// <summary>
		/// RegistryGetValueBoolean - read registry value as Boolean
		/// <param name="key">registry key</param>
		/// <param name="name">registry name</param>
		/// <param name="defaultValue">default value</param>
		/// <returns>true if the registry value (or defaultValue when the name is missing) is "true"</returns>
		/// </summary>
		public static bool RegistryGetValueBoolean(string key, string name,
			bool defaultValue)
		{
			bool status = false;

			try
			{
				string value = (string)Registry.GetValue(key, name,
					defaultValue.ToString());

				if (value == null)
					status = defaultValue;
				else if (value.ToLower().Equals("true"))
					status = true;
			}
			catch (Exception e)
			{
				DebugOutput.WriteLine("AppUtilities.RegistryGetValueBoolean(): {0}", 
					(byte)DebugOutput.DebugPriority.Critical, e.Message);
			}

			return status;
		}
}
}
