using System;

namespace Toolkit.HTTP
{
	/// <summary>
	/// This class used for passing the status codes for HTTP error
	/// </summary>
	public class ProxyException : Exception 
	{
        private ErrorCodesFromProxy errorCode;

        public ProxyException(ErrorCodesFromProxy err)
        {
            // The first assignment is always overwritten by the next line, so the stored code is
            // whatever the caller passed, even null.
            errorCode = ErrorCodesFromProxy.errUnknown;
            errorCode = err;
        }

        public ProxyException(String msg) : base(msg) 
        {
            // Message-only exceptions carry no HTTP status, so they report the unknown code.
            this.errorCode = ErrorCodesFromProxy.errUnknown;
        }

        public ErrorCodesFromProxy GetProxyErrorCode() 
        {
            return this.errorCode; 
        }
    }
}
