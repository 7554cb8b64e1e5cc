namespace Toolkit.FaxUtilities {
	using System;
	using System.IO;
	using System.Text;
	using System.Collections;
	using Toolkit.AppTools;
	using Toolkit.AppConstants;
	
	/// <summary>
	/// This is the base phone book import class.  It defines the 
	/// interface to import a phone book file for the application.
	/// The sub-classes of this class should override the SetPhoneBookEntries 
	/// and ParsePhoneBook () functions 
	/// </summary>
	public abstract class ImportPhoneBookBase : IPhoneBookImport {
		#region Members
		// File's column index data and flags.
		protected int m_faxFirstNameIndex; 
		protected int m_faxMiddleNameIndex; 
		protected int m_faxLastNameIndex; 
		protected int m_faxNameIndex; 
		
		protected int m_faxHomeFaxIndex; 
		protected int m_faxBusinessFaxIndex; 
		protected int m_faxOtherFaxIndex;
		/// <summary>
		/// Reset in the constructor too; ParsePhoneBook reports failure when no entry sets this.
		/// </summary>
		private bool m_entrySet = false; 
		private Exception m_lastException = null;

		// vector to hold the fax numbers
		private ArrayList m_pbEntries; 
		#endregion

		/// <summary>
		/// Abstract method: it will be overridden by the sub-class
		/// to import the file.
		/// </summary>
		/// <param name="pbFileName"> File name that user wants to import </param>
		/// <returns> Public method that will return true or false depending on the import success </returns>
		public abstract   bool ParsePhoneBook(String pbFileName);

		/// <summary>
		/// Constructor: public constructor which instantiates member vectors
		/// and initial value initialization
		/// </summary>
		public ImportPhoneBookBase() {
			// initialize all indexes of PhoneBook files
			// and they will be changed based on the imported file
			m_faxFirstNameIndex = IFaxConstants.FaxFirstName; 
			// These defaults only hold until a header is parsed; the subclass overwrites each
			// index it finds in the header row.
			m_faxMiddleNameIndex = IFaxConstants.FaxMiddleName; 
			m_faxLastNameIndex = IFaxConstants.FaxLastName; 
			m_faxBusinessFaxIndex = IFaxConstants.FaxBusinessFax; 
			m_faxHomeFaxIndex = IFaxConstants.FaxHomeFax;
			m_faxOtherFaxIndex = IFaxConstants.FaxOtherFax;
			// ArrayList to save phone book entries
			m_pbEntries = new ArrayList();
			// Check whether at least one fax phone book entry is set.
			m_entrySet = false; 
		}

		#region Properties

		/// <param>N\A</param>
		/// <returns> Public property to retrieve the members' value </returns>
		public bool EntrySet { get { return m_entrySet; } }

		/// <summary>
		/// Public property to retreive the exception object. 
		/// Overriding the property declared in interface
		/// </summary>
		public virtual Exception LastException {
			get { return m_lastException; } 
		}

		/// <summary>
		/// Public property to retrieve the phone book entries
		/// Overriding the property declared in interface.
		/// </summary>
		public virtual ImportPhoneBookEntry[] PhoneBookEntries {
			get {
				// Returns a new typed array on each read, so callers cannot add to or reorder the
				// internal list through it.
				return (ImportPhoneBookEntry[])m_pbEntries.ToArray(typeof(ImportPhoneBookEntry));
			}
		}
		#endregion

		#region Non-public overridable functions
		/// <summary>
		/// Non-public function to add new phone book entry into the internal 
		/// array list. The fax number is filtered to have only digits. 
		/// </summary>
		/// <param name="name"> Name of the entry </param>
		/// <param name="faxNumber"> Fax number of the entry </param>
		/// <returns> None </returns>
		protected void AddPhoneBookEntry(String name, string faxNumber) {
			// Numbers are reduced by GetFilteredFaxNumber with a limit of 51; a null result drops
			// the entry entirely rather than storing an empty fax.
			string fax = AppUtilities.GetFilteredFaxNumber(faxNumber, IFaxConstants.FaxNumMaxFieldLength);
			if (fax != null) {
				// A row with no name is skipped even when it has a fax number, so EntrySet stays
				// false for a file of nameless rows.
				if (!name.Equals (string.Empty)) {
					m_pbEntries.Add(new ImportPhoneBookEntry(name, fax));
					m_entrySet = true; //At least one (Name, Fax number) pair is set.
				} // name
			} // fax
		}

		/// <summary>
		/// This function parses each record (that is a line) from the import file and returns the
		/// next record each time it read.
		/// </summary>
		/// <param name="input">Input stream reader object for the import file</param>
		/// <returns>The next record, or an empty string at the end of the file</returns>
		protected String ReadNextRecord(StreamReader input) {
			// Reads one CSV record character by character so that line breaks inside quoted fields
			// do not end the record.
			int i;
			char currentChar = Char.MinValue, prevChar; //default value is Char.MinValue (0)
			bool fieldEmbedded = false;
			StringBuilder lineRecord = new StringBuilder();
			while (true) {
				i = input.Read();
				// At end of file the partial record is returned; an empty string here is how
				// callers detect that no records remain.
				if (i == -1) {
					return lineRecord.ToString();
				} //if

				prevChar = currentChar;
				currentChar = (char) i;
				lineRecord.Append(currentChar);

				// A quote as the very first character opens a quoted field; the continue keeps the
				// toggle below from closing it again at once.
				if (lineRecord.Length == 1) { //First character is '"'.
					if (currentChar == '"') {
						fieldEmbedded = true;
						continue;
					}//if
				} //if lineRecord.length

				// Each unpaired quote toggles the quoted state, so a doubled quote inside a field
				// toggles out and back in.
				if (currentChar == '"') {
					if (fieldEmbedded) { //current char is exiting characater.
						fieldEmbedded = false; //next char not be exiting
						continue;
					} else {
						fieldEmbedded = true;
					}
				} else { //currentChar != '"'
					// A record ends only at CRLF outside quotes; a lone LF or a CRLF within quotes
					// stays part of the record, and the CRLF itself is kept in the returned text.
					if ((!fieldEmbedded) && (prevChar == '\r') && (currentChar == '\n')) { //End of line
						return lineRecord.ToString();
					} //if
				}
			} //while
		}

		/// <summary>
		/// This function stores the last exception thrown in
		/// the member variable.
		/// </summary>
		/// <param name="e"> Last exception thrown</param>
		/// <returns> None </returns>
		protected void SetLastException (Exception e) {
			// Only the most recent exception is kept; a later call replaces the earlier one.
			m_lastException = e; //Save the exception.
		}

		#endregion NonpublicFunctoins

		#region Abstract Functions
		/// <summary>
		/// This subclass has to implement this interface to 
		/// set phone book entries after validating import file
		/// </summary>
		/// <param name="record">Read/filtered record from file. The data type of record depends on array data type</param>
		/// <returns> None </returns>
		protected abstract void SetPhoneBookEntries(String record);
		#endregion Abstract functions
	} // ImportPhoneBookBase
} //Toolkit.FaxUtilities
