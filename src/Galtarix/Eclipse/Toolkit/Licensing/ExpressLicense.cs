using System;
using Galtarix.KAS;

namespace Galtarix.Eclipse.Toolkit.Licensing;

/// <summary>
/// The ExpressLicense class stores the license information.
/// </summary>
public class ExpressLicense : ISerialize
{
  #region Private Members

  private string m_UserName = String.Empty;
  private string m_CompanyName = string.Empty;
  private string m_Email = string.Empty;
  private string m_PartNumber = string.Empty;
  private string m_SerialNumber = string.Empty;
  private string m_ProductCode = string.Empty;
  private string m_LicenseCode = string.Empty;
  private string m_DeactivationCode = string.Empty;
  private EclipseLicenseLevel m_LicenseLevel = EclipseLicenseLevel.Demo;
  private int m_nLicenseVersion = 0;
  private string m_MachineId = string.Empty;
  private string m_Scanner = string.Empty;
  private string m_ProductName = string.Empty;
  private string m_ProductVersion = string.Empty;
  private string m_VrsVersion = string.Empty;
  private DateTime m_LastActivateReminder = DateTime.MinValue;
  private DateTime m_NextActivateReminder = DateTime.MinValue;
  private TheLicenseState m_LicenseState;
  private DateTime m_TrialPeriodStart = DateTime.MinValue;
  private DateTime m_TrialPeriodEnd = DateTime.MinValue;
  private DateTime m_GracePeriodStart = DateTime.MinValue;
  private DateTime m_GracePeriodEnd = DateTime.MinValue;
  private DateTime m_ActivationDate = DateTime.MinValue;
  private DateTime m_DeactivationDate = DateTime.MinValue;
  private DateTime m_TimeLastSaved = DateTime.MinValue;
  private bool m_bClockSetBack;
  #endregion

  #region Constructors

  /// <summary>
  /// The parameterless constructor.
  /// </summary>
  public ExpressLicense()
  {
  }

  /// <summary>
  /// Creates an instance of the ExpressLicense class with the specified license state
  /// </summary>
  /// <param name="licenseState">
  /// The license state.
  /// </param>
  internal ExpressLicense(TheLicenseState licenseState)
  {
    // System details are captured at creation; UpdateSystemInformation refreshes them later.
    this.m_LicenseState = licenseState;
    // With a VRS server the scanner and VRS version are left empty.
    m_Scanner = ToolkitManager.UsingVrsServer ? string.Empty : KAdminServices.GetScannerID(); 
    m_ProductName = ToolkitManager.ApplicationName;
    m_ProductVersion = System.Windows.Forms.Application.ProductVersion; 
    m_VrsVersion = ToolkitManager.UsingVrsServer ? string.Empty : Utils.GetVersionInfo();

    if (m_LicenseState == TheLicenseState.TrialPeriod)
    {
      m_LicenseLevel = EclipseLicenseLevel.Evaluation;
      m_SerialNumber = "TrialLicense";
      m_TrialPeriodStart = DateTime.Now;
      // Example: a start of 1 March with a 30-day trial period gives an end of 31 March at the
      // same time of day.
      m_TrialPeriodEnd = m_TrialPeriodStart + TimeSpan.FromDays(ToolkitManager.ApplicationTrialPeriod);
      m_LastActivateReminder = DateTime.Now;
      m_MachineId = GaltarixLicenseManager.GetMachineId();
    }
    else if (m_LicenseState == TheLicenseState.New)
    {
      // Initialize user information.
      bool bIPC;
      // For a new licence the user details come from the machine; a trial licence leaves them
      // empty.
      KAdminServices.GetUserIdent(out m_UserName, out m_CompanyName, out m_Email, out bIPC);
      m_MachineId = GaltarixLicenseManager.GetMachineId();
    }
  }

  #region Public Properties

  /// <summary>
  /// The license's user name. 
  /// </summary>
  public string UserName
  {
    get { return m_UserName; }
    set
    {
      m_UserName = value;
    }
  }

  /// <summary>
  ///  The license's company name.  
  /// </summary>
  public string CompanyName
  {
    get { return m_CompanyName; }
    set
    {
      m_CompanyName = value;
    }
  }

  /// <summary>
  /// The license's email information.  
  /// </summary>
  public string Email
  {
    get { return m_Email; }
    set
    {
      m_Email = value;
    }
  }

  /// <summary>
  /// The license's part number. 
  /// </summary>
  /// 
  /// <remarks>
  /// This value cannot be changed once the Eclipse is initialized. The default
  /// is an empty string.
  /// </remarks>
  public string PartNumber
  {
    get { return m_PartNumber; }
    set
    {
      m_PartNumber = value;
    }
  }

  /// <summary>
  /// Extracts the license version number from the PartNumber
  /// </summary>
  public int LicenseVersion
  {
    get { return m_nLicenseVersion; }
  }

  /// <summary>
  /// The license's serial number.  
  /// </summary>
  /// 
  /// <remarks>
  /// This value cannot be changed once the Eclipse is initialized. The default
  /// is an empty string.
  /// </remarks>
  public string SerialNumber
  {
    get { return m_SerialNumber; }
    set
    {
      m_SerialNumber = value;
    }
  }

  /// <summary>
  /// The product code 
  /// </summary>
  public string ProductCode
  {
    get { return m_ProductCode; }
    set
    {
      m_ProductCode = value;
    }
  }

  /// <summary>
  /// A string indicating the encoded license information.
  /// </summary>
  public string LicenseCode
  {
    get { return m_LicenseCode; }
    set
    {
      m_LicenseCode = value;
    }
  }

  /// <summary>
  /// The code given to the customer to Deactivate his License
  /// </summary>
  public string DeactivationCode
  {
    get { return m_DeactivationCode; }
  }

  /// <summary>
  /// Bitwise Galtarix Express License level
  /// </summary>
  public EclipseLicenseLevel LicenseLevel
  {
    get { return m_LicenseLevel;  }
  }

  /// <summary>
  /// The license's state.
  /// </summary>
  public TheLicenseState LicenseState
  {
    get { return m_LicenseState; }
  }

  /// <summary>
  /// Read-only machine id.
  /// </summary>
  public string MachineID
  {
    get { return m_MachineId; }
  }

  /// <summary>
  /// Read-only scanner id.
  /// </summary>
  public string Scanner
  {
    get { return m_Scanner; }
  }

  /// <summary>
  /// Read-only product name.
  /// </summary>
  public string ProductName
  {
    get { return m_ProductName; }
  }

  /// <summary>
  /// Read-only product version.
  /// </summary>
  public string ProductVersion
  {
    get { return m_ProductVersion; }
  }

  /// <summary>
  /// Read-only VRS version.
  /// </summary>
  public string VrsVersion
  {
    get { return m_VrsVersion; }
  }

  /// <summary>
  /// Read-only trial period ending date/time.
  /// </summary>
  internal DateTime TrialPeriodEnd
  {
    get { return m_TrialPeriodEnd; }
  }

  /// <summary>
  /// Read-only grace period ending date/time.
  /// </summary>
  internal DateTime GracePeriodEnd
  {
    get { return m_GracePeriodEnd; }
  }

  internal DateTime TimeLastSaved
  {
    get { return m_TimeLastSaved; }
    set { m_TimeLastSaved = value; }
  }
  
  internal bool ClockSetBack
  {
    get { return m_bClockSetBack; }
    set { m_bClockSetBack = value; }
  }

  #endregion

  #region Public Methods
  /// <summary>
  /// Shallow copy; all fields are strings, enums, value types or a bool, so the copy shares no
  /// mutable state with this object.
  /// </summary>
  internal ExpressLicense Clone()
  {
    ExpressLicense el = (ExpressLicense)this.MemberwiseClone();

    return el;
  }

  /// <summary>
  /// Extracts license version number from part number
  /// </summary>
  /// <param name="partNumber"></param>
  /// <returns></returns>
  internal int GetVersionFromPartNumber(string partNumber)
  {
    int nVersion = 0;
    // The version is the last two characters, e.g. a part number ending "12" gives 12; fewer than
    // two characters or non-digits give 0.
    int nStart = partNumber.Length - 2;

    if(nStart >= 0)
    {
      int.TryParse(partNumber.Substring(nStart, 2), out nVersion);
    }

    return nVersion;
  }

  /// <summary>
  /// Updates the product version, VRS version, and scanner.
  /// </summary>
  internal void UpdateSystemInformation()
  {
    m_Scanner = ToolkitManager.UsingVrsServer ? string.Empty : KAdminServices.GetScannerID();
    m_ProductVersion = System.Windows.Forms.Application.ProductVersion; 
    m_VrsVersion = ToolkitManager.UsingVrsServer ? string.Empty : Utils.GetVersionInfo();
  }

  /// <summary>
  /// Put license in the in-process state
  /// </summary>
  internal void MarkLicenseInProcess()
  {
    this.m_LicenseState = TheLicenseState.InProcess;
    // A placeholder serial number is given so the licence still has a key in LicenseCollection.
    if (String.IsNullOrEmpty(m_SerialNumber))
    {
      m_SerialNumber = "InProcessLicense";
    }
  }

  /// <summary>
  /// Put license in the activated state
  /// </summary>
  internal void Activate()
  {
    // Version and level are derived from the part number, so PartNumber must be set before
    // activating.
    m_nLicenseVersion = GetVersionFromPartNumber(m_PartNumber);
    m_LicenseLevel = GetLevelFromPartNumber(m_PartNumber);
    // MinValue makes ActivateReminderNeeded return false.
    m_NextActivateReminder = DateTime.MinValue; // no more reminders
    m_ActivationDate = DateTime.Now;
    m_DeactivationDate = DateTime.MinValue; 
    // The following are used if this license is deactivated
    m_GracePeriodEnd = DateTime.Now;  // no grace period if deactivated
    m_GracePeriodStart = DateTime.MinValue;  // no grace period if deactivated
    m_LicenseState = TheLicenseState.Activated;
  }

  /// <summary>
  /// Put license in the deactivated state
  /// </summary>
  /// <param name="deactivationCode">Encoded information about the license
  /// </param>
  internal void Deactivate(string deactivationCode)
  {
    m_DeactivationCode = deactivationCode;
    m_LicenseLevel = EclipseLicenseLevel.Demo;
    m_DeactivationDate = DateTime.Now;
    m_LicenseState = TheLicenseState.Deactivated;
    // Zero days makes the next reminder due immediately.
    UpdateActivateReminderDays(0);
  }

  /// <summary>
  /// Returns the number of days remaining in the Trial period,
  /// Zero means the period is over,
  /// Zero is also returned if the system clock has been set back by the customer
  /// </summary>
  /// <returns></returns>
  internal int TrialPeriodRemaining()
  {
    // Only Evaluation
    if(m_bClockSetBack || 
       m_LicenseState != TheLicenseState.TrialPeriod || 
       m_TrialPeriodStart.Equals(DateTime.MinValue) ||
       m_LicenseLevel != EclipseLicenseLevel.Evaluation)
    {
      // A detected clock set-back is sticky: once set, the trial reports no days left.
      return 0;
    }

    // Don't let the customer get away with changing the system clock
    if(DateTime.Now < m_TrialPeriodStart)
    {
      // Current time before the trial start means the clock was moved back; the flag is kept so
      // later checks also fail.
      m_bClockSetBack = true;
      return 0;
    }

    TimeSpan ts = DateTime.Now - m_TrialPeriodStart;

    // TimeSpan.Days counts whole days, so on day 29 of a 30-day trial this returns 1; once 30 full
    // days pass the trial ends and -1 is returned.
    if(ts.Days >= ToolkitManager.ApplicationTrialPeriod)
    {
      m_LicenseLevel = EclipseLicenseLevel.Demo;
      EndTrialPeriod(TheLicenseState.ExpiredTrial);
      // Returns -1 when the trial expires on this call, distinct from 0 for a trial that was not
      // running.
      return -1;
    }

    // Return remaining days
    return ToolkitManager.ApplicationTrialPeriod - ts.Days;
  }

  /// <summary>
  /// Update records to reflect the end of the Trial Period,
  /// reminder days are initialized
  /// </summary>
  /// <param name="newState">The new state of the license, ExpiredTrial, for
  /// example.</param>
  internal void EndTrialPeriod(TheLicenseState newState)
  {
    this.m_LicenseLevel = EclipseLicenseLevel.Demo;
    m_LicenseState = newState;
    m_TrialPeriodEnd = DateTime.Now;
    UpdateActivateReminderDays(ToolkitManager.ApplicationReminderDays);
  }

  internal void StartGracePeriod()
  {
    // Runs only once; a grace period already started is never restarted, so repeated calls cannot
    // extend it.
    if (m_GracePeriodStart.Equals(DateTime.MinValue))
    {
      m_nLicenseVersion = GetVersionFromPartNumber(m_PartNumber);
      m_LicenseLevel = GetLevelFromPartNumber(m_PartNumber);
      m_LicenseState = TheLicenseState.GracePeriod;
      m_GracePeriodStart = DateTime.Now;
      m_GracePeriodEnd = m_GracePeriodStart + TimeSpan.FromDays(ToolkitManager.ApplicationGracePeriod);
      UpdateActivateReminderDays(ToolkitManager.ApplicationReminderDays);
    }
  }

  /// <summary>
  /// Update records to reflect the end of the Grace Period,
  /// reminder days are initialized
  /// </summary>
  /// <param name="newState">The new state of the license, ExpiredGrace, for
  /// example.</param>
  internal void EndGracePeriod(TheLicenseState newState)
  {
    this.m_LicenseLevel = EclipseLicenseLevel.Demo;
    m_LicenseState = newState;
    m_GracePeriodEnd = DateTime.Now;
    UpdateActivateReminderDays(ToolkitManager.ApplicationReminderDays);
  }

  /// <summary>
  /// Returns the number of days remaining in the Grace period,
  /// Zero means the period is over,
  /// Zero is also returned if the system clock has been set back by the customer
  /// </summary>
  /// <returns></returns>
  internal int GracePeriodRemaining()
  {
    // Only Partial
    if(m_bClockSetBack || 
      m_LicenseState != TheLicenseState.GracePeriod || 
      m_GracePeriodStart.Equals(DateTime.MinValue) ||
      m_LicenseLevel == EclipseLicenseLevel.Evaluation)
    {
      return 0;
    }

    // Don't let the customer get away with changing the system clock
    if(DateTime.Now < m_GracePeriodStart)
    {
      // Same sticky clock set-back rule as the trial check.
      m_bClockSetBack = true;
      return 0;
    }
    
    TimeSpan ts = DateTime.Now - m_GracePeriodStart;

    // Example: with a 14-day grace period started 20 days ago the grace ends here and -1 is
    // returned.
    if(ts.Days >= ToolkitManager.ApplicationGracePeriod)
    {
      EndGracePeriod(TheLicenseState.ExpiredGrace);
      return -1;
    }

    // Return remaining days
    return ToolkitManager.ApplicationGracePeriod - ts.Days;
  }

  /// <summary>
  /// Update the reminder date/time
  /// </summary>
  /// <param name="nDays"></param>
  internal void UpdateActivateReminderDays(int nDays)
  {
    m_LastActivateReminder = DateTime.Now;
    m_NextActivateReminder = m_LastActivateReminder + TimeSpan.FromDays(nDays);
  }

  /// <summary>
  /// Returns true if the time is right to remind the customer to activate
  /// the license
  /// </summary>
  /// <returns></returns>
  internal bool ActivateReminderNeeded()
  {
    // MinValue means reminders are switched off, as set by Activate.
    if (m_NextActivateReminder.Equals(DateTime.MinValue))
    {
      return false;
    }

    // Don't let the customer get away with changing the system clock
    if(DateTime.Now < m_LastActivateReminder)
    {
      // A clock moved before the last reminder forces a reminder and marks the licence as
      // tampered.
      m_bClockSetBack = true;
      return true;
    }

    return (DateTime.Now >= m_NextActivateReminder);
  }
  #endregion
  #endregion

  #region Private Methods
  private EclipseLicenseLevel GetLevelFromPartNumber(string partNumber)
  {
    EclipseLicenseLevel level = EclipseLicenseLevel.Demo;

    // The level letter is the first character after the first hyphen; with no hyphen IndexOf gives
    // -1, idx becomes 0 and the level stays Demo.
    int idx = partNumber.IndexOf('-') + 1;

    if(idx > 0)
    {
      // A hyphen as the last character makes Substring throw, since no character follows it.
      switch(partNumber.Substring(idx, 1))
      {
        case "B":
          level = EclipseLicenseLevel.Basic;
          break;
        case "D":
          level = EclipseLicenseLevel.Desktop;
          break;
        case "W":
          level = EclipseLicenseLevel.Workgroup;
          break;
        case "L":
          level = EclipseLicenseLevel.LV;
          break;
        case "M":
          level = EclipseLicenseLevel.MV;
          break;
        case "H":
          // The same letter maps to a different level depending on whether the toolkit runs as
          // Galtarix Express.
          level = ToolkitManager.UsingGaltarixExpress ? EclipseLicenseLevel.KEXHV : EclipseLicenseLevel.Enterprise;
          break;
        case "S":
          level = EclipseLicenseLevel.SHV;
          break;
      }
    }

    return level;
  }
  #endregion

  #region ISerialize Implementation
  public int ClassVersion
  {
    get { return 1; }
  }

  /// <summary>
  /// ClockSetBack is not written, so a reloaded licence starts with the flag cleared.
  /// </summary>
  public void Serialize(Serializer serializer)
  {
    serializer.Write("UserName", m_UserName);
    serializer.Write("CompanyName", m_CompanyName);
    serializer.Write("Email", m_Email);
    serializer.Write("PartNumber", m_PartNumber);
    serializer.Write("SerialNumber", m_SerialNumber);
    serializer.Write("ProductCode", m_ProductCode);
    serializer.Write("LicenseCode", m_LicenseCode);
    serializer.Write("DeactivationCode", m_DeactivationCode);
    serializer.Write("LicenseVersion", m_nLicenseVersion);
    serializer.Write("LicenseLevel", m_LicenseLevel);
    serializer.Write("LicenseState", m_LicenseState);
    serializer.Write("MachineID", m_MachineId);
    serializer.Write("ProductName", m_ProductName);
    serializer.Write("ProductVersion", m_ProductVersion);
    serializer.Write("VrsVersion", m_VrsVersion);
    serializer.Write("Scanner", m_Scanner);
    serializer.Write("TimeLastSaved", m_TimeLastSaved);
    serializer.Write("LastActivateReminder", m_LastActivateReminder);
    serializer.Write("NextActivateReminder", m_NextActivateReminder);
    serializer.Write("TrialPeriodStart", m_TrialPeriodStart);
    serializer.Write("TrialPeriodEnd", m_TrialPeriodEnd);
    serializer.Write("GracePeriodStart", m_GracePeriodStart);
    serializer.Write("GracePeriodEnd", m_GracePeriodEnd);
    serializer.Write("ActivationDate", m_ActivationDate);
    serializer.Write("DeactivationDate", m_DeactivationDate);
  }

  public void Deserialize(Deserializer deserializer, int classVersion)
  {
    m_UserName = deserializer.Read<string>("UserName");
    m_CompanyName = deserializer.Read<string>("CompanyName");
    m_Email = deserializer.Read<string>("Email");
    m_PartNumber = deserializer.Read<string>("PartNumber");
    m_SerialNumber = deserializer.Read<string>("SerialNumber");
    m_ProductCode = deserializer.Read<string>("ProductCode");
    m_LicenseCode = deserializer.Read<string>("LicenseCode");
    m_DeactivationCode = deserializer.Read<string>("DeactivationCode");
    m_nLicenseVersion = deserializer.Read<int>("LicenseVersion");
    m_LicenseLevel = deserializer.Read<EclipseLicenseLevel>("LicenseLevel");
    m_LicenseState = deserializer.Read<TheLicenseState>("LicenseState");
    m_MachineId = deserializer.Read<string>("MachineID");
    m_ProductName = deserializer.Read<string>("ProductName");
    m_ProductVersion = deserializer.Read<string>("ProductVersion");
    m_VrsVersion = deserializer.Read<string>("VrsVersion");
    m_Scanner = deserializer.Read<string>("Scanner");
    m_TimeLastSaved = deserializer.Read<DateTime>("TimeLastSaved");
    m_LastActivateReminder = deserializer.Read<DateTime>("LastActivateReminder");
    m_NextActivateReminder = deserializer.Read<DateTime>("NextActivateReminder");
    m_TrialPeriodStart = deserializer.Read<DateTime>("TrialPeriodStart");
    m_TrialPeriodEnd = deserializer.Read<DateTime>("TrialPeriodEnd");
    m_GracePeriodStart = deserializer.Read<DateTime>("GracePeriodStart");
    m_GracePeriodEnd = deserializer.Read<DateTime>("GracePeriodEnd");
    m_ActivationDate = deserializer.Read<DateTime>("ActivationDate");
    m_DeactivationDate = deserializer.Read<DateTime>("DeactivationDate");
  }

  #endregion
}
