/*
 * Holds one phone book entry's name and fax number, set once by a constructor and then only read;
 * the parameterless constructor sets both to empty strings.
 */
using Toolkit.FaxUtilities;

namespace Toolkit.FaxUtilities
{
	/// <summary>
	/// Summary description for ImportPhoneBookEntry.
	/// </summary>
	public class ImportPhoneBookEntry
	{
		string m_faxNumber;
		string m_name;

		public ImportPhoneBookEntry()
		{
			m_name = string.Empty;
			m_faxNumber = string.Empty;
		}

		public ImportPhoneBookEntry(string name, string faxNumber)
		{
			m_name = name;
			m_faxNumber = faxNumber;
		}

		public string FaxNumber
		{
			get { return m_faxNumber; }
		}

		public string Name
		{
			get { return m_name; }
		}
	}
}
