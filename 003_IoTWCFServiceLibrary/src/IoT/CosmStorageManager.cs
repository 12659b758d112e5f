/*
 * Sends single readings to, and fetches recent readings from, a remote feed over HTTP, building
 * each URL from a base URI, feed ID and datastream ID held in fields. The setters have to run
 * first, because Publish and GetDataStream read those fields and the API key at call time, empty
 * defaults included. Publish stamps the value with the current UTC time and posts it as one CSV
 * line through Send. It turns any exception into a report to the attached device and a false
 * result. GetDataStream goes through RetrieveData and lets failures propagate.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

namespace IoT
{
    public class CosmStorageManager : DeviceStorageManager
    {
        private string m_baseuri = "";      
        private string m_feedid = "";       
        private string m_apikey = "";       
        /// <summary>
        /// Publish's catch block reports through this, so it has to be set before Publish is
        /// called.
        /// </summary>
        private IoTDevice m_IoTdevice = null;
        public string m_storageid = "";
        
        public void SetStorageId(string id)
        {
            // For example, DeviceDBPath C:\data and id meter1 give C:\data\meter1.
            string dbpath = ConfigurationManager.AppSettings["DeviceDBPath"];
            if(dbpath!=null && dbpath!="")
            {
                // A null or empty DeviceDBPath leaves the bare id.
                m_storageid=Path.Combine(dbpath, id);
            }
            else m_storageid = id; 
        } 

        public string GetStorageId()
        {
            return m_storageid;
        } 

        public void SetIoTDevice(IoTDevice theDevice)
        {
            m_IoTdevice=theDevice; 
        } 

        public IoTDevice GetIoTDevice()
        {
            return m_IoTdevice; 
        } 

        public void SetBaseUri(string theUri)
        {
            m_baseuri=theUri; 
        }

        public void SetFeedId(string theFeedId)
        {
            m_feedid=theFeedId; 
        }

        public void SetCosmAPIKey(string theKey)
        {
            m_apikey=theKey; 
        }

        /// <summary>
        /// Returns true once the POST has been answered with success; a failed POST, like an error
        /// while building the timestamp or URL, is reported and gives false.
        /// </summary>
        public bool Publish(string datastreamid, string value)
        {
            bool succeeded=false; 
            try
            {
                // The UTC time in ISO 8601 form, suffixed with "Z". For example
                // "2012-05-03 14:02:11" becomes "2012-05-03T14:02:11Z".
                string timestamp = System.DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            
                timestamp = timestamp.Replace(" ", "T");
                timestamp+="Z";

                // With base URI B, feed 123 and datastream power this is
                // B/feeds/123/datastreams/power/datapoints, and the body is a single line of the
                // form timestamp,value.
                string url = m_baseuri + "/feeds/" + m_feedid + "/datastreams/" + datastreamid+"/datapoints";
                Send(m_apikey, url, timestamp + "," + value);
                succeeded=true; 
            }
            catch(Exception ex)
            {
                m_IoTdevice.ReportError("Exception save data to Cosm:" + ex.Message); 
                succeeded=false; 
            }

            return succeeded; 
        }

        public string GetDataStream(string datastreamid)
        {          
            // Asks for the last six hours of the datastream as CSV and returns the text unparsed.
            string url = m_baseuri + "/feeds/" + m_feedid + "/datastreams/" + datastreamid + ".csv?duration=6hours";
            return RetrieveData(m_apikey, url);
        }

        /// <summary>
        /// Timeouts and non-success HTTP statuses, which GetResponse raises as WebException, are
        /// thrown to the caller.
        /// </summary>
        public static void Send(string apiKey, string url, string value)
        {
            HttpWebRequest request = CreatePostRequest(apiKey, url, value);
            // The body is already written inside CreatePostRequest, so this timeout governs only
            // the wait for the response.
            request.Timeout = 5000;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                HandleResponse(response);
            }
        }

        /// <summary>
        /// Network errors, timeouts and non-success HTTP statuses are thrown to the caller, so a
        /// failure is not taken for an empty stream.
        /// </summary>
        public string RetrieveData(string apiKey, string url)
        {
            HttpWebRequest request = CreateGetRequest(apiKey, url);
            request.Timeout = 5000;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                Stream streamResponse = response.GetResponseStream();
                // Without a byte order mark, the reader decodes the body as UTF-8.
                StreamReader streamRead = new StreamReader(streamResponse);
                return streamRead.ReadToEnd();
            }
        }

        private static HttpWebRequest CreatePostRequest(string apiKey, string url, string value)
        {
            // ContentLength below is the UTF-8 byte count, which exceeds the character count when
            // the value holds non-ASCII text.
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentLength = bytes.Length;
            request.ContentType = "text/csv";
            request.Headers.Add("X-PachubeApiKey", apiKey);
            // Sends the body straight after the headers instead of waiting for a 100-Continue
            // reply.
            request.ServicePoint.Expect100Continue = false;
            request.UserAgent = "Mozilla/4.0+(compatible;+MSIE+6.0;+Windows+NT+5.1;+SV1;+.NET+CLR+1.1.4322;+.NET+CLR+1.0.3705)";

            // The body is written before the request is returned, so callers only set the timeout
            // and call GetResponse.
            using (Stream requestStream = request.GetRequestStream())
                requestStream.Write(bytes, 0, bytes.Length);
            return request;
        }

        private static HttpWebRequest CreateGetRequest(string apiKey, string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "GET";
            request.ContentLength = 0;
            request.Headers.Add("X-PachubeApiKey", apiKey);
            request.ServicePoint.Expect100Continue = false;
            request.UserAgent = "Mozilla/4.0+(compatible;+MSIE+6.0;+Windows+NT+5.1;+SV1;+.NET+CLR+1.1.4322;+.NET+CLR+1.0.3705)";
      
            return request;
        }

        public static void HandleResponse(HttpWebResponse response)
        {
        }
    }
}
