using System;

namespace Toolkit.FaxUtilities
{
	/// <summary>
	/// An importer of one address book's export file: ParsePhoneBook reads the file and answers
	/// whether it gave entries; PhoneBookEntries holds them, LastException what went wrong.
	/// </summary>
	public interface IPhoneBookImport
	{
		bool ParsePhoneBook(string pbFileName);
		ImportPhoneBookEntry[] PhoneBookEntries { get; }
		Exception LastException { get; }
	}
}
