/*
 * A per-user policy registry key path, written with escaped backslashes, and two notification
 * value names.
 */
namespace Toolkit.AppConstants
{
	public struct IDFAConstants
    {
        public const string SoftwarePoliciesKey             = "HKEY_CURRENT_USER\\Software\\Policies\\MellaDor\\IXVEVO Print Settings";
        public const string SoftwarePoliciesSupport         = "eSupportNotification";
        public const string SoftwarePoliciesShopForSupplies = "ShopForSuppliesNotification";
	}
}
