using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace PhysicalResourceManager
{
    /// <summary>
    /// Delivers a resource's events to the event manager. An event is sent as one HTTP POST of
    /// its XML (see EventToXML) to the resource's m_eventmanagerurl.
    /// </summary>
    public class PhysicalResourceManager
    {
        private IoT.IoTResource m_iotdevice = null;
        private string m_errormessage = "";

        public PhysicalResourceManager()
        {
        }

        /// <summary>
        /// Set the resource whose events are published
        /// </summary>
        /// <param name="theDevice">the resource</param>
        public void SetIoTDevice(IoT.IoTResource theDevice)
        {
            m_iotdevice = theDevice;
        }

        /// <summary>
        /// Forget the last publishing error
        /// </summary>
        public void ResetError()
        {
            m_errormessage = "";
        }

        /// <summary>
        /// Publish an event to the event manager
        /// </summary>
        /// <param name="topic">event topic</param>
        /// <param name="keys">event keys, may be null</param>
        /// <param name="values">event values, may be null</param>
        /// <returns>true when the event manager accepted the event, else false</returns>
        public bool PublishEvent(string topic, string[] keys, string[] values)
        {
            string url = m_iotdevice.m_eventmanagerurl;
            try
            {
                byte[] body = new UTF8Encoding(false).GetBytes(EventToXML(topic, keys, values));

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "text/xml; charset=utf-8";
                request.ContentLength = body.Length;

                using (Stream requeststream = request.GetRequestStream())
                {
                    requeststream.Write(body, 0, body.Length);
                }

                using (request.GetResponse())
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                // an event manager that is down or refuses the event only makes the publishing fail
                m_errormessage = "Publishing event " + topic + " to " + url + " failed: " + e.Message;
                return false;
            }
        }

        /// <summary>
        /// The event as XML:
        /// &lt;event&gt;&lt;topic&gt;topic&lt;/topic&gt;&lt;eventpart&gt;&lt;key&gt;key&lt;/key&gt;&lt;value&gt;value&lt;/value&gt;&lt;/eventpart&gt;...&lt;/event&gt;
        /// with one eventpart per key. A value that is an XML fragment is kept as XML, any other
        /// value is written as text.
        /// </summary>
        /// <param name="topic">event topic</param>
        /// <param name="keys">event keys, null gives no eventparts</param>
        /// <param name="values">event values, same order as the keys</param>
        /// <returns>event xml</returns>
        public string EventToXML(string topic, string[] keys, string[] values)
        {
            StringBuilder eventxml = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.Indent = false;

            using (XmlWriter writer = XmlWriter.Create(eventxml, settings))
            {
                writer.WriteStartElement("event");

                writer.WriteStartElement("topic");
                writer.WriteString(topic ?? "");
                writer.WriteFullEndElement();

                if (keys != null)
                {
                    for (int i = 0; i < keys.Length; i++)
                    {
                        string value = null;
                        if (values != null && i < values.Length)
                            value = values[i];

                        writer.WriteStartElement("eventpart");

                        writer.WriteStartElement("key");
                        writer.WriteString(keys[i] ?? "");
                        writer.WriteFullEndElement();

                        writer.WriteStartElement("value");
                        if (value != null && value != "")
                        {
                            if (IsXmlFragment(value))
                                writer.WriteRaw(value);
                            else
                                writer.WriteString(value);
                        }
                        writer.WriteFullEndElement();

                        writer.WriteEndElement();
                    }
                }

                writer.WriteEndElement();
            }
            return eventxml.ToString();
        }

        /// <summary>
        /// Check if a value can stand as the content of an element
        /// </summary>
        internal static bool IsXmlFragment(string value)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.LoadXml("<value>" + value + "</value>");
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
