/*
 * Fixed text labels for framework UI error and event reports; they contain spaces, so they serve
 * as readable messages rather than identifiers.
 */
using System;

namespace Toolkit.AppConstants
{
	public struct IFrameworkUI_ErrorConstants
	{
		public const string AllPrinterSummary_Thread_Exception          = "AllPrinterSummary Thread Exception";
		public const string Animation_CreatePage_Exception              = "Animation CreatePage Exception";
		public const string Non_Error_Event                             = "Non-Error Event";
		public const string HTML_Template_Missing                       = "HTML Template Missing";
	}
}
