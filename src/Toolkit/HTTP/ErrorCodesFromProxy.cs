/*
 * Defines the status values the proxy reports, each wrapping a short code string that ToString
 * returns. HttpProxy, ProxyException and ProxyReturnValue pass these shared static instances
 * around.
 */
using System;

namespace Toolkit.HTTP
{
	/// <summary>
	/// Class containing the layout full of enumerative return values from this proxy.
	/// </summary>
	public class ErrorCodesFromProxy
	{
        /// <summary>
        /// The code text given at construction, returned unchanged by ToString.
        /// </summary>
        protected string _errMessage;

        /// <summary>
        /// Equals is not overridden, so two instances holding the same text are different values;
        /// callers compare against the static fields by reference.
        /// </summary>
        public ErrorCodesFromProxy(String err)
        {
            _errMessage = err;
        }

        /// <summary>
        /// Outcomes that are not HTTP statuses: OK for success, 000 as the default a ProxyException
        /// carries when built from a message alone, and 9xx values for connection, write, read and
        /// close failures.
        /// </summary>
        public static ErrorCodesFromProxy errOK = new ErrorCodesFromProxy("OK");
        public static ErrorCodesFromProxy errUnknown = new ErrorCodesFromProxy("000");
        public static ErrorCodesFromProxy errConnection = new ErrorCodesFromProxy("904");
        public static ErrorCodesFromProxy errWriting = new ErrorCodesFromProxy("905");
        public static ErrorCodesFromProxy errReading = new ErrorCodesFromProxy("906");
        public static ErrorCodesFromProxy errClose = new ErrorCodesFromProxy("909");
        
        /// <summary>
        /// One instance per status that TestResponseHeaderForHttpDirective turns into an exception;
        /// each code text equals the HTTP status number.
        /// </summary>
        public static ErrorCodesFromProxy errHttp301 = new ErrorCodesFromProxy("301");
        public static ErrorCodesFromProxy errHttp400 = new ErrorCodesFromProxy("400");
        public static ErrorCodesFromProxy errHttp401 = new ErrorCodesFromProxy("401");
        public static ErrorCodesFromProxy errHttp403 = new ErrorCodesFromProxy("403");
        public static ErrorCodesFromProxy errHttp404 = new ErrorCodesFromProxy("404");
        public static ErrorCodesFromProxy errHttp406 = new ErrorCodesFromProxy("406");
        public static ErrorCodesFromProxy errHttp407 = new ErrorCodesFromProxy("407");
        public static ErrorCodesFromProxy errHttp408 = new ErrorCodesFromProxy("408");
        public static ErrorCodesFromProxy errHttp410 = new ErrorCodesFromProxy("410");

        public override string ToString()
        {
            return _errMessage;
        }
	}
}
