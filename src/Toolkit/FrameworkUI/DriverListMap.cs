using System;
using System.IO;
using System.Collections;
using Tools.XMLConfig;
using System.Xml;
using Tools.Utilities;

namespace Toolkit.FrameworkUI
{
    /// <summary>
    /// This class loads a list of Driver (base class driver)
    /// </summary>
    public class DriverListMap : Hashtable
    {

        /// <summary>
        /// Map of  Hashtables directories
        /// </summary>
        private Hashtable _productDir = new Hashtable();

        /// <summary>
        /// Constructs a map of driverlist.xml files
        /// </summary>
        /// <param name="basePath">base path to look for driverlist.xml</param>
        public DriverListMap(string basePath)
        {
            FileInfo fileInfo;

            DirectoryInfo di = new DirectoryInfo(basePath);
            if (di.Exists) 
            {
                string subDir;
                // Each immediate subdirectory is checked for its own DriverList.xml, and nested
                // folders below that level are not searched.
                string[] subDirList = Directory.GetDirectories(basePath);

                foreach (string s in subDirList)
                {
                    subDir = s;
                    fileInfo = new FileInfo(subDir + Path.DirectorySeparatorChar + @"DriverList.xml");
                    if (fileInfo.Exists)
                    {
                        // Directory order decides which folder wins a driver type, because the
                        // first file to list a type keeps it.
                        LoadDriverList(fileInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Load the driverlist and associate by device
        /// </summary>
        /// <param name="fileInfo">contains the path to the driver_list.xml</param>
        public void LoadDriverList(FileInfo fileInfo)
        {
            // Any failure in one file is logged and stops only that file, so types already added
            // from earlier children or files stay in the map.
            try
            {
                if (File.Exists(fileInfo.FullName))
                {
                    XmlConfig driverList = new XmlConfig(fileInfo.FullName);
                    XmlNode xmlNode = driverList.GetNode("DriverList");

                    if (xmlNode != null)
                    {
                        for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
                        {
                            XmlNode driverStaticNode = xmlNode.ChildNodes.Item(i);
                            // Every child of DriverList must carry a name attribute, otherwise the
                            // access throws and the rest of the file is skipped.
                            string name = driverStaticNode.Attributes["name"].InnerText.ToString();

                            for (int j = 0; j < driverStaticNode.ChildNodes.Count; j++)
                            {
                                XmlNode driverTypeNode = driverStaticNode.ChildNodes.Item(j);
                                string driverType = driverTypeNode.InnerText.ToString();

                                // A driver type seen before is ignored, which keeps this map and
                                // _productDir holding the same keys with entries from the same
                                // file.
                                if (!Contains(driverType))
                                {
                                    Add(driverType, name);
                                    _productDir.Add(driverType, fileInfo.DirectoryName);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ErrorLog.WriteEvent("SollaZo_ErrorVer", "Exception Error", e.Message + ",\r\n\r\nStack trace:\r\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Retrieves the devices product directory
        /// </summary>
        /// <param name="driverName">key that is contained in the map</param>
        /// <returns>the product directory of the driver, or null if it is not found</returns>
        public string GetProductDir(string driverName)
        {
            // A null driverName would make Hashtable.Contains throw rather than return null.
            if (_productDir.Contains(driverName))
            {
                return (string)_productDir[driverName];
            }
            return null;
        }
    }
}
