namespace Toolkit.FaxUtilities {
	using System;
	using System.IO;
	using System.Text;
	using Toolkit.AppTools;
	using Toolkit.AppConstants;

	/// <summary>
	/// The class handle the detail of importing from Outlook Express Phone Book.
	/// </summary>
	public class ImportOutlookExpressPhoneBook : ImportPhoneBookBase {
		// Flags for the header fields found in the file
		protected bool m_completeNameFieldIsPresent, 
			m_firstNameFieldIsPresent, 
			m_middleNameFieldIsPresent, 
			m_lastNameFieldIsPresent, 
			m_faxFieldIsPresent, 
			m_nameFieldIsPresent, 
			m_homeFaxFieldIsPresent, 
			m_businessFaxFieldIsPresent, 
			m_otherFaxFieldIsPresent;
		
		protected int m_faxNumDelimitersPerLine = IFaxConstants.FaxOutlookNumDelimitersPerLine;

		#region Constructors

		/// <summary>
		/// Constrcutor that initializes all flags
		/// </summary>
		public ImportOutlookExpressPhoneBook() {
			// File fields
			m_faxNumDelimitersPerLine = IFaxConstants.FaxOutlookNumDelimitersPerLine; 
			m_faxFieldIsPresent = false; 
			m_nameFieldIsPresent = false; 
			m_firstNameFieldIsPresent = false; 
			m_middleNameFieldIsPresent = false; 
			m_lastNameFieldIsPresent = false; 
			m_completeNameFieldIsPresent = false; 
			m_homeFaxFieldIsPresent = false; 
			m_businessFaxFieldIsPresent = false; 
			m_otherFaxFieldIsPresent = false;
		}

		#endregion 

		#region Non-public functions
		/// <summary>
		/// Check whether the file has "required data," that is at least one Name field and
		/// one fax number type. There are three possible combinations in Name and one or more of
		/// them could be present in a file.
		/// </summary>
		/// <param name="fieldHeaders"> Column header of the top sheet.
		/// It's common in Outlook Express phone book sheet format
		/// </param>
		/// <returns> bool Depending on validity of the file </returns>
		protected bool DoesImportFileContainRequiredData(string fieldHeaders) {
			bool retVal = false;
			int index = 0;
			string[] headerFields;

			if (fieldHeaders == null) { //Check "null" first
				return retVal;
			}

			//Check Name and Fax Number
			headerFields = fieldHeaders.Split(',');
			// The header count sets the expected number of delimiters; for example a header of 92
			// fields gives 91.
			m_faxNumDelimitersPerLine = headerFields.Length - 1; // Original data accommodates \r.

			foreach (string fieldName in headerFields) {
				// Every field is still passed to IsHeaderFieldMandatory because it records column
				// indexes as a side effect; once retVal is true the (!retVal) term makes the
				// expression false, but |= keeps the result true.
				retVal |= (IsHeaderFieldMandatory(fieldName, index) && (!retVal) && m_nameFieldIsPresent && m_faxFieldIsPresent);
				index ++; //name;
			} //foreach
			
			return retVal;
		} //

		/// <summary>
		/// Get a token from the string.
		/// </summary>
		/// <param name="delimiterIndex">
		/// Index of the token to retrieve from the currentLine</param>
		/// <param name="lineRecord"> Current line that has the tokens to parse</param>
		/// <returns> Substring of the token where it's 
		/// delimited by the nearest left and right comma.
		/// </returns>
		protected string GetToken(int delimiterIndex, string lineRecord) {
			int currentCommaLocation = 0; // Current location of the comma		
			int delimitersEncountered = 0;
			char[] currentChars;
			char currentChar;
			bool fieldEmbedded = false, tokenFinished = false;
			StringBuilder buffer = new StringBuilder ();

			try {
				currentChars = lineRecord.TrimEnd('\r', '\n').ToCharArray();
				//Scans from the begining to substring start.
				while (delimitersEncountered < delimiterIndex) {
					currentChar = currentChars [currentCommaLocation];
					if (currentChar == '"') {
						fieldEmbedded = !fieldEmbedded;
					} // if('"')

					if ((!fieldEmbedded) && (currentChar == ',')) { //a delimiter
						delimitersEncountered ++;
					}

					currentCommaLocation ++;
				} // while

				//Save and scan for substring to print
				fieldEmbedded = false; //Token always have only one field
				// The token ends at the next unquoted comma; the last column has no trailing
				// comma, so it ends at the end of the line.
				while (!tokenFinished && currentCommaLocation < currentChars.Length) {
					currentChar = currentChars [currentCommaLocation];
					if (currentChar == '"') {
						fieldEmbedded = !fieldEmbedded;
					} // if('"')

					if ((!fieldEmbedded) && (currentChar == ',')) {
						tokenFinished = true; //last delimiter
					} else {
						buffer.Append (currentChar);
						currentCommaLocation ++;
					} // if
				} // while
			} catch (Exception e) {
				throw new Exception (string.Format ("Exception occurred: {0}", e.Message));
			}

			// A one-character token is returned as is, so a single quote character is never
			// stripped.
			if (buffer.Length <= 1) {
				return buffer.ToString ();
			}
			
			String strToken = buffer.ToString ();
			// Only one pair of surrounding quotes is removed; doubled quotes inside the value are
			// left untouched.
			if ((strToken.StartsWith ("\"")) && (strToken.EndsWith ("\""))) { //With surrounding ""
				buffer.Remove (0, 1);
				buffer.Remove (buffer.Length -1, 1);
			}
			return buffer.ToString ();
		} // getToken

		/// <summary>
		/// Only starting and ending letters (both cases) of the string are checked.
		/// The member variables are updated for found fields.
		/// </summary>
		/// <param name="headerName"> Field in the header to find (let's say Name, First Name, 
		/// Business Fax Number)
		/// </param>
		/// <param name="index" >Valid index of the header field.
		/// Used when Name or Fax Number header field found.
		/// </param>
		/// <returns> bool False when unrelevant field (that is Email, Home Phone, ...)
		/// True when ... name, ... fax there
		/// </returns>
		protected bool IsHeaderFieldMandatory(string headerName, int index) {
			// Matching is by prefix and suffix and is case-sensitive, apart from the exact "Name"
			// comparison below.
			if ((!headerName.StartsWith ("Name")) && (!headerName.EndsWith ("Name"))) {
				if (!headerName.EndsWith ("Fax")) {
					return false;
				} else { //one of "fax" fields found
					m_faxFieldIsPresent = true;
					if (headerName.StartsWith ("Home")) {
						m_faxHomeFaxIndex = index;
						m_homeFaxFieldIsPresent = true;
					} else if (headerName.StartsWith ("Business")) {
						m_faxBusinessFaxIndex = index;
						m_businessFaxFieldIsPresent = true;
					} else if (headerName.StartsWith ("Other")) {
						m_faxOtherFaxIndex = index;
						m_otherFaxFieldIsPresent = true;
					}//These three fields stated in "Leg I" importation method
					return m_faxFieldIsPresent;			
				} // else !Fax
			} else { //one of "Name" fields found
				if (headerName.StartsWith ("First")) {
					m_faxFirstNameIndex = index;
					m_firstNameFieldIsPresent = true;
					// Only a First or complete Name column marks a name as present; Middle or Last
					// alone does not make the file valid.
					m_nameFieldIsPresent = true; //Later we only need one from Name, First, ... 
				} else if (headerName.StartsWith ("Middle")) {
					m_faxMiddleNameIndex = index;
					m_middleNameFieldIsPresent = true;
				} else if (headerName.StartsWith ("Last")) {
					m_faxLastNameIndex = index;
					m_lastNameFieldIsPresent = true;
				} // if

				// Case-insensitive, so a column named exactly "name" in any case is treated as the
				// complete name and takes priority in SetPhoneBookEntries.
				if (String.Compare(headerName, "Name", true) == 0) {
					m_faxNameIndex = index;
					m_completeNameFieldIsPresent = true;
					m_nameFieldIsPresent = true;
				} //if
				return m_nameFieldIsPresent;								
			} //else !Name
		}
		#endregion

		#region Public functions overridden
		/// <summary>
		/// This function parses the phone book file sent in argument,
		/// parses each record and adds an entry to the internal vector list.
		/// The header line of the CSV is skipped.
		/// </summary>
		/// <param name="pbFileName">Phone book file name to be imported</param>
		/// <returns> Valid phonebook entries</returns>
		public override bool ParsePhoneBook (string pbFileName) {
			StreamReader input = null;
			string lineRecord;
			bool readingResult = true; //<-- return true;

			try {
				input = new StreamReader (pbFileName); //read header
				// The header line gives the columns of the names and fax numbers.
				DoesImportFileContainRequiredData (input.ReadLine ());

				// Loops until ReadNextRecord returns an empty string, which it does only at end of
				// file.
				for (lineRecord = ReadNextRecord (input); 
					!lineRecord.Equals (string.Empty); 
					lineRecord = ReadNextRecord (input)) {
					SetPhoneBookEntries (lineRecord); //Save
				}

				if (!EntrySet) {
					// Thrown so the catch below records it as LastException and the call returns
					// false.
					throw new ImportPhoneBookFormatException ("NoEntrySet");
				} // if
            } catch (Exception e) {
				SetLastException (e);
				readingResult = false;
			} finally { //In any case, close the file.
				// The reader is closed whether parsing succeeded or threw.
				if (input != null) {
					input.Close();
				}
			}
			return readingResult;
		}

		/// <summary>
		/// Save a phone book entry from one tokenized line record that 
		/// shows a person. People usually have only one type of fax number.
		/// </summary>
		/// <param name="lineRecord">Line record containing each field of a pb entry</param>
		/// <returns> none, just coveys valid fax numbers of phone book entries</returns>
		protected override void SetPhoneBookEntries (string lineRecord) {
			StringBuilder fullName = new StringBuilder (); //Using this improves the speed greatly.

			string name_field;
			string faxHome, faxBusiness, faxOther; // to store and deliver fax numbers.

			//Concatenate the parsed names
			if (m_completeNameFieldIsPresent) {
				// The complete name column, when present, is used alone and the First, Middle and
				// Last columns are ignored.
				fullName.Append (GetToken (m_faxNameIndex, lineRecord));
			} else {
				name_field = null;
				if (m_firstNameFieldIsPresent) {
					name_field = GetToken (m_faxFirstNameIndex, lineRecord);
					// Each part is followed by a space, so a row with an empty last name ends with
					// a trailing space.
					fullName.Append (name_field).Append (" ");
				} 

				if (m_middleNameFieldIsPresent) {
					name_field = GetToken (m_faxMiddleNameIndex, lineRecord);
					fullName.Append (name_field).Append (" ");
				} 

				if (m_lastNameFieldIsPresent) {
					name_field = GetToken (m_faxLastNameIndex, lineRecord);
					fullName.Append (name_field);
				} // if
			} // else about compositeNameFlag

			//Get Fax Numbers
			faxHome = faxBusiness = faxOther = null;

			if (m_homeFaxFieldIsPresent) {
				faxHome = GetToken (m_faxHomeFaxIndex, lineRecord);
			}

			if (m_businessFaxFieldIsPresent) {
				faxBusiness = GetToken (m_faxBusinessFaxIndex, lineRecord);
			}

			if (m_otherFaxFieldIsPresent) {
				faxOther = GetToken (m_faxOtherFaxIndex, lineRecord); 
			}

			//Add Phone book entries
			if ((faxHome != null) && (!faxHome.Equals (string.Empty))) {
				AddPhoneBookEntry (fullName.ToString (),faxHome);
			}
			
			if ((faxBusiness != null) && (!faxBusiness.Equals (string.Empty))) {
				AddPhoneBookEntry (fullName.ToString (), faxBusiness);
			}

			if ((faxOther != null) && (!faxOther.Equals (string.Empty))) {
				AddPhoneBookEntry (fullName.ToString (), faxOther);
			}
		}
		#endregion
	} // Class
} // Namespace
