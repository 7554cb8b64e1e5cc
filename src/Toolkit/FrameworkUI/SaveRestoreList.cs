/*
 * Returns the inner XML of a named page stored as a child of a saved-settings XML file's root.
 */
using System;
using System.IO;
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
	public class SaveRestoreList
	{
		private XmlConfig xmlInstance;

		public SaveRestoreList(string documentFileName)
		{
			xmlInstance = new XmlConfig(documentFileName);
		}

		public string GetXMLPage(string pageName)
		{
			// The file is checked on every call, so an absent file returns an empty string rather
			// than throwing.
			if(File.Exists(xmlInstance.ConfigFileName))
			{
				XmlNode node = xmlInstance.GetRootNode();

				if (node  != null)
				{
					for (int i = 0; i < node.ChildNodes.Count; i++)
					{
						XmlNode child = node.ChildNodes.Item(i);
						// The first root child whose name attribute equals pageName wins, and the
						// comparison is case-sensitive.
						if(pageName.Equals(child.Attributes["name"].InnerText.ToString()))
						{
							return child.InnerXml.ToString();
						}
					}
				}
			}
			return string.Empty;
		}
	}
}
