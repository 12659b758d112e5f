/*
 * Keeps an orchestration scheme as XML and turns a service request into an XML result.
 * OrchestrateService resolves the service name and id through the ontology manager into a spec
 * document. If that spec holds a service with an event topic in its grounding, the incoming event
 * XML is mapped onto the spec's output parameter names. Otherwise the spec's first service is
 * called over HTTP and its JSON reply is converted to XML. SetIoTResource has to be called before
 * a load can fail, because load errors are reported through that resource.
 */
using System;
using System.Xml;
using GenericSoapCaller;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.IO;

namespace IoT
{
    public class OrchestrationManager
    {
        /// <summary>
        /// Created on the first load and reused afterwards, so each later load replaces the content
        /// of the same document.
        /// </summary>
        public XmlDocument m_orchestrationscheme = null;
        public IoTResource m_IoTResource = null;

        /// <summary>
        /// Must be set before LoadOrchestrationScheme meets bad XML, since its catch block reports
        /// through this reference.
        /// </summary>
        public void SetIoTResource(IoTResource theResource)
        {
            m_IoTResource = theResource;
        }

        public bool LoadOrchestrationScheme(string thescheme)
        {
            if (m_orchestrationscheme == null)
                m_orchestrationscheme = new XmlDocument();
            try
            {
                m_orchestrationscheme.LoadXml(thescheme);
            }
            catch (Exception e)
            {
                m_IoTResource.ReportError("Exception loading orchestration scheme: " + e.Message);
                return false;
            }
            return true;
        }

        public string GetOrchestrationScheme()
        {
            // Before any load, callers get a placeholder element instead of an empty string.
            if (m_orchestrationscheme != null)
                return m_orchestrationscheme.InnerXml;
            else return "<noorchestrationexists/>";
        }

        public void ListenToEvent(string theevent)
        {
        }

        /// <summary>
        /// The event path wins whenever the spec has an event-topic grounding. The result is null
        /// when the HTTP call of the service path fails.
        /// </summary>
        public XmlDocument OrchestrateService(string service, string id, string IoTEvent)
        {
            XmlDocument resultDoc = null;

            XmlDocument theOntSpecs = ResolveToLocalService(service, id);
            if (theOntSpecs != null)
            {
                // Picks the first service element anywhere in the spec that has a
                // service-grounding child with an event-topic child.
                XmlNode evnode = theOntSpecs.SelectSingleNode("//service[service-grounding/event-topic]");
                if (evnode != null) //event found;
                {
                    resultDoc = CallLocalEvent(evnode, id,IoTEvent);
                }
                else resultDoc = CallLocalService(theOntSpecs, id);


            
            }


            return resultDoc;


        }

        #region OntologyResolution
        /// <summary>
        /// A new OntologyManager is created and loaded on every call. The service name gets the
        /// "ebbits:" prefix, so "temperature" is matched as "ebbits:temperature". The match result
        /// must be XML, or LoadXml throws out of OrchestrateService.
        /// </summary>
        private XmlDocument ResolveToLocalService(string service, string id)
        {
            IoTResourceApplication.OntologyManager.OntologyManager OntMan = new IoTResourceApplication.OntologyManager.OntologyManager();
            OntMan.load();
            //now matches an ontspec
            string OntSpec = OntMan.match("ebbits:" + service, id);
            XmlDocument OntSpecDoc = new XmlDocument();
            OntSpecDoc.LoadXml(OntSpec);
            return OntSpecDoc;
        }

        #endregion

        #region CallingCode

        /// <summary>
        /// Builds an eventresult element with one child per ebbits-name under the service's output
        /// parameters. Each value comes from the first eventpart whose key equals that name. For
        /// example, name lamp1status with an event part of key lamp1status and value "Updated on:
        /// 644" yields &lt;eventresult&gt;&lt;lamp1status&gt;Updated on:
        /// 644&lt;/lamp1status&gt;&lt;/eventresult&gt;. Names with no matching key are left out,
        /// and a name that is not a valid XML element name makes CreateElement throw.
        /// </summary>
        public XmlDocument CallLocalEvent(XmlNode serviceNode, string id, string IoTEvent)
        {
            XmlDocument thesourcedoc = new XmlDocument();
            thesourcedoc.LoadXml(IoTEvent);
            XmlDocument resultdoc = new XmlDocument();
            XmlElement resultroot = resultdoc.CreateElement("eventresult");
            resultdoc.AppendChild(resultroot);
            //now must map
            XmlNodeList automapnodes =serviceNode.SelectNodes(".//output-parameter/ebbits-name");
            
            foreach(XmlNode aMapNode in automapnodes){
                string lookFor = aMapNode.InnerText;
                XmlNode ValueNode = null;
                // The break inside the key loop only ends that loop; the check after it stops the
                // part loop as well, so the first matching part wins.
                foreach (XmlNode partNode in thesourcedoc.SelectNodes("//eventpart"))
                {
                    foreach (XmlNode keyNode in partNode.SelectNodes("key"))
                    {
                        if (keyNode.InnerText == lookFor)
                        {
                            // If the matching part has no value child, ValueNode stays null and
                            // the search moves on to the next part.
                            ValueNode = partNode.SelectSingleNode("value");
                            break;
                        }
                    }
                    if (ValueNode != null) break;
                }
                if(ValueNode!=null) {
                    string val = ValueNode.InnerText;
                    XmlElement mappedNode = resultdoc.CreateElement(lookFor);
                    mappedNode.InnerText = val;
                    resultroot.AppendChild(mappedNode);
                    
                }

            }
            return resultdoc;

        }

        private XmlDocument CallLocalService(XmlDocument OntSpec, string id)
        {

            XmlDocument ReturnDoc = null;

            XmlNodeList servicenodes = OntSpec.SelectNodes("//services/*");

            // If the spec has no services children this is null, and the next SelectSingleNode
            // throws.
            XmlNode theres = servicenodes[0];

            string theMethod = "GET";

            XmlNode methodNode = theres.SelectSingleNode(".//grounding-method");
            if (methodNode != null)
                theMethod = methodNode.InnerText;

            //get the service

            string thewebservice = "http";


            string thehttpcall = "";
            XmlNode httpcallnode = theres.SelectSingleNode(".//endpoint-call");
            if (httpcallnode != null)
                thehttpcall = httpcallnode.InnerText;

            string contenttype = "";
            XmlNode thecontentnode = theres.SelectSingleNode(".//grounding-output-format");
            if (thecontentnode != null)
                contenttype = thecontentnode.InnerText;

            //calls fororchestration are interaction independent
            thehttpcall = thehttpcall.Replace("${id}", id);

            Console.WriteLine("Getting Basic Thing Data on url=" + thehttpcall);

            HttpHandler http = new HttpHandler();   
            http.Init();
            // When Execute returns false, ReturnDoc stays null and that is what the caller
            // receives.
            if (http.Execute(theMethod, thehttpcall))
            {

                //parse out
                using (http.httpResponse)
                using (StreamReader sr = new StreamReader(http.httpResponse.GetResponseStream()))
                {
                    JsonTextReader jsontextreader = new JsonTextReader(sr);
                    // JObject.Load needs a JSON object at the top level; a reply that is an array
                    // or a bare value throws here.
                    JObject jsoninput = JObject.Load(jsontextreader);
                    string plaintext = jsoninput.ToString();
                    Console.WriteLine(plaintext);
                    // The JSON is wrapped in a root element named Call, so {"temp":21} becomes
                    // <Call><temp>21</temp></Call>.
                    ReturnDoc = JsonConvert.DeserializeXmlNode(jsoninput.ToString(), "Call");
                }
            }
            return ReturnDoc;

        }
        #endregion
    }
}
