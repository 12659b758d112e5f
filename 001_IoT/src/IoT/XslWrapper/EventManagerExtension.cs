/*
 * Lets an XSL transform publish an event. The navigator's inner XML is parsed, and the topic plus
 * the key/value pair of each eventpart are handed to the IoT resource's PublishEvent. Any failure
 * is reported through the resource and is not thrown back into the transform.
 */
using System;
using System.Linq;
using System.Xml.XPath;
using System.Xml;


namespace IoT.XslWrapper
{
    public class EventManagerExtension
    {
        private IoTResource m_iotresource;
        private string tag = "EventManagerExtension";

        public EventManagerExtension(IoTResource iotresource)
        { 
            m_iotresource = iotresource;
        }


        /*
        <eventpart>
        <key>lamp1status</key>
        <value>Updated on: 644</value>
      </eventpart>
     */
        public virtual void PublishEvent(XPathNavigator theEventNavigator)
        {
 
            
            try
            {
                XmlDocument theDoc = new XmlDocument();
                // Only the content inside the navigator's node is taken, so that content must form
                // a single root element. Otherwise LoadXml throws and the error is reported by the
                // catch.
                string eventxml = theEventNavigator.InnerXml;
                theDoc.LoadXml(eventxml);

                XmlNodeList eventparts = theDoc.SelectNodes("//*[name()='eventpart']");
                XmlNode topicNode = theDoc.SelectSingleNode("//*[name()='topic']");
                
                // Without a topic element nothing is published and nothing is reported.
                if (topicNode != null)
                {
                    string topic = topicNode.InnerText;

                    int numberofparts = -1;
                    
                    if (eventparts != null) numberofparts = eventparts.Count;
                    
                    string[] keys = null;
                    string[] values = null;

                    // With zero eventparts, keys and values remain null and are passed to
                    // PublishEvent as null.
                    if (numberofparts > 0)
                    { 
                        keys = new string[numberofparts];
                        values = new string[numberofparts];
                    
                    }


                    for (int i = 0; i < numberofparts; i++)
                    {
                        XmlNode key = eventparts[i].SelectSingleNode(".//*[name()='key']");
                        XmlNode value = eventparts[i].SelectSingleNode(".//*[name()='value']");

                        if (key != null) keys[i] = key.InnerText;
                        // The value keeps any markup through InnerXml, while the key is plain
                        // text. A part missing either element leaves null at that index.
                        if (value != null) values[i] = value.InnerXml;
                    }

                    m_iotresource.PublishEvent(topic, keys, values);
                  
                }
            }
            catch (Exception ex)
            {
                m_iotresource.ReportError("Error publishing event from XSL:" + ex.Message);
            }


        }
    }
}
