using System;
using System.IO;
using System.Text;
using Toolkit.AppTools;
using Tools.Utilities;

namespace Toolkit.FaxUtilities
{
    /// <summary>
    /// ImportLotusNotesPhoneBook imports a Lotus Notes Personal Address Book
    /// using a CSV file format. To import a contact list from Lotus Notes to PCFax, export 
    /// from Notes as name.csv - address file format.
    /// </summary>
    public class ImportLotusNotesPhoneBook : IPhoneBookImport
    {

        /// <summary>
        /// Null until ParsePhoneBook runs, and both properties dereference it.
        /// </summary>
        private IPhoneBookImport m_lotusNotesPB;
 
        public ImportLotusNotesPhoneBook()
        {
        }

        public virtual System.Exception LastException
        {
           get {return m_lotusNotesPB.LastException;}
        }
        
        public virtual ImportPhoneBookEntry[] PhoneBookEntries
        {
           get {return m_lotusNotesPB.PhoneBookEntries;}
        }

        /// <summary>
        /// Tries the CSV layout first. If that fails, a fresh OLD parser rereads the whole file, so
        /// LastException and PhoneBookEntries then describe the second attempt only.
        /// </summary>
        public virtual bool ParsePhoneBook(string pbFileName)
        {
            m_lotusNotesPB = new ImportLotusNotesPhoneBookCSV();

            if (m_lotusNotesPB.ParsePhoneBook(pbFileName) == true)
                return true;

            m_lotusNotesPB = new ImportLotusNotesPhoneBookOLD();

            return m_lotusNotesPB.ParsePhoneBook(pbFileName);
        }
    }
    public class ImportLotusNotesPhoneBookCSV : ImportPhoneBookBase
    {

        public ImportLotusNotesPhoneBookCSV()
        {
        }

        /// <summary>
        /// For "Name", returns the text between the first two double quotes, so "\"Front
        /// Desk\",..." gives "Front Desk". For other keys, returns null when the key is absent.
        /// </summary>
        protected string GetFieldValue(string key, string record)
        {
            string      result = null;
            string      tmp;
            int         index;

            if (String.Compare(key, "Name") == 0)
            {
                // Assumes the record holds a quoted name; any exception here surfaces as a false
                // result from ParsePhoneBook.
                index  = record.IndexOf("\"");
                tmp    = record.Substring(index + 1);

                index  = tmp.IndexOf("\"");
                result = tmp.Substring(0, index);
            }
            else
            {
                index  = record.IndexOf(key);
                if (index >= 0)
                {
                    tmp = record.Substring(index);

                    int start = tmp.IndexOf(":");
                    int end   = tmp.IndexOf("\n");

                    result = tmp.Substring(start+1, end - start - 1);
               }
            }

            if (result != null)
                result = result.Trim();

            return result;

        }
        
        /// <summary>
        /// ImportLotusNotesPhoneBook parses out the individual phone book 
        /// entries from the text and stores them in the contained
        /// PhoneBookEntries object, accessible through the 
        /// GetPhoneBookEntry() function.
        /// </summary>
        /// <param name="pbFileName">The file where the phonebook is
        /// stored.</param>
        /// <returns>true if the import succeeded, false otherwise.</returns>
        public override bool ParsePhoneBook(String pbFileName)
        {

            StreamReader    input    = null;
            string          nextLine = null;

            bool retValue = true;

            try
            {
                // The first line of the export is a column header and is skipped before records
                // are read.
                input = new StreamReader(pbFileName );
                
                // Read out the label record we will not need - see
                // lotus notes csv export style...
                input.ReadLine();

                // read the records for the contact list...

                nextLine = ReadNextRecord(input);

                // Stops when ReadNextRecord returns an empty string.
                while(string.Compare(nextLine, string.Empty) != 0)
                {
                    SetPhoneBookEntries(nextLine);

                    nextLine = ReadNextRecord(input);
                }

                // A file that reads without error but yields no fax numbers still counts as a
                // failure, which lets the wrapper try the other layout.
                if (EntrySet == false)
                    throw new ImportPhoneBookFormatException("NoEntrySet");
            }

            catch (Exception caughtException)
            {
                // Every exception, including a missing file or a malformed record, is recorded
                // instead of thrown, and the method returns false.
                SetLastException(caughtException);
                retValue = false;
            }
            finally
            {
                if (input != null)
                    input.Close();
            }

            return retValue;
        
        }


        /// <summary>
        /// Adds one entry per non-empty fax field, so a contact with both a home and an office
        /// number yields two entries under the same name.
        /// </summary>
        protected override void SetPhoneBookEntries(string record)
        {
            string          currName;
            string          faxHome;
            string          faxOffice;
            string          faxOther;

            currName   = GetFieldValue("Name", record);
            faxHome    = GetFieldValue("Home fax", record);
            faxOffice  = GetFieldValue("Office fax", record);
            faxOther   = GetFieldValue("Other fax", record);
            
            if (faxHome != null && (string.Compare(faxHome, string.Empty) != 0))
                AddPhoneBookEntry(currName, faxHome);

            if (faxOffice != null && (string.Compare(faxOffice, string.Empty) != 0))
                AddPhoneBookEntry(currName, faxOffice);

            if (faxOther != null && (string.Compare(faxOther, string.Empty) != 0))
                AddPhoneBookEntry(currName, faxOther);
        }
        
    } // ImportLotusNotesPhoneBookCSV

    public class ImportLotusNotesPhoneBookOLD : ImportPhoneBookBase
    {

        public ImportLotusNotesPhoneBookOLD()
        {
        }

        /// <summary>
        /// Returns the text after the first colon that follows the key, up to the CRLF. For
        /// "FirstName: Ann\r\n", start is 9 and end is 14, so Substring(10, 5) gives " Ann\r",
        /// which trims to "Ann". The key must be present; otherwise Substring(-1) throws and the
        /// whole parse fails.
        /// </summary>
        protected string GetFieldValue(string key, string record)
        {
            int index = record.IndexOf(key);

            string tmp = record.Substring(index);

            int start = tmp.IndexOf(":");

            int end = tmp.IndexOf("\r\n");

            string result = tmp.Substring(start + 1, end - start);

            return result.Trim();
        }

        /// <summary>
        /// ImportLotusNotesPhoneBook parses out the individual phone book
        /// entries from the text and stores them in the contained
        /// PhoneBookEntries object, accessible through the
        /// GetPhoneBookEntry() function.
        /// </summary>
        /// <param name="pbFileName">The file where the phonebook is
        /// stored.</param>
        /// <returns>true if the import succeeded, false otherwise.</returns>
        public override bool ParsePhoneBook(String pbFileName)
        {
            StreamReader input = null;
            string nextLine = null;

            bool retValue = true;

            try
            {
                input = new StreamReader(pbFileName);

                // Read out the label record we will not need - see
                // lotus notes csv export style...
                input.ReadLine();

                // read the records for the contact list...

                nextLine = ReadLotusNotesRecord(input);

                while (String.Compare(nextLine, string.Empty) != 0)
                {

                    SetPhoneBookEntries(nextLine);

                    nextLine = ReadLotusNotesRecord(input);
                }

                if (EntrySet == false)
                    throw new ImportPhoneBookFormatException("NoEntrySet");
            }

            catch (Exception caughtException)
            {
                SetLastException(caughtException);
                retValue = false;
            }
            finally
            {
                if (input != null)
                    input.Close();
            }

            return retValue;
        }


        /// <summary>
        /// Reads characters until the sequence form feed, CR, LF has been appended, and returns the
        /// record including those three characters. At end of file it returns whatever was read,
        /// which is empty once the input is exhausted.
        /// </summary>
        public string ReadLotusNotesRecord(StreamReader input)
        {
            StringBuilder record = new StringBuilder();
            int byteRead;

            char priorOne = (char)0x00;
            char priorTwo = (char)0x00;
            char priorThree = (char)0x00;

            do
            {
                // read the next character off...
                byteRead = input.Read();

                // exit if we are at the end of the file...
                if (byteRead == -1)
                    return record.ToString();

                // Keeps the last three characters read, so the terminator can be matched without
                // rescanning the builder.
                priorThree = priorTwo;
                priorTwo = priorOne;
                priorOne = (char) byteRead;
                record.Append((char) byteRead);
            }
            while ((record.Length < 3)                 || 
                   (priorOne != '\n')                  ||
                   (priorTwo != '\r')                  ||
                   (priorThree != (char)  0x0c));

            return record.ToString();
        }


        protected override void SetPhoneBookEntries(string record)
        {
            StringBuilder fullName = new StringBuilder();
            
            string firstName  = null;
            string middleName = null;
            string lastName   = null;

            string name              = GetFieldValue("FullName", record);
            
            // if no full name was entered then we need to parse
            // full name from parts, then complete with the name value.
            if (name.Equals(string.Empty))
            {
                firstName   = GetFieldValue("FirstName", record);
                middleName  = GetFieldValue("MiddleInitial", record);
                lastName        = GetFieldValue("LastName", record);

                if (firstName.Equals(string.Empty) == false)
                    fullName.Append(firstName).Append(" ");

                if (middleName.Equals(string.Empty) == false)
                    fullName.Append(middleName).Append(" ");

                fullName.Append(lastName);
            }

            // When FullName is set, the parts branch was skipped and this is the whole name.
            fullName.Append(name);

            string homeFAX           = GetFieldValue("HomeFAXPhoneNumber", record);

            string businessFAX       = GetFieldValue("OfficeFAXPhoneNumber", record);

            if (homeFAX != null && (string.Compare(homeFAX, string.Empty) != 0))
                AddPhoneBookEntry(fullName.ToString(), homeFAX);

            if (businessFAX != null && (string.Compare(businessFAX, string.Empty) != 0))
                AddPhoneBookEntry(fullName.ToString(), businessFAX);

        }

    } // ImportLotusNotesPhoneBookOLD
}
