using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Tools.Utilities;

namespace Toolkit.AppTools
{
    /// <summary>
    /// This exception is the basis of all exceptions thrown by the Toolkit.AppTools namespace classes.
    /// </summary>
	public class AppBaseException : ApplicationException
    {
        /// <summary>
        /// This constructor specifies the error message string.
        /// </summary>
        /// <param name="msg">A textual description of the error that occurred.</param>
        public AppBaseException(string msg) : base(msg)
        {
            // Logging must never stop the exception from being built, so any failure while writing
            // debug output is swallowed.
            try
            {
                Tools.Utilities.DebugOutput.WriteLine(msg, DebugOutput.fatal);
            }
            catch 
            {
            }
        }

        /// <summary>
        /// This constructor specifies the error message string and parameters to the message string.
        /// </summary>
        /// <param name="msg">A textual description of the error that occurred.</param>
        /// <param name="formatParams">A set of parameters to plug in to the <strong>msg</strong> parameter to format the message string into a more descriptive message.</param>
        public AppBaseException(string msg, params object[] formatParams) : this (FormatString(msg, formatParams))
        {
        }

        /// <summary>
        /// This constructor specifies the error message string and a nested exception.
        /// </summary>
        /// <param name="e">A nested exception.</param>
        /// <param name="msg">A textual description of the error that occurred.</param>
        public AppBaseException(Exception e, string msg) : base(msg, e)
        {
            // The inner exception's message is logged beside the outer message; a failure while
            // logging is swallowed so construction still completes.
            try
            {
                object[] args = {msg, e.Message};
                Tools.Utilities.DebugOutput.WriteLine("{0}\nInner Exception: {1}", DebugOutput.fatal, args);
            }
            catch
            {
            }
        }

        /// <summary>
        /// This constructor shows how to specify the error message string and a nested exception.
        /// </summary>
        /// <param name="e">A nested exception.</param>
        /// <param name="msg">A textual description of the error that occurred.</param>
        /// <param name="formatParams">A set of parameters to plug in to the <strong>msg</strong> parameter to format the message string into a more descriptive message.</param>
        public AppBaseException(Exception e, string msg, params object[] formatParams) : this (e, FormatString(msg, formatParams))
        {
        }

        /// <summary>
        /// Helper function for formatting exception based on supplied message and formatting parameters, returning message passed in
        /// if the formatting fails.
        /// </summary>
        /// <param name="msg">A <see cref="string"/> type providing exception message content.</param>
        /// <param name="formatParams">A <see cref="Params object"/> array type containing formatting parameters for msg error message content.</param>
        /// <returns>A <see cref="string"/> type containing formatted exception message content.  Returned value may be the msg string if the
        /// the message formatting fails.</returns>
        private static string FormatString(string msg, params object[] formatParams)
        {
            // If the format string and its arguments don't match, for example "{1}" with only one
            // argument, String.Format throws; the raw message is kept instead so building the
            // exception never fails.
            string formatted = String.Empty;
            
            try
            {
                formatted = String.Format(msg, formatParams);
            }
            catch
            {
                formatted = msg;
            }

            return formatted;
        }

        /// <summary>
        /// When overridden in a derived class, sets the <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> with information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"></see> that contains contextual information about the source or destination.</param>
        /// <exception cref="T:System.ArgumentNullException">The <paramref name="info"></paramref> parameter is a null reference (Nothing in Visual Basic). </exception>
        /// <filterpriority>1</filterpriority>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Adds no fields of its own; the base class writes the message and inner exception.
            base.GetObjectData (info, context);
        }
    }
}
