/*
 * Error codes for a proxy layer, held as three-digit strings rather than integers, so they are
 * matched by text.
 */
namespace Toolkit.AppConstants
{
	public struct IHPToolkit_ErrorConstants
	{
		/// <summary>
		/// As a string, 000 does not equal 0; the 9xx codes name proxy-side failures.
		/// </summary>
		public const string ProxyUnknown			        = "000";
		public const string ProxyDeviceNotAvailable	    = "901";
		public const string ProxyNoDevice			        = "902";
		public const string ProxyInvalidDevice		        = "903";
		public const string ProxyNoConnection		        = "904";
		public const string ProxyWriteError			        = "905";
		public const string ProxyReadError			        = "906";
		public const string ProxyInvalidDeviceRequest       = "907";
		public const string ProxyNoDeviceObject		        = "908";
		public const string ProxyCloseConnectionError       = "909";
		/// <summary>
		/// From here on the values are standard HTTP status codes, such as 404 Not Found and 407
		/// Proxy Authentication Required.
		/// </summary>
		public const string ProxyHTTP301			        = "301";
		public const string ProxyHTTP400			        = "400";
		public const string ProxyHTTP401			        = "401";
		public const string ProxyHTTP403			        = "403";
		public const string ProxyHTTP404			        = "404";
		public const string ProxyHTTP406			        = "406";
		public const string ProxyHTTP407			        = "407";
		public const string ProxyHTTP408			        = "408";
		public const string ProxyHTTP410			        = "410";
	}
}
