/*
 * Hashtables filled from the "ValueList" node of an XML map file. Load errors are logged rather
 * than thrown, so a bad or missing file leaves the table empty or only partly filled.
 */
using System;
using System.Collections;
using System.Xml;
using Toolkit.AppTools;
using Tools.XMLConfig;
using Tools.Utilities;

namespace Toolkit.FrameworkUI
{
  /// <summary>
  /// DeviceStringMap class runs as default constructor for hashtable 
  /// with mapped values of strings
  /// </summary>
  public class DeviceStringMap : Hashtable
  {
    public DeviceStringMap(string mapFile)
    {
      try
      {
        XmlConfig config = new XmlConfig(mapFile);
        XmlNode valueNode = config.GetNode("ValueList");
        // The table fills itself, so its entries are exactly what XMLElementToDataTypeHash
        // produces from the node.
        XmlUtils.XMLElementToDataTypeHash(this, valueNode);
      }
      catch(Exception e)
      {
        ErrorLog.WriteEvent("SollaZo_ErrorVer", "Exception Error",
          e.Message + ",\r\n\r\nStack trace:\r\n"+e.StackTrace);
      }
    }
  }
  /// <summary>
  /// DevicePageMap class runs as default constructor for hashtable 
  /// with mapped values of boolean
  /// </summary>
  public class DevicePageMap : Hashtable
  {
    public DevicePageMap (string productPath)
    {
      // The argument is used directly as the map file path, and no boolean attribute name is
      // given.
      ProcessPageMap(productPath, String.Empty);
    }

    public DevicePageMap (string productPath, string booleanAttrName)
    {
      ProcessPageMap(productPath, booleanAttrName);
    }

    /// <summary>
    /// booleanAttrName is passed through to XMLElementToDataTypeHash. Calling this again on the
    /// same instance loads another file into the same table.
    /// </summary>
    public void ProcessPageMap(string mapFile, string booleanAttrName)
    {
      try
      {
        XmlConfig config = new XmlConfig(mapFile);
        XmlNode valueNode = config.GetNode("ValueList");
        XmlUtils.XMLElementToDataTypeHash(this, valueNode, booleanAttrName);
      }
      catch(Exception e)
      {
        ErrorLog.WriteEvent("SollaZo_ErrorVer", "Exception Error",
          e.Message + ",\r\n\r\nStack trace:\r\n"+e.StackTrace);
      }
    }
  }
}
