using System;
using System.Security.Permissions;
using Toolkit.AppTools;

namespace Toolkit.Streams
{
	/// <summary>
	/// This exception is thrown when a device connection fails.
	/// </summary>
    public class ConnectionException : AppBaseException
	{
        /// <summary>
        /// Creates the exception with an error message.
        /// </summary>
        /// <param name="msg">String containg the error message.</param>
        public ConnectionException(string msg) : base(msg) {}
    } 	
}
