/*
 * Keeps a fax phone book group as a bitmap: entry n (1-based) is bit (n-1)%8 of byte (n-1)/8, and
 * the entry count is capped at 400. A group can start empty, from an array of entry numbers, or
 * from a hex string. The hex string is decoded by bit-reversing each byte, and any failure yields
 * an empty group. ToString writes the same hex form back, so a string round-trips.
 * GetGroupEntriesString lists members as comma-separated numbers.
 */
using System;
using System.Text;
using Tools.Utilities;

namespace Toolkit.FaxUtilities
{
    public class FaxPhoneBookGroup
    {

        const Int32 m_faxBFIMaxPhBkEntries = 400;

        Int32 m_bitIndex;
        /// <summary>
        /// Bytes needed for the capped entry count, rounded up: 10 entries need 2 bytes, and 400
        /// need 50.
        /// </summary>
        Int32 m_byteArraySize;
        byte[] m_groupEntries;
        Int32 m_maxPhBkEntries;
        /// <summary>
        /// Can exceed the entry count: 10 entries give 16 storage bits. ByteNum accepts indices up
        /// to this value.
        /// </summary>
        Int32 m_numStorageBits;

        //constructor #1 - create an empty group
        public FaxPhoneBookGroup( Int32 iPhBkEntries )
        {
            m_maxPhBkEntries = (iPhBkEntries > m_faxBFIMaxPhBkEntries) ? m_faxBFIMaxPhBkEntries: iPhBkEntries;
            
            if (m_maxPhBkEntries % 8 == 0)
            {
                m_byteArraySize = (m_maxPhBkEntries / 8);
            } else {
                m_byteArraySize = (m_maxPhBkEntries / 8) + 1;
            }

            m_numStorageBits = m_byteArraySize * 8;
            m_groupEntries = new byte[m_byteArraySize];

            for (m_bitIndex=0; m_bitIndex < m_byteArraySize; m_bitIndex++)
                m_groupEntries[m_bitIndex] = 0;

            DebugOutput.WriteLine("FaxPhoneBookGroup(entries) Exiting constructor using entries.", 5);
        }
        //end of constructor #1

        //constructor #2 - create group with specified group entries
        public FaxPhoneBookGroup( Int32[] groupEntries, Int32 iPhBkEntries )
        {
            int i;

            m_maxPhBkEntries = (iPhBkEntries > m_faxBFIMaxPhBkEntries) ? m_faxBFIMaxPhBkEntries: iPhBkEntries;

            if (m_maxPhBkEntries % 8 == 0)
            {
                m_byteArraySize = (m_maxPhBkEntries / 8);
            } else {
                m_byteArraySize = (m_maxPhBkEntries / 8) + 1;
            }

            m_numStorageBits = m_byteArraySize * 8;
            m_groupEntries = new byte[m_byteArraySize];

            for (m_bitIndex=0; m_bitIndex < m_byteArraySize; m_bitIndex++)
                m_groupEntries[m_bitIndex] = 0;

            // Each number goes through AddEntryToGroup, so duplicates just set the same bit again.
            // A null array throws at groupEntries.Length.
            for (i=0; i < groupEntries.Length; i++)
            {
                this.AddEntryToGroup(groupEntries[i]);
            }

            DebugOutput.WriteLine("FaxPhoneBookGroup(group, entries) Exiting constructor using Integer array.", 5);
        }
        //end of constructor #2

        //constructor #3 - create group with entries based on passed string
        public FaxPhoneBookGroup( String groupEntriesString, Int32 iPhBkEntries )
        {
            try
            {
                int i, j, b;

                m_maxPhBkEntries = (iPhBkEntries > m_faxBFIMaxPhBkEntries) ? m_faxBFIMaxPhBkEntries : iPhBkEntries;
            
                if (m_maxPhBkEntries % 8 == 0)
                {
                    m_byteArraySize = (m_maxPhBkEntries / 8);
                } else {
                    m_byteArraySize = (m_maxPhBkEntries / 8) + 1;
                }

                // Two hex characters per byte are required. With 10 entries the string must be
                // exactly 4 characters, or the catch below builds an empty group.
                if (groupEntriesString.Length != m_byteArraySize*2)
                {
                    DebugOutput.WriteLine("FaxPhoneBookGroup: Invalid String format.  Group string contains invalid number of characters.", 1);
                    throw new Exception("Invalid String format.  Group string contains invalid number of characters.");
                }

                m_numStorageBits = m_byteArraySize * 8;
                m_groupEntries = new byte[m_byteArraySize];
                i = 0;
                j = 0;
                b = 0;

                while (i < m_byteArraySize && j < groupEntriesString.Length)
                {
                    // A non-hex pair or a null string throws here and is caught below. The value
                    // is reversed because the string puts entry 1 in the high bit of each byte.
                    b = int.Parse(groupEntriesString.Substring(j, 2), System.Globalization.NumberStyles.HexNumber);
                    m_groupEntries[i] = (byte)BitSwap(b);
                    i += 1;
                    j += 2;
                }

                DebugOutput.WriteLine("FaxPhoneBookGroup(string, entries) constructor complete!", 5);
            }
            catch //if any exception, default to creating an empty group
            {
                DebugOutput.WriteLine("FaxPhoneBookGroup: redoing using entries!", 3);
                
                m_maxPhBkEntries = (iPhBkEntries > m_faxBFIMaxPhBkEntries) ? m_faxBFIMaxPhBkEntries : iPhBkEntries;
            
                if (m_maxPhBkEntries % 8 == 0)
                {
                    m_byteArraySize = (m_maxPhBkEntries / 8);
                } else {
                    m_byteArraySize = (m_maxPhBkEntries / 8) + 1;
                }

                m_numStorageBits = m_byteArraySize * 8;
                m_groupEntries = new byte[m_byteArraySize];

                for (m_bitIndex=0; m_bitIndex < m_byteArraySize; m_bitIndex++)
                    m_groupEntries[m_bitIndex] = 0;

                DebugOutput.WriteLine("FaxPhoneBookGroup: Exiting constructor using entries.", 5);
            }
        }
        //end of constructor #3

        //Add an entry to group
        public void AddEntryToGroup(int index)
        {
            // Sets the entry's bit. ByteNum and BitMask must agree on the 1-based layout.
            m_groupEntries[ByteNum(index)] |= BitMask(index);
        }
        
        //returns mask for bit index
        private byte BitMask(int index)
        {
            // Index 1 gives 0x01, index 8 gives 0x80, and index 9 gives 0x01 again, in the next
            // byte.
            return (byte)(1 << ((index-1)%8));
        }

        //reverses the bit order of a byte
        private int BitSwap(int theValue)
        {
            int newValue = theValue,  i, bitvalue=0, calcValue=0;
            
            // 0 and 0xFF read the same reversed, so they are returned unchanged.
            if (theValue == 0 || theValue == 0xFF)
                return newValue;

            newValue = 0;

            // Bit i moves to bit 7-i: 0x01 becomes 0x80, and 0x06 becomes 0x60.
            for (i=0; i<8; i++)
            {
                bitvalue = 1<<i;
                if ((bitvalue & theValue) > 0)
                {
                    calcValue = (int)Math.Pow(2, 7-i);
                    newValue = newValue + calcValue;
                }
            }

            return newValue;
        }

        //returns the byte index corresponding to the bit index of the member
        private int ByteNum(int index)
        {
            // Out-of-range indices are sent to byte 0 instead of throwing.
            if (index <= 0)
                return 0;

            if (index > m_numStorageBits)
                return 0;

            return (int)((index-1)/8);
        }

        //returns array of group entries
        public byte[] GetGroupEntries()
        {
            return this.m_groupEntries;
        }

        //returns string representation of group entries
        public string GetGroupEntriesString()
        {
            StringBuilder ret = new StringBuilder();
            Boolean blankfield=true;
            // Only entries up to the capped count are listed. For members 1, 5 and 12 the result
            // is "1,5,12", and an empty group gives an empty string.
            for (int index = 1; index <= m_maxPhBkEntries; ++index)
            {
                if (this.IsEntryInGroup(index))
                {
                    blankfield = false;
                    ret.Append(index);
                    ret.Append(',');
                }
            }

            // Drops the trailing comma, but only when something was appended.
            if (!blankfield)
                ret.Remove(ret.Length-1, 1);
            return ret.ToString();

        }

        //returns a bool indicating whether index is a member of the group
        public bool IsEntryInGroup(int index)
        {
            if ( (m_groupEntries[ByteNum(index)] & BitMask(index)) == 0)
                return false;

            return true;
        }
        //end of IsEntryInGroup(int index)

        //removes all entries from the group
        public void RemoveAllEntriesFromGroup()
        {
            for (int index = 1; index <= m_maxPhBkEntries; ++index)
            {
                this.RemoveEntryFromGroup(index);
            }

        }
        //end of RemoveAllEntriesFromGroup()

        //Remove an entry from group
        public void RemoveEntryFromGroup(int index)
        {
            // Clears only this entry's bit. The & 0xFF keeps the inverted int mask inside byte
            // range for the cast.
            m_groupEntries[this.ByteNum(index)] &= (byte)(~(this.BitMask(index)) & 0xFF);
        }

        //returns a string representing the entire group
        public override string ToString()
        {
            StringBuilder returnValue = new StringBuilder();
            int memberID = 1, tempvalue=0;
            string tempstring=null;
            // Writes one hex digit per four entries, with the lowest entry as the digit's high
            // bit. Example: 10 entries with members 1 and 10 give "8040". Members 1–4 give 8, 5–8
            // give 0, and 9–12 give 4 (entry 10 is the 4's bit). Member 13 is past the count, so
            // the last digit is 0.
            for (int i=0; i < (m_byteArraySize*2); i++)
            {
                // Digits beyond the entry count are padded with "0", keeping the string length at
                // twice the byte count.
                if (memberID > m_maxPhBkEntries)
                {
                    tempstring = "0";
                }
                else
                {
                    tempvalue=0;

                    for (int j=1; j <= 4; j++)
                    {
                        if (IsEntryInGroup(memberID))
                            tempvalue += (int)Math.Pow(2,4-j);

                        memberID++;
                    }
                    tempstring = tempvalue.ToString("X");

                }
                returnValue.Append(tempstring);
            }

            return returnValue.ToString();
        }
        //end of ToString()
    }
}
