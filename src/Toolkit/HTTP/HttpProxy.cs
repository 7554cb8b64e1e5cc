/*
 * Sends one raw HTTP request text over a DeviceConnection and reads the response back into a
 * ProxyReturnValue holding the body bytes and a status code. ProcessRequest drives the cycle:
 * InitProxy resets state, opens the connection and splits the request line, SendHttpRequest writes
 * the text, and ReceiveHttpResponse reads the headers, checks the status and reads a chunked,
 * length-delimited or read-to-end body. All per-request state lives in instance fields, so an
 * instance handles one request at a time. A 301 answer rewrites the request to the Location path
 * and sends it once more; other failures retry the whole request once before a code is returned.
 */
using System;
using System.IO;
using System.Text;

using Tools.Utilities;
using Toolkit.Streams;
using Toolkit.FrameworkTools;

namespace Toolkit.HTTP
{
	/// <summary>
	/// This class is used for packing all connection data and http request 
	/// </summary>
	public class HttpProxy
	{
        /// <summary>
        /// Bit set of framing found in the response headers: 1 chunked, 2 Content-Length, 4
        /// Connection: close. InitProxy clears it and IsActionChunked and IsActionContentLength
        /// test it.
        /// </summary>
        protected int m_actionResult;
        protected string m_address;
        protected bool m_bHttp1_0;
        protected Encoding m_charEncoding;
        protected DeviceConnection m_connection;
        /// <summary>
        /// Parsed Content-Length; InitProxy sets it to -1 and only
        /// TestResponseHeaderForContentLength changes it.
        /// </summary>
        protected int m_contentLengthValue;
        private static readonly String m_proxyVersion = "hp Proxy/3.0";
        protected string m_requestMethod;
        protected string m_requestURL;
        protected ProxyReturnValue m_returnVal;
        /// <summary>
        /// Chooses the socket type when the connection is reopened after an error status;
        /// Generate301MovedRequest sets it from the Location scheme.
        /// </summary>
        protected bool m_secureConnection;
        protected BufferedStream m_stream;
        /// <summary>
        /// The request text; after a 301 it holds the rewritten request that HandleHttpRequest
        /// sends next.
        /// </summary>
        protected string m_theRequest;
        protected HttpResponse m_theResponse;
        /// <summary>
        /// Names for the bits of m_actionResult, assigned in the static constructor; the methods
        /// below test and set the same numbers as literals.
        /// </summary>
        private static readonly short ACTION_CHUNKED;
        private static readonly short ACTION_CLOSE_CONNECTION;
        private static readonly short ACTION_CONTENT_LENGTH;
        public static String ProxyVersion
        {
            get
            {
                return m_proxyVersion;
            }
        }


        static HttpProxy()
        {
            ACTION_CHUNKED = 1;
            ACTION_CONTENT_LENGTH = 2;
            ACTION_CLOSE_CONNECTION = 4;
            
        }
        /// <summary>
        /// An instance starts with UTF-8 and a plain socket; InitProxy fills in the per-request
        /// fields.
        /// </summary>
        public HttpProxy()
        {
            this.m_returnVal = new ProxyReturnValue();
            this.m_charEncoding = Encoding.UTF8;
            this.m_secureConnection = false;
        }

        /// <summary>
        /// The framing flags are set before the status check, so they describe this response even
        /// when that check throws, and SetReturnValue later reads them. An error status listed in
        /// TestResponseHeaderForHttpDirective arrives as a ProxyException: the connection is
        /// reopened and the exception rethrown. A failed reopen is only logged, so the caller still
        /// sees the HTTP status code rather than a connection error.
        /// </summary>
        private void AnalyzeHttpResponseHeaders()
        {
            this.TestResponseHeaderForContentLength();
            this.TestResponseHeaderForTransferEncoding();
            this.TestResponseHeaderForConnectionClose();
            try
            {
                this.TestResponseHeaderForHttpDirective();
            }
            //if the http error code was a 301 we need to figure out whether or not we need to
            //re-establish a secure socket
            catch (ProxyException httpErr)
            {
                ErrorCodesFromProxy theErr = httpErr.GetProxyErrorCode();
                DebugOutput.WriteLine("-----> HttpProxy.AnalyzeHttpResponseHeaders(): " + this.m_address + ", HTTP error code - " + theErr.ToString(), DebugOutput.params_3);
                if (httpErr is Http301Exception)
                {
                    // Only a 301 rewrites the request; this also sets m_secureConnection, which
                    // the reopen below uses, so the order matters.
                    this.m_theRequest = this.Generate301MovedRequest();
                }
                try
                {
                    DebugOutput.WriteLine("-----> HttpProxy.AnalyzeHttpResponseHeaders(): " + this.m_address + ", Re-opening connection", DebugOutput.params_3);
                    this.m_connection.ReOpenConnection(this.m_secureConnection);
                    // A fresh BufferedStream is needed because the old one wraps the stream of the
                    // closed connection.
                    this.m_stream = new BufferedStream(this.m_connection.Stream);
                }
                catch (ConnectionException e)
                {
                    DebugOutput.WriteLine("-----> HttpProxy.AnalyzeHttpResponseHeaders(): " + this.m_address + ", Could not re-open connection: " + e.Message, DebugOutput.fatal);
                }
                // The status goes on to the caller: nothing was asked on the re-opened stream.
                throw;
            }
        }

        protected void EndProcessing()
        {
            // m_connection stays null when the very first OpenConnection call failed, since it is
            // assigned only after a successful open.
            if (this.m_connection != null)
            {
                this.m_connection.CloseConnection();
            }
        }

        protected string Generate301MovedRequest()
        {
            string locationURI = this.m_theResponse.GetHeaderValue("LOCATION");
            this.m_secureConnection = this.IsLocationHeaderSecure(locationURI);
            return this.ReplaceRequestURI(this.GetResourceURI(locationURI));
        }

        protected string GetRequestMethod()
        {
            return this.m_requestMethod;
        }

        private string GetResourceURI(string locationURI)
        {
            if (!locationURI.StartsWith("http"))
            {
                return locationURI;
            }
            string[] pieces = locationURI.Split(new char[] { '/' });
            StringBuilder sb = new StringBuilder();
            for (int i = 3; i < pieces.Length; i++)
            {
                var piece = pieces[i];
                if (!piece.Equals("") && (null != piece))
                {
                    sb.Append('/').Append(piece);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The 301 retry happens here and only once: the catch sends the rewritten request on the
        /// stream that AnalyzeHttpResponseHeaders reopened. A second 301, or any other
        /// ProxyException, goes on to ProcessRequest.
        /// </summary>
        protected byte[] HandleHttpRequest(DeviceConnection connection, string request)
        {
            byte[] theContent = null;
            this.InitProxy(connection, request);
            this.SendHttpRequest(request);
            try
            {
                theContent = this.ReceiveHttpResponse();
            }
            catch (Http301Exception e2)
            {
                DebugOutput.WriteLine("-----> HttpProxy.ProcessRequest: {0}", DebugOutput.params_3, new object[] { e2.Message });
                this.SendHttpRequest(this.m_theRequest);
                theContent = this.ReceiveHttpResponse();
            }
            return theContent;
        }

        protected void InitProxy(DeviceConnection connection, string request)
        {
            // Flags and length from a previous response must be cleared, because the Test methods
            // only ever set them.
            this.m_actionResult = 0;
            this.m_contentLengthValue = -1;
            this.m_address = connection.Address;
            try
            {
                this.OpenConnection(connection);
            }
            catch (ConnectionException e)
            {
                DebugOutput.WriteLine("-----> HttpProxy.ProcessRequest(): {0}", DebugOutput.fatal, new object[] { e.Message });
                throw new ProxyException(ErrorCodesFromProxy.errConnection);
            }
            // The request is split only after the connection opens, so a malformed request fails
            // after opening, and ProcessRequest reports it as errConnection.
            this.PickApartRequest(request);
            this.SetCharacterEncoding(connection.Encoding);
        }

        protected bool IsActionChunked()
        {
            // Bit 1 is set by TestResponseHeaderForTransferEncoding.
            return ((this.m_actionResult & 1) == 1);
        }

        protected bool IsActionContentLength()
        {
            // Bit 2 is set by TestResponseHeaderForContentLength.
            return ((this.m_actionResult & 2) == 2);
        }

        protected bool IsHttp1_0()
        {
            return this.m_bHttp1_0;
        }

        private bool IsLocationHeaderSecure(string locationURI)
        {
            return locationURI.StartsWith("https");
        }

        protected void OpenConnection(DeviceConnection connection)
        {
            // The first open is always plain; a secure socket comes only from the reopen after a
            // 301 whose Location starts with https.
            connection.OpenConnection(false);
            this.m_connection = connection;
            // Writes go into this buffer and reach the device only on Flush in SendHttpRequest.
            this.m_stream = new BufferedStream(connection.Stream);
        }

        protected void PickApartRequest(string request)
        {
            // Needs a CRLF and at least three space-separated words on the first line, otherwise
            // Substring or the index below throws. Example: GET /status Http/1.0 gives method GET,
            // URL /status and version Http/1.0.
            string[] requestLine = request.Substring(0, request.IndexOf("\r\n")).Split(new char[] { ' ' });
            this.SetRequestMethod(requestLine[0]);
            this.SetRequestURL(requestLine[1]);
            string versionString = requestLine[2];
            // Exact, case-sensitive match; any other version text counts as 1.1, and
            // ReplaceRequestURI then writes Http/1.1.
            this.SetHttp1_0(versionString.Equals("Http/1.0"));
            this.SetRequest(request);
        }

        /// <summary>
        /// Example: a 404 answer makes the first HandleHttpRequest throw errHttp404; the connection
        /// is closed, the whole request is sent again from InitProxy, and a second 404 is returned
        /// as errHttp404 with null content. Exceptions that are not ProxyException, such as a bad
        /// Content-Length, skip the retry and give errConnection.
        /// </summary>
        public ProxyReturnValue ProcessRequest(DeviceConnection connection, string theRequest)
        {
            byte[] theContent = null;

            try
            {
                try
                {
                    theContent = this.HandleHttpRequest(connection, theRequest);
                    this.SetReturnValue(theContent, ErrorCodesFromProxy.errOK);
                }
                catch (ProxyException pe)
                {
                    // Closes the first connection before the retry; InitProxy opens it again.
                    this.EndProcessing();
                    try
                    {
                        DebugOutput.WriteLine("-----> HttpProxy.ProcessRequest(): " + this.m_address + " ProxyException caught, re-trying: " + pe.GetProxyErrorCode(), DebugOutput.fatal);
                        theContent = this.HandleHttpRequest(connection, theRequest);
                        this.SetReturnValue(theContent, ErrorCodesFromProxy.errOK);
                    }
                    catch (ProxyException pe2)
                    {
                        DebugOutput.WriteLine("-----> HttpProxy.ProcessRequest(): " + this.m_address + " ProxyException caught again after re-try, bailing: " + pe2.GetProxyErrorCode(), DebugOutput.fatal);
                        // Both attempts threw, so theContent is still null here.
                        this.SetReturnValue(theContent, pe2.GetProxyErrorCode());
                    }
                    catch (Exception e)
                    {
                        DebugOutput.WriteLine("-----> HttpProxy.ProcessRequest(): " + this.m_address + " General Exception caught: " + e.Message, DebugOutput.fatal);
                        this.SetReturnValue(theContent, ErrorCodesFromProxy.errConnection);
                    }
                }
                catch (Exception e)
                {
                    DebugOutput.WriteLine("-----> HttpProxy.ProcessRequest(): (" + this.m_address + ") General Exception caught: " + e.Message, DebugOutput.fatal);
                    this.SetReturnValue(theContent, ErrorCodesFromProxy.errConnection);
                }
                // The caller gets the shared m_returnVal object, so if closing fails in the
                // finally block, errClose set there is what the caller reads.
                return this.m_returnVal;
            }
            finally
            {
                try
                {
                    this.EndProcessing();
                }
                catch (ConnectionException e)
                {
                    DebugOutput.WriteLine("-----> HttpProxy.ProcessRequest(): {0}", DebugOutput.fatal, new object[] { e.Message });
                    this.SetReturnValue(theContent, ErrorCodesFromProxy.errClose);
                }
            }
        }

        /// <summary>
        /// Reads chunk after chunk until ReadChunkSize returns 0; returns null rather than an empty
        /// array when the body carries no bytes.
        /// </summary>
        private byte[] ReadChunkedResponseBody(bool bConversion)
        {
            int chunkSize = -1;
            using (MemoryStream body = new MemoryStream())
            {
                while ((chunkSize = this.ReadChunkSize()) != 0)
                {
                    try
                    {
                        this.CopyResponseBytes(body, chunkSize);
                    }
                    catch (ConnectionException e)
                    {
                        DebugOutput.WriteLine("-----> HttpProxy.ReadChunkedResponseBody(): " + this.m_address + ", error reading chunked data: " + e.Message, DebugOutput.fatal);
                        throw new ProxyException(ErrorCodesFromProxy.errReading);
                    }
                }
                return (body.Length > 0) ? body.ToArray() : null;
            }
        }

        /// <summary>
        /// Copies exactly length bytes in blocks of at most 8192 (0x2000). A read returning 0 means
        /// the stream ended early and becomes errReading, so a short body is never returned as
        /// complete.
        /// </summary>
        private void CopyResponseBytes(MemoryStream body, int length)
        {
            byte[] block = new byte[Math.Min(length, 0x2000)];
            int remaining = length;
            while (remaining > 0)
            {
                int num = this.m_stream.Read(block, 0, Math.Min(block.Length, remaining));
                if (num <= 0)
                {
                    DebugOutput.WriteLine("-----> HttpProxy.CopyResponseBytes(): " + this.m_address + ", connection ended before all response data was read", DebugOutput.fatal);
                    throw new ProxyException(ErrorCodesFromProxy.errReading);
                }
                body.Write(block, 0, num);
                remaining -= num;
            }
        }

        /// <summary>
        /// Reads one size line byte by byte into a 10-char buffer until it ends in CRLF; a longer
        /// line or end of stream gives errReading.
        /// </summary>
        private int ReadChunkSize()
        {
            int val = 0;
            int i = 0;
            char[] chunkSizeBuf = new char[10];
            bool bRet = false;
            while (!bRet)
            {
                try
                {
                    val = this.m_stream.ReadByte();
                }
                catch (ConnectionException e2)
                {
                    DebugOutput.WriteLine("-----> HttpProxy.ReadChunkSize(): " + this.m_address + ", error reading chunked size: " + e2.Message, DebugOutput.fatal);
                    throw new ProxyException(ErrorCodesFromProxy.errReading);
                }
                if (val == -1 || i >= chunkSizeBuf.Length)
                {
                    DebugOutput.WriteLine("-----> HttpProxy.ReadChunkSize(): " + this.m_address + ", invalid chunked size line", DebugOutput.fatal);
                    throw new ProxyException(ErrorCodesFromProxy.errReading);
                }
                chunkSizeBuf[i] = (char)val;
                if (++i >= 2)
                {
                    bRet = (chunkSizeBuf[i - 2].Equals('\r') && chunkSizeBuf[i - 1].Equals('\n'));
                    // A line that is only CRLF is the terminator after the previous chunk's data,
                    // so it is skipped and the next line read; this is how chunk data ends are
                    // consumed.
                    if (bRet && (i == 2))
                    {
                        bRet = false;
                        i = 0;
                        chunkSizeBuf = new char[10];
                    }
                }
            }
            // The CRLF is cut off and the rest parsed as hex: 1a followed by CRLF gives i = 4,
            // text 1a and size 26.
            string scs = new string(chunkSizeBuf, 0, i - 2).Trim();
            int chunkSize = Convert.ToInt32(scs, 0x10);
            // Convert.ToInt32 with base 16 reads values with the top bit set as negative, e.g.
            // ffffffff gives -1, so those are refused here.
            if (chunkSize < 0)
            {
                DebugOutput.WriteLine("-----> HttpProxy.ReadChunkSize(): " + this.m_address + ", invalid chunked size: " + scs, DebugOutput.fatal);
                throw new ProxyException(ErrorCodesFromProxy.errReading);
            }
            // After the zero-size chunk two more bytes are read, the blank line that ends the
            // body, so the stream ends up past the response.
            if (chunkSize == 0)
            {
                try
                {
                    //final CRLF
                    this.m_stream.ReadByte();
                    this.m_stream.ReadByte();
                }
                catch (ConnectionException e)
                {
                    DebugOutput.WriteLine("-----> HttpProxy.ReadChunkSize(): " + this.m_address + ", error reading chunked size final CRLF: " + e.Message, DebugOutput.fatal);
                    throw new ProxyException(ErrorCodesFromProxy.errReading);
                }
            }
            return chunkSize;
        }

        /// <summary>
        /// Chunked framing is checked first and wins when both flags are set.
        /// </summary>
        protected byte[] ReadHttpResponseBody()
        {

            if (this.IsActionChunked())
            {
                return ReadChunkedResponseBody(true);
            }

            if (this.IsActionContentLength())
            {
                byte[] buffer = null;
                try
                {
                    // A Content-Length of 0 yields an empty array and nothing is read.
                    if (this.m_contentLengthValue > 0)
                    {
                        using (MemoryStream body = new MemoryStream())
                        {
                            this.CopyResponseBytes(body, this.m_contentLengthValue);
                            buffer = body.ToArray();
                        }
                    }
                    else
                    {
                        buffer = new byte[0];
                    }
                }
                catch (ConnectionException e)
                {
                    DebugOutput.WriteLine("-----> HttpProxy.ReadHttpResponseBody(): " + this.m_address + ", error reading content-length data: " + e.Message, DebugOutput.fatal);
                    throw new ProxyException(ErrorCodesFromProxy.errReading);
                }
                return buffer;
            }

            // With neither header the body is read in 1000-byte pieces until the device closes the
            // stream.
            int readAttempt = 1;
            MemoryStream outputBuilder = new MemoryStream();
            // The loop ends when Stream.Read returns 0 at end of stream. A ConnectionException
            // becomes errReading; other exceptions reach ProcessRequest as errConnection.
            while (readAttempt > 0)
            {
                try
                {
                    byte[] buf = new byte[1000];
                    readAttempt = m_stream.Read(buf, 0, buf.Length);
                    if (readAttempt > 0)
                    {
                        // The body bytes are kept exactly as read, without any text conversion.
                        outputBuilder.Write(buf, 0, readAttempt);
                    }
                }
                catch (ConnectionException e)
                {
                    DebugOutput.WriteLine("-----> HttpProxy.ReadHttpResponseBody(): " + this.m_address + ", error reading non-chunked and non-content-length data: " + e.Message, DebugOutput.fatal);
                    throw new ProxyException(ErrorCodesFromProxy.errReading);
                }
            }
            return outputBuilder.ToArray();
        }

        /// <summary>
        /// Reading one byte at a time stops exactly at the blank line, leaving the body unread in
        /// the stream. The end is CRLF CRLF or CRLF LF, and more than 2000 (0x7d0) characters or an
        /// early end of stream gives errReading.
        /// </summary>
        private string[] ReadHttpResponseHeaders()
        {
            char[] buf = new char[0x7d0];
            bool bRet = false;
            int val = 0;
            int i = 0;
            while (!bRet)
            {
                try
                {
                    val = this.m_stream.ReadByte();
                }
                catch (ConnectionException e2)
                {
                    DebugOutput.WriteLine("-----> HttpProxy.ReadHttpResponseHeaders(): " + this.m_address + ", error reading Http response headers: " + e2.Message, DebugOutput.fatal);
                    throw new ProxyException(ErrorCodesFromProxy.errReading);
                }
                if (val == -1 || i >= buf.Length)
                {
                    DebugOutput.WriteLine("-----> HttpProxy.ReadHttpResponseHeaders(): " + this.m_address + ", Http response headers incomplete or too long", DebugOutput.fatal);
                    throw new ProxyException(ErrorCodesFromProxy.errReading);
                }
                buf[i] = (char)val;
                if (++i >= 4)
                {
                    bRet = (((buf[i - 4].Equals('\r') && buf[i - 3].Equals('\n')) && buf[i - 2].Equals('\r')) && buf[i - 1].Equals('\n'));
                    if (!bRet)
                    {
                        bRet = ((buf[i - 3].Equals('\r') && buf[i - 2].Equals('\n')) && buf[i - 1].Equals('\n'));
                    }
                }
            }
            string rheads = new string(buf, 0, i);
            DebugOutput.WriteLine("-----> HttpProxy.ReadHttpResponseHeaders(): {0}, response headers 0x03d\r\n{1}", DebugOutput.params_4, new object[] { this.m_address, rheads });
            // After every CR is removed, splitting on the NewLine characters breaks at each LF.
            // Example: HTTP/1.1 200 OK, CRLF, Content-Length: 5, CRLF, CRLF gives the status line,
            // the header line and trailing empty strings, which HttpResponse skips.
            rheads = rheads.Replace("\r", "");
            return rheads.Split(Environment.NewLine.ToCharArray());
        }

        protected byte[] ReceiveHttpResponse()
        {
            this.m_theResponse = new HttpResponse(this.ReadHttpResponseHeaders());
            this.AnalyzeHttpResponseHeaders();
            // A HEAD answer has no body, so fixed text is returned instead of reading further.
            if (this.GetRequestMethod().Equals("HEAD"))
            {
                return Encoding.UTF8.GetBytes("HEAD request, no content");
            }
            return this.ReadHttpResponseBody();
        }

        /// <summary>
        /// Keeps everything from the first CRLF of the current request (headers and any body) and
        /// builds a new request line. Example: method GET and URI a/b give GET /a/b Http/1.1 in
        /// front of the old headers.
        /// </summary>
        private string ReplaceRequestURI(string requestURI)
        {
            int firstCRLF = this.m_theRequest.IndexOf("\r\n");
            string allHeaders = this.m_theRequest.Substring(firstCRLF);
            if (!requestURI.StartsWith("/"))
            {
                requestURI = "/" + requestURI;
            }
            return new StringBuilder().Append(this.GetRequestMethod()).Append(" ").Append(requestURI).Append(" ").Append(this.IsHttp1_0() ? "Http/1.0" : "Http/1.1").Append(allHeaders).ToString();
        }

        protected void SendHttpRequest(string request)
        {
            DebugOutput.WriteLine("-----> HttpProxy.SendHttpRequest(): {0}, request 0x03d\r\n{1}", DebugOutput.params_4, new object[] { this.m_address, request });
            try
            {
                // Encoding.ASCII turns characters outside ASCII into question marks.
                byte[] output = Encoding.ASCII.GetBytes(request);
                this.m_stream.Write(output, 0, output.Length);
                // Without Flush the request could sit in the BufferedStream while the code waits
                // for a response.
                this.m_stream.Flush();
            }
            catch (ConnectionException e)
            {
                DebugOutput.WriteLine("-----> HttpProxy.SendHttpRequest(): " + this.m_address + ", error writing request: " + e.Message, DebugOutput.fatal);
                throw new ProxyException(ErrorCodesFromProxy.errWriting);
            }
        }

        protected void SetCharacterEncoding(Encoding charEncoding)
        {
            if (this.m_charEncoding != null)
            {
                this.m_charEncoding = charEncoding;
            }
        }

        private void SetHeaderFlags(int flag)
        {
            // Flags are only ever added; InitProxy is what clears them.
            this.m_actionResult |= flag;
        }

        protected void SetHttp1_0(bool isVersion1_0)
        {
            this.m_bHttp1_0 = isVersion1_0;
        }

        protected void SetRequest(string request)
        {
            this.m_theRequest = request;
        }

        protected void SetRequestMethod(string method)
        {
            this.m_requestMethod = method;
        }

        protected void SetRequestURL(string URL)
        {
            this.m_requestURL = URL;
        }

        protected void SetReturnValue(byte[] content, ErrorCodesFromProxy errCode)
        {
            this.m_returnVal.SetContent(content);
            this.m_returnVal.SetErrorCode(errCode);
            // Example: Content-Length present gives false; chunked with an Http/1.0 request gives
            // false; chunked with Http/1.1, or neither header, gives true.
            if (this.IsActionContentLength() || (this.IsActionChunked() && this.IsHttp1_0()))
            {
                this.m_returnVal.SetChunked(false);
            }
            else
            {
                this.m_returnVal.SetChunked(true);
            }
            // The parsed response is stored even on failure; it is null if the headers were never
            // read on a fresh instance.
            this.m_returnVal.SetProxyHttpResponse(this.m_theResponse);
        }

        private bool TestResponseHeaderForConnectionClose()
        {
            string str = this.m_theResponse.GetHeaderValue("CONNECTION");
            if (str != null)
            {
                if (!str.ToUpper().Equals("CLOSE"))
                {
                    return false;
                }
                // Sets bit 4 when the value is close in any letter case.
                this.SetHeaderFlags(4);
                return true;
            }
            return false;
        }

        private bool TestResponseHeaderForContentLength()
        {
            string len = this.m_theResponse.GetHeaderValue("CONTENT-LENGTH");
            if (len != null)
            {
                // int.Parse throws on a non-numeric value; that exception is not a ProxyException,
                // so ProcessRequest reports errConnection without a retry.
                this.m_contentLengthValue = int.Parse(len);
                this.SetHeaderFlags(2);
                return true;
            }
            return false;
        }

        private void TestResponseHeaderForHttpDirective()
        {
            // Codes other than 200 and those listed below, such as 302 or 500, fall through, and
            // their body is read like a 200 answer.
            string responseCode = this.m_theResponse.GetResponseCode();
            if (!responseCode.Equals("200"))
            {
                if (responseCode.Equals("301"))
                {
                    throw new Http301Exception(ErrorCodesFromProxy.errHttp301);
                }
                if (responseCode.Equals("400"))
                {
                    throw new ProxyException(ErrorCodesFromProxy.errHttp400);
                }
                if (responseCode.Equals("401"))
                {
                    throw new ProxyException(ErrorCodesFromProxy.errHttp401);
                }
                if (responseCode.Equals("403"))
                {
                    throw new ProxyException(ErrorCodesFromProxy.errHttp403);
                }
                if (responseCode.Equals("404"))
                {
                    throw new ProxyException(ErrorCodesFromProxy.errHttp404);
                }
                if (responseCode.Equals("406"))
                {
                    throw new ProxyException(ErrorCodesFromProxy.errHttp406);
                }
                if (responseCode.Equals("407"))
                {
                    throw new ProxyException(ErrorCodesFromProxy.errHttp407);
                }
                if (responseCode.Equals("408"))
                {
                    throw new ProxyException(ErrorCodesFromProxy.errHttp408);
                }
                if (responseCode.Equals("410"))
                {
                    throw new ProxyException(ErrorCodesFromProxy.errHttp410);
                }
            }
        }

        private bool TestResponseHeaderForTransferEncoding()
        {
            string encoding;
            string locName = System.Globalization.CultureInfo.CurrentCulture.Name;

            //under a Turkish culture the upper-cased header key holds a dotted capital I
            if (locName.ToLower().StartsWith("tr"))
            {
                encoding = "TRANSFER-ENCOD\u0130NG";
            }
            else
            {
                encoding = "TRANSFER-ENCODING";
            }

            // Under a Turkish culture the first lookup uses the dotted-I key and the second below
            // uses the plain key; elsewhere both lookups use the same key. The value is compared
            // to CHUNKED in any letter case.
            string output = this.m_theResponse.GetHeaderValue(encoding);
            if (null != output && output.ToUpper().Equals("CHUNKED"))
            {
                this.SetHeaderFlags(1);
                return true;
            }
            output = this.m_theResponse.GetHeaderValue("TRANSFER-ENCODING");

            if (null == output)
            {
                return false;
            }
            if (!output.ToUpper().Equals("CHUNKED"))
            {
                return false;
            }
            this.SetHeaderFlags(1);
            return true;
        }

    }
}
