using System;
using System.Collections.ObjectModel;

namespace Galtarix.Eclipse.Toolkit.Licensing;

/// <summary>
/// Stores a collection of expressLicense objects.
/// </summary>
internal class LicenseCollection : KeyedCollection<string, ExpressLicense>
{ 
  public event UpdateCollectionHandler Update;
  public LicenseCollection()
    : base()
  {
  }

  /// <summary>
  /// Gets the key for the specified item.
  /// </summary>
  /// <param name="item">
  /// The item.
  /// </param>
  protected override string  GetKeyForItem(ExpressLicense item)
  {
    // Licences are keyed by serial number, so two licences with the same serial number cannot both
    // be added.
    return item.SerialNumber;
  }

  public void UpdateCollection(ExpressLicense expressLicense)
  {
    // Copy the delegate first so a handler removed on another thread between the test and the call
    // cannot cause a null call.
    UpdateCollectionHandler handle = Update;
    if (handle != null)
    {
      handle(this, new LicenseUpdateEventArgs(expressLicense));
    }
  }
}

public delegate void UpdateCollectionHandler(object sender, LicenseUpdateEventArgs e);

public class LicenseUpdateEventArgs : EventArgs
{
  public readonly ExpressLicense expressLicense;
  public LicenseUpdateEventArgs(ExpressLicense license)
  {
    expressLicense = license;
  }
}
