namespace Toolkit.HTTP
{
    using System;
    using System.Collections;
    using System.Text;
    using System.Collections.Specialized;
    using Tools.Utilities;

    public class HttpRequest
    {
        // CR and LF constant strings.
        private static readonly string CRLF = "\r\n";

        // Field that stores the port.
        private static readonly int    m_port    = 3910;

        // Field that stores the headers in the HTTP request. Type that stores name/values for headers.
        protected Hashtable m_headerTable;

        // Field that stores the method for an HTTP request.
        protected MethodFilter m_method;

        // Field that stores the protocol version used in an HTTP request.
        protected ProtocolFilter m_protocol;

        // Field that stores the post body that may be used later in an HTTP request.
        protected string m_postBody;

        // Field that stores the resulting HTTP request that can be sent later.
        protected string m_request;

        // Field that stores the URL of the WEB resource.
        protected string m_url;

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected HttpRequest() {
            m_headerTable = new Hashtable();
        }

        /// <summary>
        /// Overloaded constructor.
        /// </summary>
        public HttpRequest(string url) :
            this(url, MethodFilter.Get, ProtocolFilter.Http1_1) {
        }

        /// <summary>
        /// Overloaded constructor.
        /// </summary>
        public HttpRequest(string url, MethodFilter method) :
            this(url, method, ProtocolFilter.Http1_1) {
        }

        /// <summary>
        /// Overloaded constructor.
        /// </summary>
        public HttpRequest(string url, NameValueCollection elements, string prefix, bool encodeBodyValues) :
            this(url, MethodFilter.Post, ProtocolFilter.Http1_1) {
            ProcessBody(elements, prefix, encodeBodyValues);
        }

        /// <summary>
        /// Overloaded constructor.
        /// </summary>
        /// <param name="url"> URL to server.</param>
        /// <param name="body"> A string to send that represents the body of the HTTP.</param>
        public HttpRequest(string url, string body) :
            this(url, MethodFilter.Post, ProtocolFilter.Http1_1) {
            Body = body;
        }

        /// <summary>
        /// Overloaded constructor.
        /// </summary>
        /// <param name="url">The URL to interact with.</param>
        /// <param name="method">The HTTP method to call on the URL.</param>
        /// <param name="protocolVersion">The HTTP version to use with the request.</param>
        public HttpRequest(string url, MethodFilter method, ProtocolFilter protocolVersion) : this() {
            Url = url;
            Method = method;
            ProtocolVersion = protocolVersion;
        }

        /// <summary>
        /// Property to get or set the body that may or may not be sent as part of the HTTP request.
        /// </summary>
        public string Body {
            get { return m_postBody; }
            set { m_postBody = value; }
        }

        /// <summary>
        /// Property to get or set the HTTP method to use.
        /// </summary>
        public MethodFilter Method {
            get { return m_method; }
            set {
                if(value == MethodFilter.Get || value == MethodFilter.Post || value == MethodFilter.Head) {
                    m_method = value;
                } else {
                    throw new NotSupportedException("HttpRequest.Method only supports GET, POST or HEAD.");
                }
            }
        }

        /// <summary>
        /// Property to get or set the protocol version of the HTTP request.
        /// </summary>
        public ProtocolFilter ProtocolVersion {
            get { return m_protocol; }
            set {
                if(value != ProtocolFilter.Http1_0 && value != ProtocolFilter.Http1_1) {
                    throw new NotSupportedException("HttpRequest.ProtocolVersion only supports HTTP/1.0 and HTTP/1.1.");
                } else {
                    m_protocol = value;
                }
            }
        }

        /// <summary>
        /// Property to get the entire HTTP request string.
        /// </summary>
        public string Request {
            get {
                // Every read re-adds the default headers, overwriting earlier values for HOST,
                // USER-AGENT and CONTENT-LENGTH, so CONTENT-LENGTH always matches the current
                // Body.
                AddHeaders(null);                
                GenerateHttpRequest();
                return m_request;
            }
        }

        /// <summary>
        /// Property to set the url.
        /// </summary>
        public string Url {
            get { return m_url; }
            set {
                if(value == null) {
                    throw new NullReferenceException("Cannot assign null to the Url Property");
                }

                m_url = value;
            }
        }

        /// <summary>
        /// Method to add a name and value pair to the header.
        /// </summary>
        public void AddHeader(string headerName, string headerValue) {
            // Keys are trimmed and upper-cased, so "Host" and " host" replace one entry instead of
            // adding a duplicate.
            m_headerTable[headerName.Trim().ToUpper()] = headerValue;
        }

        /// <summary>
        /// Method to add an array of name and values pairs to the header.
        /// </summary>
        public void AddHeaders(string[] headers) {
            if(headers == null) {
                // With a null array only the defaults are set; the host is always localhost on the
                // fixed port, whatever Url holds.
                AddHeader("HOST", "localhost:" + m_port.ToString());
                AddHeader("USER-AGENT", HttpProxy.ProxyVersion);
                if(this.Body == null) {
                    // A null Body still sends CONTENT-LENGTH 0, even for GET and HEAD.
                    AddHeader("CONTENT-LENGTH", "0");
                } else {
                    // This counts string characters, not encoded bytes, so it matches the byte
                    // count only for single-byte text.
                    AddHeader("CONTENT-LENGTH", Body.Length.ToString());
                }
            } else {
                for(int counter = 0; counter < headers.Length; ++counter) {
                    // Only the first colon separates name from value; later colons are rejoined,
                    // so "Host:a:80" gives value "a:80". Spaces after the colon are kept in the
                    // value.
                    string[] tokens = headers[counter].Split(':');
                    string   value  = "";

                    for(int i = 1; i < tokens.Length; ++i) {
                        if(i == tokens.Length - 1)  {
                            value += tokens[i];
                        } else {
                            value += tokens[i] + ":";
                        }
                    }

                    // A string with no colon becomes a header with an empty value.
                    AddHeader(tokens[0], value);
                }
            }
        }

        /// <summary>
        /// Method to generate the HTTP request string.
        /// </summary>
        protected void GenerateHttpRequest() {
            StringBuilder builder = new StringBuilder();

            builder.Append(RetrieveMethodString()).Append(" ").Append(Url).Append(" ").Append(RetrieveProtocolVerString());

            // Hashtable order is not defined, so header order in the output can vary between runs.
            IDictionaryEnumerator headerEnum = m_headerTable.GetEnumerator();
            while(headerEnum.MoveNext()) {
                builder.Append(CRLF);
                // Written as "NAME:value" with no space after the colon.
                builder.Append(((string) headerEnum.Key)).Append(":").Append((string)headerEnum.Value);
            }

            // The blank line ends the header block; the body follows only for POST.
            builder.Append(CRLF).Append(CRLF);

            if(Method == MethodFilter.Post && Body != null) {
                // A trailing CRLF is added after the body, but CONTENT-LENGTH counts only Body
                // itself.
                builder.Append(Body).Append(CRLF);
            }

            m_request = builder.ToString();
            DebugOutput.WriteLine("HTTP request generated:" + CRLF + m_request, 5);
        }

        /// <summary>
        /// Builds a form-style body "prefixname=value&amp;" for each element; the trailing "&amp;"
        /// is left in place.
        /// </summary>
        protected void ProcessBody(NameValueCollection bodyElements, string prefix, bool encode) {
            StringBuilder builder = new StringBuilder();

            for (int i = 0; i < bodyElements.Count; i++)
            {
                string aName  = bodyElements.GetKey(i);
                // Looked up by key, so duplicate keys in the collection give the same combined
                // value each time.
                string aValue = bodyElements.Get(aName);

                if(encode == true) {
                    aValue = UTF8Encoder.Encode(aValue);
                }

                builder.Append(prefix).Append(aName).Append("=").Append(aValue).Append("&");
            }

            // An empty collection leaves Body unchanged rather than setting it to an empty string.
            if(builder.Length > 0) {
                Body = builder.ToString();
            }
        }

        /// <summary>
        /// Method to get the HTTP method as a string type.
        /// </summary>
        protected string RetrieveMethodString() {
            switch(Method) {
                case MethodFilter.Head:
                    return "HEAD";
                case MethodFilter.Get:
                    return "GET";
                case MethodFilter.Post:
                    return "POST";
                // Not reachable through the Method setter, which only accepts GET, POST or HEAD.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Method to get the HTTP protocol version as a string type.
        /// </summary>
        protected string RetrieveProtocolVerString() {
            switch(ProtocolVersion) {
                case ProtocolFilter.Http1_0:
                    return "HTTP/1.0";
                case ProtocolFilter.Http1_1:
                    return "HTTP/1.1";
                default:
                    // Not reachable through the ProtocolVersion setter, which only accepts 1.0 and
                    // 1.1.
                    return null;
            }
        }
    }
}
