using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GenericSoapCaller;
using System.IO;


namespace IoT.XslWrapper
{
    public class RESTExtenstion
    {
        public string Get(string urlexpression)
        {
            return Call("GET", string.Empty, urlexpression);
        }

        public string Get(string url, string urlContent, string postData)
        {
            string theUrl = "http://" + url + "/" + urlContent;
            return Call("GET", postData, theUrl);
        }


        public string Put(string urlexpression, string postData)
        {
            return Call("PUT", postData, urlexpression);

        }


        public string Put(string url, string urlContent, string postData)
        {
            string theUrl = "http://" + url + "/" + urlContent;
            return Call("PUT", postData, theUrl);
        }


        public string Post(string urlexpression, string postData)
        {
            return Call("POST", postData, urlexpression);
        }
        public string Post(string url, string urlContent, string postData)
        {
            string theUrl = "http://" + url + "/" + urlContent;
            return Call("POST", postData, theUrl);
        }


        /// <summary>
        /// Shared by all overloads. It returns the body text, or an empty string when Execute
        /// fails, the response stream is null or anything throws.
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

                            // Reads one byte at a time until ReadByte returns -1 at the end of the
                            // stream, so the whole body is buffered before decoding.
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

            // Only an exact match of this declaration text is removed; single quotes, other casing
            // or extra attributes leave the declaration in place.
            return output.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", "");
        }
    }
}
