/*
 * Building blocks for support links: URL separators, then two groups of host, application and
 * query parameter names.
 */
namespace Toolkit.AppConstants
{
	public struct IHubLinkConstants
	{
		public const string URLPrefex = "http://";
		public const string URLQuestion = "?";
		public const string URLAmpersand = "&";
		public const string URLForslash = "/";
		public const string URLEquals = "=";

		/// <summary>
		/// In the HUB20 group only page type and client have value constants; country, language and
		/// product values come from elsewhere.
		/// </summary>
		public const string HUB20_licensePlate = "support.vendor.example";
		public const string HUB20_context = "apps";
		public const string HUB20_application = "Nav";
		public const string HUB20_pageTypeParam = "h_pagetype";
		public const string HUB20_pageTypeValue = "s-001";
		public const string HUB20_countryParam = "h_cc";
		public const string HUB20_languageParam = "h_lang";
		public const string HUB20_productParam = "h_product";
		public const string HUB20_clientParam = "h_client";
		public const string HUB20_clientValue = "S-S-E001-1";

		/// <summary>
		/// The JUMP group has a fixed value only for its action parameter.
		/// </summary>
		public const string JUMP_licensePlate = "jump.vendor.example";
		public const string JUMP_application = "jumpstation";
		public const string JUMP_pageTypeParam = "action";
		public const string JUMP_pageTypeValue = "example";
		public const string JUMP_languageID = "langid";
		public const string JUMP_mfgParam = "mfg";
		public const string JUMP_productParam = "product";
	}
}
