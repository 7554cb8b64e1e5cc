/*
 * Builds support and supplies web links for one device from its language, country, locale ID and
 * configured product ID. Both methods read the device's ViewProcessor string factory each time
 * they are called, so the current language is picked up. A device without "hubLinkProductID" gets
 * fallback links instead of the query-string form.
 */
using System;
using System.Text;
using Toolkit.DeviceEnumeration;
using Toolkit.AppTools;
using Toolkit.Streams;
using Microsoft.Win32;
using Toolkit.EWS.Xml;

using Tools.XMLConfig;
using Tools.Utilities;

namespace Toolkit.FrameworkUI
{
  /// <summary>
  /// this class generates a Universal Hub Link given parameters.
  /// </summary>
  public class HubLinkGenerator
  {
    
    #region Members
    private ClientDevice _currentDevice;
    #endregion

    #region Public Methods
    public HubLinkGenerator()
    {
    }

    public HubLinkGenerator(ClientDevice device):this()
    {
      _currentDevice = device;
    }

    /// <summary>
    /// Returns null when no device was given. Otherwise it builds a query string from the fixed
    /// page type and client values plus the language, country and product ID.
    /// </summary>
    public string getHubLink()
    {
      if (_currentDevice == null)
        return null;
      
      StringBuilder sb;
      ViewProcessor proc = (ViewProcessor)_currentDevice["ViewProcessor"];
      StringFactory stringFactory = proc.StringFactory;
      string CurrentLanguage = stringFactory.Language;
      string CurrentCountry = stringFactory.Country;
      string productID = (string)_currentDevice["hubLinkProductID"];
      
      // Whether the generated link is used depends only on the product ID; language and country
      // are appended as they are.
      if (productID != null)
      {
        sb = new StringBuilder();
        sb.Append("http://")
        .Append("support.example")
        .Append("/")
        .Append("apps")
        .Append("/")
        .Append("Nav")
        .Append("?")
        .Append("h_pagetype")
        .Append("=")
        .Append("s-001")
        .Append("&")
        .Append("h_lang")
        .Append("=")
        .Append(CurrentLanguage)
        .Append("&")
        .Append("h_cc")
        .Append("=")
        .Append(CurrentCountry)
        .Append("&")
        .Append("h_product")
        .Append("=")
        .Append(productID)
        .Append("&")
        .Append("h_client")
        .Append("=")
        .Append("S-S-E001-1");

        return sb.ToString();
      }
      else
      {
        // The fallback is whatever the device holds under "defaultSupportURL", which may itself be
        // null.
        return (string)_currentDevice["defaultSupportURL"];
      }
    }
    
    public string getJumpLink()
    {
      if (_currentDevice == null)
        return null;

      StringBuilder sb;
      ViewProcessor proc = (ViewProcessor)_currentDevice["ViewProcessor"];
      StringFactory stringFactory = proc.StringFactory;

      // The locale ID is zero-padded to four digits, e.g. LCID 1033 gives "1033" and LCID 9 gives
      // "0009".
      string myLocale = String.Format("{0:D4}", stringFactory.LCID);
      string myMfg = (string)_currentDevice["hubLinkMfg"];
      string productID = (string)_currentDevice["hubLinkProductID"];

      if (productID != null)
      {
        sb = new StringBuilder();
        sb.Append("http://")
        .Append("links.example")
        .Append("/")
        .Append("jumpstation")
        .Append("?")
        .Append("action")
        .Append("=")
        .Append("example")
        .Append("&")
        .Append("langid")
        .Append("=")
        .Append(myLocale)
        .Append("&")
        .Append("mfg")
        .Append("=")
        .Append(myMfg)
        .Append("&")
        .Append("product")
        .Append("=")
        .Append(productID);
        return sb.ToString();
      }
      else
      {
        // Without a product ID this returns a fixed link that does not depend on the device, the
        // locale or "hubLinkMfg".
        return "https://supplies.example/buy/?prn";
      }
    }
    #endregion // Public Methods
  }
}
