/*
 * Wraps the activation server proxy so that license activation and deactivation each check first
 * that the server answers, then make one remote call. Any exception is turned into a NoConnection
 * result, and the exception's message goes to errorMessage. The constructor builds a single proxy
 * with a 30-second timeout, and every call reuses it. Ping has to succeed before either public
 * method reaches the server.
 */
using System;

namespace Galtarix.Eclipse.Toolkit.Licensing;

using ActServer = ActivationServer.ActServer;
using LicError = ActivationServer.LicError;
using LicErrStr = ActivationServer.LicErrStr;

internal class ActivationServerInterface
{
  #region Private Members
  /// <summary>
  /// Counts total attempts, not retries. With 3, Ping calls the server at most three times and
  /// sleeps twice, for about two seconds of waiting.
  /// </summary>
  private const int c_MaxPingTries = 3;
  private const int c_Timeout = 30000; // 30 second timeout.
  private ActServer m_activationServerProxy;
  #endregion

  #region Constructor
  public ActivationServerInterface()
  {
    m_activationServerProxy = new ActServer
    {
      Timeout = c_Timeout,
    };
  }
  #endregion

  #region Private Methods

  private bool Ping(out string errorMessage)
  {
    int counter = 0;
    errorMessage = String.Empty;

    while (true)
    {
      try
      {
        this.m_activationServerProxy.Ping();
        return true;
      }
      catch (Exception ex)
      {
        // The pre-increment counts this failure before the check. Failures 1 and 2 sleep and
        // retry, and failure 3 returns false with the last exception's message.
        if (++counter < c_MaxPingTries)
        {
          System.Threading.Thread.Sleep(1000);
          continue;
        }

        errorMessage = ex.Message;
        return false;
      }
    }
  }
  #endregion

  #region Public Methods

  /// <summary>
  /// Calls the Activation Server to activate the license and returns the result.
  /// </summary>
  /// 
  /// <returns>Returns the <see cref="LicError"/> from the Activation Server</returns> 
  public LicError ActivateLicense(ExpressLicense licenseToActivate, out string activationCode, out string errorMessage)
  {
    activationCode = String.Empty;
    errorMessage = String.Empty;

    // When the ping fails, errorMessage already holds the ping's exception message, and
    // activationCode stays empty.
    if (!this.Ping(out errorMessage))
    {
      return LicError.NoConnection; // Return NoConnection 
    }

    LicError returnCode;

    try
    {
      // The match is exact and case-sensitive, so any other product name goes to Activate_4_10_1,
      // which takes no VrsVersion argument.
      if (licenseToActivate.ProductName.Equals("Galtarix Express"))
      {
        returnCode = this.m_activationServerProxy.ActivateExpress(
          licenseToActivate.UserName,
          licenseToActivate.Email,
          licenseToActivate.CompanyName,
          licenseToActivate.PartNumber,
          licenseToActivate.SerialNumber,
          licenseToActivate.ProductCode,
          licenseToActivate.MachineID,
          licenseToActivate.ProductVersion,
          licenseToActivate.VrsVersion,
          licenseToActivate.Scanner,
          licenseToActivate.ProductName,
          out activationCode,
          out errorMessage);
      }
      else
      {
        DateTime expDate = DateTime.MinValue;
        returnCode = this.m_activationServerProxy.Activate_4_10_1(
          licenseToActivate.UserName,
          licenseToActivate.Email,
          licenseToActivate.CompanyName,
          licenseToActivate.PartNumber,
          licenseToActivate.SerialNumber,
          licenseToActivate.ProductCode,
          licenseToActivate.MachineID,
          licenseToActivate.ProductVersion,
          licenseToActivate.Scanner,
          licenseToActivate.ProductName,
          out expDate,
          out activationCode,
          out errorMessage);
      }
    }
    catch (Exception ex)
    {
      // Exceptions from the remote call are reported as NoConnection, the same code as a failed
      // ping, so callers can tell them apart only by errorMessage.
      errorMessage = ex.Message;
      returnCode = LicError.NoConnection;
    }

    return returnCode;
  }

  /// <summary>
  /// Deactivates the license using the passed in parameters. Calls
  /// Deactivate_4_10 on the Activation Server.
  /// </summary>
  /// 
  /// <returns>Returns the <see cref="LicError"/> from the Activation Server</returns>
  public LicError DectivateLicense(string serialNumber, string deactivationCode, string productName, out string errorMessage)
  {
    // Ping always assigns errorMessage, so every return path of this method sets it.
    if (!this.Ping(out errorMessage))
    {
      return LicError.NoConnection; // Return NoConnection 
    }

    try
    {
      return this.m_activationServerProxy.Deactivate_4_10(serialNumber, deactivationCode, productName, out errorMessage);
    }
    catch (Exception ex)
    {
      errorMessage = ex.Message;
      return LicError.NoConnection; // Return NoConnection
    }
  }
  #endregion
}
