/*
 * Three setting-name strings for alert switches: all alerts, printing alerts and cartridge supply
 * alerts.
 */
namespace Toolkit.AppConstants
{
    public struct IAlertConstants
    {
        public const string AlertOnOff = "All_Alerts";
        public const string AlertPrinting = "Print_Alerts";
        public const string AlertSupplyWarning = "Cartridge_Alerts";
    }
}
