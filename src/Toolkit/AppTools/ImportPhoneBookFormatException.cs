using System;

namespace Toolkit.AppTools
{
	/// <summary>
	/// Thrown when an imported phone book has an invalid format.
	/// </summary>
	public class ImportPhoneBookFormatException : Exception
	{
		/// <summary>
		/// The message describes the format problem found.
		/// </summary>
		public ImportPhoneBookFormatException (string msg) : base (msg)
		{

		}
		public ImportPhoneBookFormatException () : base ()
		{

		}

	}
}
