using System;

namespace Toolkit.HTTP
{
	/// <summary>
	/// Thrown when the device answers with HTTP 301 (moved permanently).
	/// </summary>
    public class Http301Exception : ProxyException
    {
        /// <summary>
        /// Thrown as a subtype so callers can catch a redirect apart from other HTTP errors and
        /// resend the request.
        /// </summary>
        public Http301Exception(String msg) : base(msg) { }
        public Http301Exception(ErrorCodesFromProxy err) : base (err) { }
    }
}
