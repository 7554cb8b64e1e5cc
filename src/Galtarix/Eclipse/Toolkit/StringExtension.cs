using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// String Extension Class
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// Returns True if str is Base64 encoded in bytes else False.
        /// </summary>
        /// <param name="strTestForBase64"></param>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static bool IsBase64(this string strTestForBase64, out byte[] bytes)
        {
            bytes = null;
            // Null or empty input is rejected up front, so bytes stays null whenever the result is
            // false.
            if (String.IsNullOrEmpty(strTestForBase64))
            {
                return false;
            }

            // Base64 text is always a multiple of four characters, and embedded whitespace or line
            // breaks would make Convert.FromBase64String accept input that this check is meant to
            // refuse.
            if (strTestForBase64.Length % 4 != 0 ||
                strTestForBase64.Contains(" ") ||
                strTestForBase64.Contains("\t") ||
                strTestForBase64.Contains("\r") ||
                strTestForBase64.Contains("\n"))
            {
                return false;
            }
            try
            {
                // If it is digits only, then it is numeric, not base64.
                if (System.Text.RegularExpressions.Regex.IsMatch(
                    strTestForBase64, "^[0-9]*$",
                    System.Text.RegularExpressions.RegexOptions.None))
                {
                    // A string of digits only, such as "12345678", would decode as Base64, so it
                    // is treated as a number instead.
                    return false;
                }

                // If it matches, return True.
                if (strTestForBase64.Length % 4 == 0 &&
                    Regex.IsMatch(strTestForBase64, @"^[a-zA-Z0-9\+/]*[={0,3}]*$", RegexOptions.None))
                {
                    // The regex only screens the character set; misplaced padding can still pass
                    // it, and FromBase64String then throws, which the catch turns into false.
                    bytes = Convert.FromBase64String(strTestForBase64);
                    return true;
                }

                return false;
            }
            catch
            {
                // Return False otherwise.
                return false;
            }
        }
    }

    /// <summary>
    /// Custom exception to relay exceptions back to call stack of original thread
    /// </summary>
    public class InvokeException : Exception
    {
        /// <summary>
        /// Constructor that takes an inner exception as its parameter
        /// </summary>
        /// <param name="innerException">System.Exception</param>
        public InvokeException(System.Exception innerException)
            : base("Exception propagated back to thread that called Invoke:", innerException)
        {
            //do nothing
        }
    }

    /// <summary>
    /// Provides serialization support for List
    /// </summary>
    /// <typeparam name="TKeyEntry"></typeparam>
    /// <typeparam name="TValueEntry"></typeparam>
    public class ListEntry<TKeyEntry, TValueEntry> : ISerialize
    {
        /// <summary>
        /// Public Key
        /// </summary>
        public TKeyEntry Key;

        /// <summary>
        /// Public Value
        /// </summary>
        public TValueEntry Value;

        /// <summary>
        /// Creates a new instance..
        /// </summary>
        public ListEntry()
        {
        }

        /// <summary>
        /// Initializes a new instance..
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public ListEntry(TKeyEntry key, TValueEntry value)
        {
            Key = key;
            Value = value;
        }

        /// <summary>
        /// Class version
        /// </summary>
        public int ClassVersion
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// serialize
        /// </summary>
        /// <param name="serializer"></param>
        public void Serialize(Serializer serializer)
        {
            // The field names "Key" and "Value" must match those read back in Deserialize.
            serializer.Write("Key", Key);
            serializer.Write("Value", Value);
        }

        /// <summary>
        /// Deserializes
        /// </summary>
        /// <param name="deserializer"></param>
        /// <param name="classVersion"></param>
        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            // The read order and names mirror Serialize; classVersion is not consulted because
            // only version 1 exists.
            Key = deserializer.Read<TKeyEntry>("Key");
            Value = deserializer.Read<TValueEntry>("Value");
        }
    }
}
