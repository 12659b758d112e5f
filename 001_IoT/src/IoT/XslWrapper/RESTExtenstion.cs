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


        private string Call(string httpOperation, string postData, string url)
        {
            string output = String.Empty;
            try
            {
                HttpHandler m_http = new HttpHandler();
                m_http.PostData = postData;
                m_http.ContentType = "application/x-www-form-urlencoded";
                m_http.Init();

                if (!m_http.Execute(httpOperation, url))
                {
                    Console.WriteLine("ResourceCatalogueExtenstion - ERROR calling IoT Resource catalogue: " + m_http.m_errorMessage);
                }
                else
                {
                    Stream theResponseStream = m_http.httpResponse.GetResponseStream();
                    if (theResponseStream != null)
                    {

                        //read from stream
                        List<Byte> contentbytes = new List<byte>();

                        int readByte = theResponseStream.ReadByte();
                        contentbytes.Add((Byte)readByte);
                        while (readByte != -1)
                        {
                            readByte = theResponseStream.ReadByte();
                            contentbytes.Add((Byte)readByte);
                        }

                        int read = theResponseStream.Read(contentbytes.ToArray(), 0, contentbytes.Count);
                        output = System.Text.Encoding.ASCII.GetString(contentbytes.ToArray());
                        output = output.Replace("?", "");
                        theResponseStream.Close();
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ResourceCatalogueExtenstion - ERROR calling IoT Resource catalogue: " + ex.Message); ;
            }

            return output.Replace("<xml version=\"1.0\" encoding=\"utf-8\">", "");
        }
    }
}
