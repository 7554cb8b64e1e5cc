/*
 * Holds the outcome of HttpProxy.ProcessRequest: body bytes, status code, chunked flag and parsed
 * response, all written together by HttpProxy.SetReturnValue.
 */
namespace Toolkit.HTTP
{
	/// <summary>
	/// This class for the packed data structure for retuning and passing
	/// </summary>
	public class ProxyReturnValue
    {
        /// <summary>
        /// False until SetReturnValue decides it from the response framing.
        /// </summary>
        private bool m_chunkedFlag;
        private byte[] m_content;
        private ErrorCodesFromProxy m_errCode;
        private HttpResponse m_response;

        public ProxyReturnValue()
        {
            this.m_chunkedFlag = false;
        }

        /// <summary>
        /// May be null when both attempts failed or a chunked body carried no bytes.
        /// </summary>
        public byte[] GetContent()
        {
            return this.m_content;
        }

        public ErrorCodesFromProxy GetErrorCode()
        {
            return this.m_errCode;
        }

        public HttpResponse GetProxyHTTPResponse()
        {
            // The parsed headers and status line, kept even when an error code is set.
            return this.m_response;
        }

        public bool IsDevContentChunked()
        {
            return this.m_chunkedFlag;
        }
        public void SetChunked(bool chunkedFlag)
        {
            this.m_chunkedFlag = chunkedFlag;
        }

        public void SetContent(byte[] content)
        {
            this.m_content = content;
        }

        public void SetErrorCode(ErrorCodesFromProxy err)
        {
            this.m_errCode = err;
        }

        public void SetProxyHttpResponse(HttpResponse response)
        {
            this.m_response = response;
        }
    }
}
