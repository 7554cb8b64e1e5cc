/*
 * Event arguments that hand an exception to handlers; it is set once in the constructor and only
 * read afterwards.
 */
using System;
using System.Windows.Forms;

namespace Galtarix.Eclipse.Toolkit
{
	public class ExceptionArgs : System.EventArgs
	{
		private System.Exception m_exceptionRaised;
		/// <summary>
		/// Stores the argument as given, null included.
		/// </summary>
		public ExceptionArgs(System.Exception exceptionRaised)
		{
			m_exceptionRaised = exceptionRaised;
		} // public ExceptionArgs

        public System.Exception ExceptionRaised { get { return m_exceptionRaised; } }
	} // public class ExceptionArgs : System.EventArgs
}
