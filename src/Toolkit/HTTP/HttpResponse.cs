/*
 * Turns the header lines from HttpProxy.ReadHttpResponseHeaders into a status line and a table
 * keyed by upper-cased header name, which HttpProxy queries with GetHeaderValue.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Toolkit.HTTP
{
	/// <summary>
	/// This class for parsing the Hhtp Response headers.
	/// </summary>
	public class HttpResponse
    {
        protected Hashtable m_headers;
        protected string m_responseCode;
        protected string m_responseCodeMessage;
        protected string m_responseVersion;
        public HttpResponse(string[] headers)
        {
            this.m_headers = new Hashtable();
            this.AddHeaders(headers);
        }

        /// <summary>
        /// The first line must have at least three space-separated parts: version, code and
        /// message, e.g. HTTP/1.1 200 OK. Other lines split at the first colon into an upper-cased
        /// key and a trimmed value; a line without a colon is stored under its own text with an
        /// empty value, and empty lines are skipped.
        /// </summary>
        private void AddHeaders(string[] headers)
        {
            string[] pieces = headers[0].Split(new char[] { ' ' });
            this.m_responseVersion = pieces[0];
            this.m_responseCode = pieces[1];
            this.m_responseCodeMessage = pieces[2];
            for (int i = 1; i < headers.Length; i++)
            {
                int colon = headers[i].IndexOf(':');
                string key = string.Empty;
                string value = string.Empty;
                if (colon == -1)
                {
                    key = headers[i];
                }
                else
                {
                    key = headers[i].Substring(0, colon).ToUpper();
                    value = headers[i].Substring(colon + 1).Trim();
                }
                if (!key.Equals(string.Empty))
                {
                    // A repeated header overwrites the earlier one, so only the last value is
                    // kept.
                    this.m_headers[key] = value;
                }
            }
        }

        public string GetHeaderValue(string key)
        {
            // Keys must be given in upper case; a missing key returns null from the Hashtable.
            return (string)this.m_headers[key];
        }

        public ICollection GetHeaderValues()
        {
            return this.m_headers.Values;
        }

        public string GetResponseCode()
        {
            return this.m_responseCode;
        }
        
        public string GetResponseCodeMessage()
        {
            return m_responseCodeMessage;
        }

        public string GetResponseVersion()
        {
            return m_responseVersion;
        }
    }
}
