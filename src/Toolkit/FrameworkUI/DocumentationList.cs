/*
 * Finds the per-language user guide, PDF, readme and topic links for a device, based on the
 * device's doc-list XML file. The constructor does all the work: it chooses a base folder, then
 * reads the XML once and fills private fields. The getters only return those fields, so any entry
 * not found stays null. If the doc-list file does not exist, only the base folder is set.
 */
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Globalization;
using System.Xml;

using Toolkit.DeviceEnumeration;
using Toolkit.AppTools;
using Toolkit.Streams;
using Microsoft.Win32;
using Toolkit.EWS.Xml;


using Tools.XMLConfig;
using Tools.Utilities;

namespace Toolkit.FrameworkUI
{
	public class DocumentationList
	{
		string _productPath;
		string _docFileName;
    	string _pdfFileName;
		string _frameworkFileName;
		string _readmeFileName;
		Hashtable _topicLinks;
		
		public DocumentationList()
		{
			_productPath = null;
			_docFileName = null;
            _pdfFileName = null;
			_frameworkFileName = null;
			_readmeFileName = null;
			_topicLinks = new Hashtable();
		}

		public DocumentationList(ClientDevice device):this()
		{
			string fileName = (string)device["DeviceDocListFile"];
			CultureInfo tempCulture = Thread.CurrentThread.CurrentUICulture;
			// Chinese keeps the full culture name so the variants stay apart, e.g. "zh-TW" rather
			// than "zh". Other cultures reduce to the two-letter code, e.g. "en-GB" becomes "en".
			string language = tempCulture.TwoLetterISOLanguageName.Equals("zh") ? 
				tempCulture.Name : tempCulture.TwoLetterISOLanguageName;
			
			// configure the product path
			if (device.Contains("manualsLocationOverrideREG"))
			{
				// use the registry to find the manuals location
				string registryKey = (string)device["manualsLocationOverrideREG"];
				// When no value name is configured, the registry value read is "ManualsDir".
				string registryValue = 
					device.Contains("manualsLocationOverrideVALUE") ?
					(string)device["manualsLocationOverrideVALUE"]:
					"ManualsDir";
			
				_productPath = (string)Registry.GetValue(registryKey, registryValue, null)
					+ Path.DirectorySeparatorChar;
			}
			else
			{				
				// use the product path from the device configuration
				string tempFileName = (string)device["ProductPath"] + Path.DirectorySeparatorChar;
				// Without a registry override, files are looked up in the "documentation"
				// subfolder under ProductPath.
				_productPath = tempFileName + "documentation" + Path.DirectorySeparatorChar;
			}
			
			if (File.Exists(fileName))
			{
				XmlConfig instance = new XmlConfig(fileName);

				// read UserGuide configuration
				XmlNode node = instance.GetNode("UserGuide/UGNames");

				if (node  != null)
				{
					string format = node.Attributes["format"].InnerText.ToString();
					
					for (int i = 0; i < node.ChildNodes.Count; i++)
					{
						XmlNode child = node.ChildNodes.Item(i);
						// Only the first child whose language attribute matches is used. If none
						// matches, both guide names stay null.
						if(language.Equals(child.Attributes["language"].InnerText.ToString()))
						{
							string userFileName = child.InnerText.ToString();
							
							// The PDF name reuses the same base name with a fixed ".PDF"
							// extension, e.g. base "UG" with format "CHM" gives "UG.CHM" and
							// "UG.PDF".
							_docFileName = _productPath + userFileName + "." + format;
							_pdfFileName = _productPath + userFileName + ".PDF";
							break;
						}
					}
				}
				
				// read Readme configuration
				XmlNode readmeNode = instance.GetNode("Readme/ReadmeNames");

				if (readmeNode  != null)
				{
					string format = readmeNode.Attributes["format"].InnerText.ToString();
					
					for (int i = 0; i < readmeNode.ChildNodes.Count; i++)
					{
						XmlNode child = readmeNode.ChildNodes.Item(i);
						if(language.Equals(child.Attributes["language"].InnerText.ToString()))
						{
							string userFileName = child.InnerText.ToString();

							_readmeFileName = _productPath + userFileName + "." + format;							
							
							break;
						}
					}
				}
				
				// read Topics
				XmlNode topicNode = instance.GetNode("UserGuide/Topics");
				
				if (topicNode != null)
				{
					for (int i = 0; i < topicNode.ChildNodes.Count; i++)
					{
						XmlNode child = topicNode.ChildNodes.Item(i);
						// Hashtable.Add throws ArgumentException if two topics share a name.
						_topicLinks.Add(child.Attributes["name"].InnerText.ToString(),
							child.Attributes["key"].InnerText.ToString());
					}
				}
			}
		}

		public string GetFrameworkDocumentFileName()
		{
			return _frameworkFileName;
		}

		public string GetDocumentFileName()
		{
			return _docFileName;
		}
		
		/// <summary>
		/// Returns null for a topic that was not listed, since the Hashtable indexer yields null
		/// for a missing key.
		/// </summary>
		public string GetTopicLink(string topic)
		{
			return (string)_topicLinks[topic];
		}

		public string GetReadmeFileName()
		{
			return _readmeFileName;
		}

    public string GetPDFDocumentFileName()
    {
      return _pdfFileName;
    }
  }
}
