/*
 * Converts a country code into a region tag and a country/language path segment once, in the
 * constructor, then builds page addresses from those two stored strings. initStrings must run
 * before any getter, since the region and path getters only read the fields it sets. Most getters
 * return constant addresses: getSureSupplyYesURL appends the region, the privacy and terms getters
 * insert the path segment, and getInstantSupportNoURL passes the stored device to
 * HubLinkGenerator.
 */
using System;
using Toolkit.DeviceEnumeration;

namespace Toolkit.FrameworkUI
{
	/// <summary>
	/// Generates URLs for the privacy statement pages.
	/// </summary>
	public class PrivacyPageURLGenerator
	{
		private String _country;
		/// <summary>
		/// Device given to a new HubLinkGenerator on each getInstantSupportNoURL call; no other
		/// getter reads it.
		/// </summary>
		private ClientDevice _currentDevice;
		/// <summary>
		/// Region tag set by initStrings, always one of "na", "la", "emea" or "ap". It is appended
		/// with no separator, so a getter's fixed prefix must end where the tag should begin.
		/// </summary>
		private String _region;
		/// <summary>
		/// Path segment of the form country/language/ with a trailing slash, so a page file name
		/// can follow directly; for "de" it is "de/de/".
		/// </summary>
		private String _countrySubStr;

		/// <summary>
		/// countryCode must not be null, because initStrings calls ToLower on it, which throws
		/// NullReferenceException. Letter case does not matter: "DE" and "de" give the same fields.
		/// </summary>
		public PrivacyPageURLGenerator(String countryCode, ClientDevice currentDevice) {
			this._country = countryCode;
			this._currentDevice = currentDevice;
			this.initStrings(countryCode);
		}

		public String getSureSupplyYesURL() {
			// With country "fr", _region is "emea", so the result ends in "ordersupplies-emea";
			// with an unlisted code it ends in "ordersupplies-na".
			String suresupplyYesLink = "https://www.printvendor.example/post-embed/ordersupplies-"
				+ this._region;
			return suresupplyYesLink;
		}

		public String getSureSupplyNoURL() {
			String suresupplyNoLink = "https://www.printvendor.example/buy/suresupply/?prn";
			return suresupplyNoLink;
		}

		public String getSureSupplyLearnMoreURL() {
			String suresupplyLearnMoreLink = "http://www.printvendor.example/learn/suresupply/?prn";
			return suresupplyLearnMoreLink;
		}

		public String getInstantSupportYesURL() {
			String instantSupportYesLink = "https://www.printvendor.example/post-embed/myprinter";
			return instantSupportYesLink;
		}

		public String getInstantSupportNoURL() {
			// The generator is built fresh from the device stored at construction, so nothing is
			// cached between calls.
			HubLinkGenerator hubLinkGenerator = new HubLinkGenerator(this._currentDevice);
			return hubLinkGenerator.getHubLink();
		}
		
		public String getPrivacyPolicyURL() {
			String privacyPolicyLink = null;
			// The path segment sits between the fixed prefix and the file name; for "jp" the tail
			// is country/jp/ja/privacy.html, and for an unlisted code it is
			// country/us/en/privacy.html.
			privacyPolicyLink = "http://welcome.printvendor.example/country/"+this._countrySubStr+"privacy.html";
			return privacyPolicyLink;
		}

		public String getTermsOfUseURL() {
			String termsOfUseLink = null;			
			// Built the same way as the privacy address, differing only in the file name, so both
			// always use the same path segment.
			termsOfUseLink = "http://welcome.printvendor.example/country/"+this._countrySubStr+"termsofuse.html";
			return termsOfUseLink;
		}

		public String getSharedInfoURL() {
			String sharedInfoURL = "http://www.printvendor.example/learn/suresupply/privacy/";
			return sharedInfoURL;
		}

		public String getHPDotComURL() {
			String hpDotCom = "http://www.printvendor.example";
			return hpDotCom;
		}

		public String getRegion() {
			// Same tag that getSureSupplyYesURL appends, so callers can read the region without
			// parsing an address.
			return this._region;
		}

		/// <summary>
		/// Lowercases the code and picks both fields from a fixed table; every branch, the default
		/// included, sets both fields, so neither is left null after the constructor.
		/// </summary>
		private void initStrings(String countryCode) {
			String _countryRef = countryCode;
			switch (_countryRef.ToLower()) {
				// North America
				case "ca": 
					this._region = "na";
					this._countrySubStr="ca/en/";
					break;
				case "us": 
					this._region = "na";
					this._countrySubStr="us/en/";
					break;

				// Latin Amarica
				case "ar":
					this._region = "na";
					this._countrySubStr="ar/es/";
					break;
				case "bo":
					this._region = "na";
					this._countrySubStr="bo/es/";
					break;
				case "br":
					this._region = "na";
					this._countrySubStr="br/pt/";
					break;
				// "cb", "ns" and "pr" use path segments not built from the code itself, and "pr"
				// shares the segment of "ns", so the segment cannot be derived from the code by a
				// rule.
				case "cb":
					this._region = "la";
					this._countrySubStr="lamerica_nsc_carib/en/";
					break;
				case "ns":
					this._region = "la";
					this._countrySubStr="lamerica_nsc_cnt_amer/es/";
					break;
				case "cl":
					this._region = "la";
					this._countrySubStr="cl/es/";
					break;
				case "co":
					this._region = "la";
					this._countrySubStr="co/es/";
					break;
				case "ec":
					this._region = "la";
					this._countrySubStr="ec/es/";
					break;
				case "mx":
					this._region = "la";
					this._countrySubStr="mx/es/";
					break;
				case "py":
					this._region = "la";
					this._countrySubStr="py/es/";
					break;
				case "pe":
					this._region = "la";
					this._countrySubStr="pe/es/";
					break;
				case "pr":
					this._region = "la";
					this._countrySubStr="lamerica_nsc_cnt_amer/es/";
					break;
				case "uy":
					this._region = "la";
					this._countrySubStr="uy/es/";
					break;
				case "ve":
					this._region = "la";
					this._countrySubStr="ve/es/";
					break;

				// Europe, Middle East and Africa
				case "aa":
					this._region = "emea";
					this._countrySubStr="emea_africa/en/";
					break;
				case "at":
					this._region = "emea";
					this._countrySubStr="at/de/";
					break;
				case "be":
					this._region = "emea";
					this._countrySubStr="be/fr/";
					break;
				// Several codes in this group, such as "bg", "hr" and "gr", keep region "emea" but
				// use the "us/en/" segment, so their privacy and terms addresses match those of
				// "us".
				case "bg":
					this._region = "emea";
					this._countrySubStr="us/en/";
					break;
				case "hr":
					this._region = "emea";
					this._countrySubStr="us/en/";
					break;
				case "cz":
					this._region = "emea";
					this._countrySubStr="cz/cs/";
					break;
				case "dk":
					this._region = "emea";
					this._countrySubStr="dk/da/";
					break;
				case "ee":
					this._region = "emea";
					this._countrySubStr="us/en/";
					break;
				case "fi":
					this._region = "emea";
					this._countrySubStr="fi/fi/";
					break;
				case "fr":
					this._region = "emea";
					this._countrySubStr="fr/fr/";
					break;
				case "de":
					this._region = "emea";
					this._countrySubStr="de/de/";
					break;
				case "gr":
					this._region = "emea";
					this._countrySubStr="us/en/";
					break;
				case "hu":
					this._region = "emea";
					this._countrySubStr="hu/hu/";
					break;
				case "ie":
					this._region = "emea";
					this._countrySubStr="ie/en/";
					break;
				case "il":
					this._region = "emea";
					this._countrySubStr="us/en/";
					break;
				case "it":
					this._region = "emea";
					this._countrySubStr="it/it/";
					break;
				case "lv":
					this._region = "emea";
					this._countrySubStr="us/en/";
					break;
				case "lt":
					this._region = "emea";
					this._countrySubStr="us/en/";
					break;
				case "me":
					this._region = "emea";
					this._countrySubStr="emea_middle_east/en/";
					break;
				case "nl":
					this._region = "emea";
					this._countrySubStr="nl/nl/";
					break;
				case "no":
					this._region = "emea";
					this._countrySubStr="no/no/";
					break;
				case "pl":
					this._region = "emea";
					this._countrySubStr="pl/pl/";
					break;
				case "pt":
					this._region = "emea";
					this._countrySubStr="pt/pt/";
					break;
				case "ro":
					this._region = "emea";
					this._countrySubStr="us/en/";
					break;
				case "ru":
					this._region = "emea";
					this._countrySubStr="ru/ru/";
					break;
				case "sa":
					this._region = "emea";
					this._countrySubStr="us/en/";
					break;
				case "sk":
					this._region = "emea";
					this._countrySubStr="us/en/";
					break;
				case "si":
					this._region = "emea";
					this._countrySubStr="us/en/";
					break;
				case "za":
					this._region = "emea";
					this._countrySubStr="za/en/";
					break;
				case "es":
					this._region = "emea";
					this._countrySubStr="es/es/";
					break;
				case "se":
					this._region = "emea";
					this._countrySubStr="se/sv/";
					break;
				case "ch":
					this._region = "emea";
					this._countrySubStr="ch/de/";
					break;
				case "tr":
					this._region = "emea";
					this._countrySubStr="tr/tr/";
					break;
				case "ua":
					this._region = "emea";
					this._countrySubStr="ua/uk/";
					break;
				case "uk":
					this._region = "emea";
					this._countrySubStr="uk/en/";
					break;
				// "uz" takes the same segment as "ua", giving "ua/uk/".
				case "uz":
					this._region = "emea";
					this._countrySubStr="ua/uk/";
					break;
					
				// Asia Pacific
				case "au":
					this._region = "ap";
					this._countrySubStr="au/en/";
					break;
				case "cn":
					this._region = "ap";
					this._countrySubStr="cn/zh/";
					break;
				case "hk":
					this._region = "ap";
					this._countrySubStr="hk/zh/";
					break;
				case "in":
					this._region = "ap";
					this._countrySubStr="in/en/";
					break;
				case "id":
					this._region = "ap";
					this._countrySubStr="id/en/";
					break;
				case "jp":
					this._region = "ap";
					this._countrySubStr="jp/ja/";
					break;
				case "kr":
					this._region = "ap";
					this._countrySubStr="kr/ko/";
					break;
				case "my":
					this._region = "ap";
					this._countrySubStr="my/en/";
					break;
				case "nz":
					this._region = "ap";
					this._countrySubStr="nz/en/";
					break;
				case "ph":
					this._region = "ap";
					this._countrySubStr="ph/en/";
					break;
				case "sg":
					this._region = "ap";
					this._countrySubStr="sg/en/";
					break;
				// "ss" takes the segment of "id", giving "id/en/" with region "ap".
				case "ss":
					this._region = "ap";
					this._countrySubStr="id/en/";
					break;
				case "tw":
					this._region = "ap";
					this._countrySubStr="tw/zh/";
					break;
				case "th":
					this._region = "ap";
					this._countrySubStr="th/en/";
					break;
				case "vn":
					this._region = "ap";
					this._countrySubStr="vn/en/";
					break;

				// default
				default:
					this._region = "na";
					this._countrySubStr="us/en/";
					break;
			}
		}
	}
}
