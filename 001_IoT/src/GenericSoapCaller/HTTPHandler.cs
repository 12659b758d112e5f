/*
 * Sends one HTTP or SOAP request per Execute call through HttpWebRequest and keeps session state
 * between calls. Callers set the public properties (body, content type, SOAPAction, extra headers,
 * cookies, basic auth, timeout), call Init once to create the shared CookieContainer, then call
 * Execute for each request. Execute builds the request from those properties, writes the UTF-8
 * body for POST, PUT and SOAP, and stores the response for httpResponse. After a success, cookies
 * returned by the server join the container and Referer becomes the endpoint just called, so the
 * next call acts like moving from page to page. Failures return false and leave text in
 * m_errorMessage.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace GenericSoapCaller
{
	internal class HttpHandler
	{      
		#region Properies


		/// <summary>
		/// Cookie list read by Execute: entries are separated by ';' and each entry is
		/// 'name,value,path,domain'. Entries that do not split into exactly four parts are ignored;
		/// for example 'sid,abc,/,myhost;bad' adds one cookie and drops 'bad'.
		/// </summary>
		private string m_cookies = "";
        public string cookies { 
            get { 
                return m_cookies; 
            } 
            set {
                m_cookies = value;
            } 
        }




		/// <summary>
		/// When non-empty, Execute sends it verbatim as the SOAPAction header, so any quotes the
		/// service expects must be part of the value.
		/// </summary>
		private string m_soapAction = "";
        public string SOAPAction { 
            get {
                return m_soapAction;
            } 
            set { 
                m_soapAction = value;
            } 
        }





		/// <summary>
		/// Sent as the Referer header; Execute overwrites it with the endpoint after each
		/// successful call.
		/// </summary>
		private string m_referer = "";

        public string Referer { 
            
            get {
                return m_referer;
            }
            set {
                m_referer = value;
            } 
        }




		/// <summary>
		/// Body text for POST, PUT and SOAP operations; it is encoded as UTF-8, so ContentLength
		/// counts bytes rather than characters, e.g. 'é' gives 2.
		/// </summary>
		private string m_postData = "";

        public string PostData { 
            get {
                return m_postData;
            }
            set { 
                m_postData = value;
            } 
        }



		private string m_contentType = "";
        public string ContentType { 
            get {
                return m_contentType;
            } 
            set {
                m_contentType = value;
            } 
        }





		/// <summary>
		/// Copied to AllowAutoRedirect; when false, redirects are not followed.
		/// </summary>
		private bool m_allowRedirect = true;
        public bool AllowRedirect { 
            get {
                return m_allowRedirect;
            } 
            set {
                m_allowRedirect = value;
            } 
        }



		/// <summary>
		/// Extra request headers joined by '|', each in 'Name:value' form as
		/// WebHeaderCollection.Add(string) requires; a malformed or restricted header throws from
		/// Execute outside its try blocks.
		/// </summary>
		private string m_additionalHeaders = "";

        public string AdditionalHeaders { 
            get {
                return m_additionalHeaders;
            } 
            set {
                m_additionalHeaders = value;
            } 
        }


        /// <summary>
        /// Milliseconds; the default 240000 is four minutes and goes to HttpWebRequest.Timeout,
        /// which bounds GetRequestStream and GetResponse.
        /// </summary>
        private int m_timeOut = 240000;

        public int Timeout { 
            get {
                return m_timeOut;
            } 
            set {
                m_timeOut = value;
            }
        }

        /// <summary>
        /// Basic authentication is used only when this is non-empty, and BasicAuthDomain must then
        /// hold an absolute URI because Execute passes it to new Uri, which throws otherwise.
        /// </summary>
        private string m_basicAuthUid = "";

        public string BasicAuthDomain
        {
            get { return m_basicAuthDomain; }
            set { m_basicAuthDomain = value; }
        }

        public string BasicAuthUid 
        {
            get { return m_basicAuthUid; }
            set { m_basicAuthUid = value; }
        }

        private string m_basicAuthPwd = "";

        public string BasicAuthPwd
        {
            get { return m_basicAuthPwd; }
            set { m_basicAuthPwd = value; }
        }


        private string m_basicAuthDomain = "";

        /// <summary>
        /// Last successful response; only Execute sets it, and it stays unchanged when a call
        /// fails, so read it only after Execute returns true. Nothing in this class closes it.
        /// </summary>
        public HttpWebResponse httpResponse
        {
            get { return m_webResponse; }
        }
        #endregion

        /// <summary>
        /// Text of the last failure; a success does not clear it, so read it only after Execute
        /// returns false.
        /// </summary>
        public string m_errorMessage = "";

        /// <summary>
        /// Session cookie store shared by every Execute call; it is null until Init runs, and
        /// Execute needs it both to add the configured cookies and to collect response cookies.
        /// </summary>
        private CookieContainer  m_httpCookiesCon = null;

        private HttpWebResponse m_webResponse = null;

		//---------------------------------------------------------------------
		// Call to initialize HTTP Handler for calling Web Services
		// Must be called before Exceute
		//---------------------------------------------------------------------
		public void Init()
		{
			// Replacing the container drops every cookie collected so far, so calling Init again
			// starts a new session.
			m_httpCookiesCon = new CookieContainer();
		}

		//---------------------------------------------------------------------
		//Call for the HttpHandler to initiate/call the web service on the end point.
		//BEFORE THIS YOU MUST CALL Init()
		//---------------------------------------------------------------------
        public bool Execute(string httpOperation, string endPoint)
        {

            // Create the request object.
            HttpWebRequest httpRequest = (HttpWebRequest) WebRequest.Create(endPoint);


            httpRequest.UserAgent = "Mozilla/4.0+(compatible;+MSIE+6.0;+Windows+NT+5.1;+SV1;+.NET+CLR+1.1.4322;+.NET+CLR+1.0.3705)";
            httpRequest.Timeout = m_timeOut;
            httpRequest.Accept = "*/*";

            if (m_basicAuthUid != "")
            {
                CredentialCache mycredentialCache = new CredentialCache();
                // CredentialCache offers this credential only for request URIs under the domain
                // URI prefix and only for a Basic challenge.
                mycredentialCache.Add(new System.Uri(m_basicAuthDomain), "Basic", new NetworkCredential(m_basicAuthUid, m_basicAuthPwd));
                httpRequest.Credentials = mycredentialCache;

            } 
                
            // Each call opens a new connection; session continuity comes from cookies and Referer,
            // not from the socket.
            httpRequest.KeepAlive       = false;
            // 'SOAP' is this class's own operation name, not an HTTP verb; below it becomes a POST
            // with a SOAP-oriented Accept list.
            if ( httpOperation == "SOAP" )
            {
                httpRequest.Accept = "application/soap+xml, application/dime, multipart/related, text/*";
            }			
            else
            {
                 httpRequest.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, application/x-shockwave-flash, */*";
            }
            httpRequest.ProtocolVersion = HttpVersion.Version11;
            httpRequest.Headers.Add("Accept-Language:en,sv;q=0.5");
            if ( m_soapAction != "" )
                httpRequest.Headers.Add("SOAPAction:" + m_soapAction );

            if ( m_additionalHeaders != "" )
            {
                // Split keeps empty pieces, so a trailing '|' produces an empty header string,
                // which Headers.Add rejects.
                string [] additionalHeaders = m_additionalHeaders.Split('|');
                foreach ( string header in additionalHeaders )
                {
                    httpRequest.Headers.Add ( header );
                }
            }
		
            httpRequest.Referer             = m_referer;
            // With the shared container, cookies from earlier calls and from followed redirects
            // are sent automatically.
            httpRequest.CookieContainer     = m_httpCookiesCon;
            httpRequest.AllowAutoRedirect   = m_allowRedirect;

            // An empty cookie string splits into one empty entry, which fails the four-part test
            // and adds nothing.
            string [] cookies       = m_cookies.Split (';');
            foreach ( string cookie in cookies )
            {
                string [] cookieBits = cookie.Split (',');
                if ( cookieBits.GetLength(0) == 4 )
                {
                    // Parts go to Cookie(name, value, path, domain) unchanged; an invalid part
                    // makes the constructor throw, and this line is outside any try block.
                    httpRequest.CookieContainer.Add(new Cookie( cookieBits[0],cookieBits[1],cookieBits[2],cookieBits[3] ));
                }
            }
            // Any other operation string is used as the verb unchanged, e.g. 'GET' or 'DELETE';
            // only POST, PUT and SOAP get a body below.
            if ( httpOperation == "SOAP" )
                httpRequest.Method = "POST";
            else
                httpRequest.Method = httpOperation;

            if ( httpOperation == "POST" || httpOperation == "PUT" )
            {
                // Turning off Expect: 100-continue sends the body with the headers instead of
                // waiting for an interim reply; the setting lives on the ServicePoint, so it also
                // holds for later requests to the same host.
                httpRequest.ServicePoint.Expect100Continue = false;
                UTF8Encoding encoding = new UTF8Encoding();
                byte[] byteEncodeData = encoding.GetBytes(m_postData);
                //Header Information
                httpRequest.ContentType = m_contentType;
                // Must be set before GetRequestStream, and the bytes written must match this
                // count.
                httpRequest.ContentLength = byteEncodeData.GetLength ( 0 );
                //Write Data
                try
                {
                    // A request-stream failure such as a connection error or timeout ends the call
                    // with false before any response is read.
                    using (Stream streamWriteData = httpRequest.GetRequestStream())
                        streamWriteData.Write(byteEncodeData, 0, byteEncodeData.Length);
                }
                catch (Exception ex)
                {
                    m_errorMessage = ex.Message;
                    return false;
                }
            }
            else if ( httpOperation == "SOAP" )
            {
                // Same body path as POST and PUT; the SOAP envelope comes from PostData and its
                // media type from ContentType.
                httpRequest.ServicePoint.Expect100Continue = false;
                UTF8Encoding encoding = new UTF8Encoding();
                byte[] byteEncodeData = encoding.GetBytes(m_postData);
                //Header Information
                httpRequest.ContentType = m_contentType;
                httpRequest.ContentLength = byteEncodeData.GetLength ( 0 );
                //Write Data
                try
                {
                    using (Stream streamWriteData = httpRequest.GetRequestStream())
                        streamWriteData.Write(byteEncodeData, 0, byteEncodeData.Length);
                }
                catch (Exception ex)
                {
                    m_errorMessage = ex.Message;
                    return false;
                }
            }
         
            // Get the response header information
            try
            {
                // GetResponse throws WebException for HTTP error statuses as well as network
                // failures; both return false below.
                m_webResponse = (HttpWebResponse)httpRequest.GetResponse();
            }
            catch (WebException e)
            {
                string sError = "";

                //get the whole log:
                System.IO.Stream s = e.Response != null ? e.Response.GetResponseStream() : null;


                // When the server sent an error body, such as a SOAP fault, it is read so the
                // caller sees the service's own explanation.
                if ( s!= null) 
                { 
                    //Reading the Response stream
                    StreamReader sr = new StreamReader(s, true);
                    sError = sr.ReadToEnd();
                    //Closing the Response stream
                    s.Close();
                }

                // Format is the exception message, then 'Response:' and the body on a new line;
                // the body part is empty when no response stream exists.
                m_errorMessage = e.Message + "Response:\n" + sError; 
                return false;
            }
            catch (Exception ex)
            {
                m_errorMessage = ex.Message; 
                return false;
            }


            // Move the HTTP cookies from the response to our HTTP handler collection (thereby giving us session support.)
            m_httpCookiesCon.Add(m_webResponse.Cookies);

            // Set our referer field to the end point we just called - so we can hop from page to page of the web site (session support)
            m_referer = endPoint;
            
            return true; //everything went well
        }

		
	}
}
