using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.XPath;
using System.Configuration;
using IoTResourceApplication.OntologyManager;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.IO;
using GenericSoapCaller;


namespace IoT.XslWrapper
{
    public class ResourceCatalogueExtenstion
    {
        
        /// <summary>
        /// Read once in the constructor, so later changes to the configuration are not seen unless
        /// this property is set again.
        /// </summary>
        public string IoTResourceCatalogUrl { get; set; }

        public ResourceCatalogueExtenstion()
        {
            IoTResourceCatalogUrl = ConfigurationManager.AppSettings["ResourceCatalogueEndpoint"];
        }

        /// <summary>
        /// The post data is handed to the handler even for a GET.
        /// </summary>
        public string Get(string urlContent, string postData)
        {
            string url = "http://" + IoTResourceCatalogUrl + "/" + urlContent;
            return Call("GET", postData, url);
        }

        public string Get(string iotRCUrl, string urlContent, string postData)
        {
            string url = "http://" + iotRCUrl + "/" + urlContent;
            return Call("GET", postData, url);
        }


        public string Put(string urlContent, string postData)
        {
            string url = "http://" + IoTResourceCatalogUrl + "/" + urlContent;
            return Call("PUT", postData, url);
        }

        public string Put(string iotRCUrl, string urlContent, string postData)
        {
            string url = "http://" + iotRCUrl + "/" + urlContent;
            return Call("PUT", postData, url);
        }


        public string Post(string urlContent, string postData)
        {
            string url = "http://" + IoTResourceCatalogUrl + "/" + urlContent;
            return Call("POST", postData, url);
        }

        public string Post(string iotRCUrl, string urlContent, string postData)
        {
            string url = "http://" + iotRCUrl + "/" + urlContent;
            return Call("POST", postData, url);
        }

        /// <summary>
        /// Shared by every overload. It returns the decoded body, or an empty string when Execute
        /// fails, the stream is null or an exception is caught.
        /// </summary>
        private string Call(string httpOperation, string postData, string url)
        {
            string output = String.Empty;
            try
            {
                HttpHandler http = new HttpHandler();
                http.PostData = postData;
                http.ContentType = "application/x-www-form-urlencoded";
                http.Init();

                // A false result means no response is read; the handler's error message is logged
                // and output stays empty.
                if (!http.Execute(httpOperation, url))
                {
                    Console.WriteLine("ResourceCatalogueExtenstion - ERROR calling IoT Resource catalogue: " + http.m_errorMessage);
                }
                else
                {
                    using (http.httpResponse)
                    {
                        Stream theResponseStream = http.httpResponse.GetResponseStream();
                        if (theResponseStream != null)
                        {

                            //read from stream
                            List<Byte> contentbytes = new List<byte>();
                        
                            // Reads byte by byte until ReadByte returns -1 at the end of the
                            // stream, so the whole body is collected before decoding.
                            int readByte = theResponseStream.ReadByte();
                            while (readByte != -1)
                            {
                                contentbytes.Add((Byte)readByte);
                                readByte = theResponseStream.ReadByte();
                            }

                            int read = theResponseStream.Read(contentbytes.ToArray(), 0, contentbytes.Count);
                            // the content is UTF-8; a byte order mark is not part of it
                            output = System.Text.Encoding.UTF8.GetString(contentbytes.ToArray()).TrimStart('\uFEFF');
                            theResponseStream.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ResourceCatalogueExtenstion - ERROR calling IoT Resource catalogue: " + ex.Message); ;
            }

            // Unlike RESTExtenstion, any XML declaration in the body is returned unchanged.
            return output;
        }
    }
}
