/*
 * Reads a comma-separated phone book export and adds a fax entry for each non-empty fax number in
 * each record. ParsePhoneBook skips the header line and pulls records through the base class's
 * ReadNextRecord until it returns an empty string, handing each record to SetPhoneBookEntries.
 * That method gets the name parts and fax numbers with GetToken, using field indexes held by the
 * base class, and registers them through AddPhoneBookEntry. Failures are stored with
 * SetLastException and reported as a false result rather than thrown.
 */
using System;
using System.IO;
using System.Text;
using Toolkit.AppTools;

namespace Toolkit.FaxUtilities
{
    /// <summary>
    /// Class is a utility to read from an exported Outlook 2000 Files
    /// </summary>
    public class ImportOutlookPhoneBook : ImportPhoneBookBase
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public ImportOutlookPhoneBook()
        {
        }

        #region General parsing routines

        /// <summary>
        /// Returns the zero-based delimiterIndex'th comma-separated field. Commas inside quotes do
        /// not split, and one pair of surrounding quotes is removed. Example: line a,"b,c",d with
        /// index 1 gives b,c. A field with no comma after it ends at the end of the line.
        /// </summary>
        protected string GetToken(int delimiterIndex, string lineRecord)
        {
            char ch;
            char[] chars;
            int charIndex = 0;
            int delimiterCounter = 0;
            bool quoteMode = false;
            bool exitLoop = false;
            StringBuilder stringResults = new StringBuilder();

            try
            {
                // Trailing CR and LF are dropped so they never end up in the last field of the
                // line.
                chars = lineRecord.TrimEnd('\r', '\n').ToCharArray();
                // Stops with charIndex just past the delimiterIndex'th unquoted comma. An index
                // beyond the last field runs off the array and ends in the catch below.
                while (delimiterCounter < delimiterIndex)
                {
                    ch = chars[charIndex];
                    if (ch == '"')
                        quoteMode = !quoteMode;
                    if (!quoteMode && ch == ',')
                        ++delimiterCounter;
                    ++charIndex;
                }

                // Collects up to the next unquoted comma and keeps the quote characters, so a
                // doubled quote inside a quoted field stays doubled: "a""b" gives a""b.
                quoteMode = false;
                while (!exitLoop && charIndex < chars.Length)
                {
                    ch = chars[charIndex];
                    if (ch == '"')
                        quoteMode = !quoteMode;
                    if (!quoteMode && ch == ',')
                        exitLoop = true;
                    else
                    {
                        stringResults.Append(ch);
                        ++charIndex;
                    }
                }
            }
            catch (Exception exception)
            {
                throw new Exception(string.Format("Exception occurred: {0}", exception.Message));
            }
            
            // A field of zero or one characters is returned as is, so a lone quote character is
            // not stripped as both the opening and the closing quote.
            if (stringResults.Length <= 1) return stringResults.ToString();

            string stringTokensResults = stringResults.ToString();
            if (stringTokensResults.StartsWith("\"") && stringTokensResults.EndsWith("\""))
            {
                stringResults.Remove(0, 1);
                stringResults.Remove(stringResults.Length - 1, 1);
            }
            return stringResults.ToString();
        }

        /// <summary>
        /// Parse the PhoneBook file
        /// </summary>
        /// <param name="pbFileName"></param>
        /// <returns></returns>
        public override bool ParsePhoneBook(string pbFileName)
        {
            bool dataParse = true;
            StreamReader streamReader = null;

            try
            {
                streamReader = new StreamReader(pbFileName);

                // skip header record
                streamReader.ReadLine();

                string lineRecord = this.ReadNextRecord(streamReader);
                while (!lineRecord.Equals(string.Empty))
                {
                    this.SetPhoneBookEntries(lineRecord);

                    lineRecord = this.ReadNextRecord(streamReader);
                }

                // When EntrySet is still false after all records, the file counts as a format
                // error, and through the catch the method returns false.
                if (!this.EntrySet)
                    throw new ImportPhoneBookFormatException("NoEntrySet");
            }
            catch (Exception exception)
            {
                SetLastException(exception);
                dataParse = false;
            }
            finally
            {
                // The reader is closed on every path, including the failure paths that return
                // false.
                if (streamReader != null)
                    streamReader.Close();
            }
            return dataParse;
        }

        /// <summary>
        /// Set a phone book entry in the Phone Book Manager
        /// </summary>
        /// <param name="lineRecord">Record holding the name and fax numbers to set</param>
        protected override void SetPhoneBookEntries(string lineRecord)
        {        
            StringBuilder stringBuilder = new StringBuilder();
            string firstName = this.GetToken(m_faxFirstNameIndex, lineRecord);
            string middleName = this.GetToken(m_faxMiddleNameIndex, lineRecord);
            string lastName = this.GetToken(m_faxLastNameIndex, lineRecord);

            // Empty name parts are skipped together with their space: first Ann, empty middle and
            // last Lee give Ann Lee. An empty last name leaves a trailing space.
            if (!firstName.Equals(string.Empty))
                stringBuilder.Append(firstName).Append(" ");
            if (!middleName.Equals(string.Empty))
                stringBuilder.Append(middleName).Append(" ");
            stringBuilder.Append(lastName);
            string homeFaxNumber = this.GetToken(m_faxHomeFaxIndex, lineRecord);
            string businessFaxNumber = this.GetToken(m_faxBusinessFaxIndex, lineRecord);
            string otherFaxNumber = this.GetToken(m_faxOtherFaxIndex, lineRecord);

            // Each non-empty number becomes a separate entry under the same name, so one record
            // can add up to three entries.
            if (homeFaxNumber != null && (!homeFaxNumber.Equals(string.Empty)))
                this.AddPhoneBookEntry(stringBuilder.ToString(), homeFaxNumber);
            if (businessFaxNumber != null && (!businessFaxNumber.Equals(string.Empty)))
                this.AddPhoneBookEntry(stringBuilder.ToString(), businessFaxNumber);
            if (otherFaxNumber != null && (!otherFaxNumber.Equals(string.Empty)))
                this.AddPhoneBookEntry(stringBuilder.ToString(), otherFaxNumber);
        }
        #endregion
    }
}
