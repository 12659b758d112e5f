// Stand-in for the outside UPnP device library (namespace OpenSource.UPnP), written from its
// callers in this repository. This file holds UPnPDevice: device data, custom description
// fields, the device description, HTTP dispatch (GET description/SCPD, POST SOAP control) and
// starting/stopping the HTTP server. No SSDP, no GENA eventing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;

namespace OpenSource.UPnP
{
    public class UPnPDevice
    {
        private const string DeviceNs = "urn:schemas-upnp-org:device-1-0";
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string SoapEncoding = "http://schemas.xmlsoap.org/soap/encoding/";
        internal const string ControlNs = "urn:schemas-upnp-org:control-1-0";

        private readonly object fieldLock = new object();
        private readonly List<KeyValuePair<string, string>> customKeys = new List<KeyValuePair<string, string>>();
        private readonly Dictionary<string, string> customValues = new Dictionary<string, string>();
        private readonly List<UPnPService> services = new List<UPnPService>();
        private readonly List<UPnPDevice> embeddedDevices = new List<UPnPDevice>();

        private readonly object serverLock = new object();
        private DeviceHttpServer server;
        private int lastPort;
        private Uri baseUrl;
        private IPEndPoint[] localEndPoints = new IPEndPoint[0];

        /// <summary>Per-thread record of the action being run, keyed by Thread.CurrentThread.GetHashCode().</summary>
        protected Hashtable InvokerInfo = Hashtable.Synchronized(new Hashtable());

        public UPnPDevice()
            : this(1800, 1.0, "/")
        {
        }

        /// <param name="DeviceExpiration">advertisement lifetime in seconds (ExpirationTimeout)</param>
        /// <param name="version">device version</param>
        /// <param name="InitialRootPath">kept for callers; nothing is served from disk</param>
        public UPnPDevice(int DeviceExpiration, double version, string InitialRootPath)
        {
            ExpirationTimeout = DeviceExpiration;
            FriendlyName = "";
            Manufacturer = "";
            ManufacturerURL = "";
            ModelName = "";
            ModelDescription = "";
            ModelNumber = "";
            SerialNumber = "";
            UniqueDeviceName = Guid.NewGuid().ToString();
            DeviceURN = "urn:schemas-upnp-org:device:Basic:1";
            PresentationURL = "";
        }

        // ---- data ----

        public string FriendlyName { get; set; }
        public string Manufacturer { get; set; }
        public string ManufacturerURL { get; set; }
        public string ModelName { get; set; }
        public string ModelDescription { get; set; }
        public string ModelNumber { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>The UDN without "uuid:"; a new GUID unless set.</summary>
        public string UniqueDeviceName { get; set; }
        /// <summary>The deviceType.</summary>
        public string DeviceURN { get; set; }
        public string PresentationURL { get; set; }
        /// <summary>presentationURL goes into the description only when this is true.</summary>
        public bool HasPresentation { get; set; }
        /// <summary>Seconds (max-age of search answers).</summary>
        public int ExpirationTimeout { get; set; }

        /// <summary>"http://127.0.0.1:PORT/" while the device is served (after StartDevice), else null.</summary>
        public Uri BaseURL
        {
            get { lock (serverLock) return baseUrl; }
        }

        /// <summary>The endpoint(s) the device is served on; empty when not started. Never null.</summary>
        public IPEndPoint[] LocalIPEndPoints
        {
            get { lock (serverLock) return (IPEndPoint[])localEndPoints.Clone(); }
        }

        public UPnPService[] Services
        {
            get { lock (fieldLock) return services.ToArray(); }
        }

        /// <summary>Embedded devices (none in this stand-in); never null.</summary>
        public UPnPDevice[] EmbeddedDevices
        {
            get { lock (fieldLock) return embeddedDevices.ToArray(); }
        }

        /// <summary>Null for a root device.</summary>
        public UPnPDevice ParentDevice { get; private set; }

        // ---- services ----

        public void AddService(IUPnPService service)
        {
            if (service == null)
                throw new ArgumentNullException("service");
            AddService(service.GetUPnPService());
        }

        public void AddService(UPnPService service)
        {
            if (service == null)
                throw new ArgumentNullException("service");
            lock (fieldLock)
            {
                if (!services.Contains(service))
                    services.Add(service);
            }
        }

        /// <summary>The service with exactly this serviceId, or null.</summary>
        public UPnPService GetService(string serviceID)
        {
            foreach (UPnPService s in Services)
                if (s.ServiceID == serviceID)
                    return s;
            return null;
        }

        // ---- custom description fields ----

        private static string FieldKey(string name, string ns)
        {
            return (ns ?? "") + "\n" + (name ?? "");
        }

        /// <summary>
        /// Sets a field written as a direct child of device, in XML namespace Namespace (""
        /// = the device namespace itself); keyed by (Namespace, FieldName), re-adding overwrites.
        /// </summary>
        public virtual void AddCustomFieldInDescription(string FieldName, string FieldValue, string Namespace)
        {
            if (string.IsNullOrEmpty(FieldName))
                return;
            string ns = Namespace ?? "";
            string key = FieldKey(FieldName, ns);
            lock (fieldLock)
            {
                if (!customValues.ContainsKey(key))
                    customKeys.Add(new KeyValuePair<string, string>(ns, FieldName));
                customValues[key] = FieldValue ?? "";
            }
        }

        /// <summary>The field's value, or "" if it was never set.</summary>
        public virtual string GetCustomFieldFromDescription(string FieldName, string Namespace)
        {
            string value;
            lock (fieldLock)
            {
                if (customValues.TryGetValue(FieldKey(FieldName, Namespace), out value))
                    return value;
            }
            return "";
        }

        // ---- description ----

        /// <summary>The device description, UTF-8 without byte-order mark. The endpoint is not used.</summary>
        public byte[] GetRootDeviceXML(IPEndPoint local)
        {
            return DescriptionDocument("root", DeviceNs, WriteDevice);
        }

        /// <summary>
        /// A UPnP description document, UTF-8 without byte-order mark, indented: the root element
        /// in namespace ns with specVersion 1.0, then what writeContent writes.
        /// </summary>
        internal static byte[] DescriptionDocument(string root, string ns, Action<XmlWriter> writeContent)
        {
            MemoryStream ms = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(false);
            settings.Indent = true;
            using (XmlWriter w = XmlWriter.Create(ms, settings))
            {
                w.WriteStartDocument();
                w.WriteStartElement(root, ns);
                w.WriteStartElement("specVersion", ns);
                w.WriteElementString("major", ns, "1");
                w.WriteElementString("minor", ns, "0");
                w.WriteEndElement();
                writeContent(w);
                w.WriteEndDocument();
            }
            return ms.ToArray();
        }

        private void WriteDevice(XmlWriter w)
        {
            w.WriteStartElement("device", DeviceNs);
            w.WriteElementString("deviceType", DeviceNs, DeviceURN ?? "");
            w.WriteElementString("friendlyName", DeviceNs, FriendlyName ?? "");
            w.WriteElementString("manufacturer", DeviceNs, Manufacturer ?? "");
            w.WriteElementString("manufacturerURL", DeviceNs, ManufacturerURL ?? "");
            w.WriteElementString("modelDescription", DeviceNs, ModelDescription ?? "");
            w.WriteElementString("modelName", DeviceNs, ModelName ?? "");
            w.WriteElementString("modelNumber", DeviceNs, ModelNumber ?? "");
            w.WriteElementString("serialNumber", DeviceNs, SerialNumber ?? "");
            w.WriteElementString("UDN", DeviceNs, "uuid:" + UniqueDeviceName);
            if (HasPresentation && !string.IsNullOrEmpty(PresentationURL))
                w.WriteElementString("presentationURL", DeviceNs, PresentationURL);

            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            lock (fieldLock)
            {
                foreach (KeyValuePair<string, string> k in customKeys)
                    fields.Add(new KeyValuePair<string, string>(k.Key + "\n" + k.Value, customValues[FieldKey(k.Value, k.Key)]));
            }
            foreach (KeyValuePair<string, string> f in fields)
            {
                int cut = f.Key.IndexOf('\n');
                string ns = f.Key.Substring(0, cut);
                if (ns == "")
                    ns = DeviceNs; // no namespace given: a plain device field beside the standard ones
                string name = XmlConvert.EncodeLocalName(f.Key.Substring(cut + 1));
                w.WriteElementString(name, ns, StripInvalidXmlChars(f.Value));
            }

            UPnPService[] svcs = Services;
            if (svcs.Length > 0)
            {
                w.WriteStartElement("serviceList", DeviceNs);
                foreach (UPnPService s in svcs)
                {
                    w.WriteStartElement("service", DeviceNs);
                    w.WriteElementString("serviceType", DeviceNs, s.ServiceURN);
                    w.WriteElementString("serviceId", DeviceNs, s.ServiceID);
                    w.WriteElementString("SCPDURL", DeviceNs, s.SCPDURL);
                    w.WriteElementString("controlURL", DeviceNs, s.ControlURL);
                    w.WriteElementString("eventSubURL", DeviceNs, s.EventURL);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }

            UPnPDevice[] embedded = EmbeddedDevices;
            if (embedded.Length > 0)
            {
                w.WriteStartElement("deviceList", DeviceNs);
                foreach (UPnPDevice d in embedded)
                    d.WriteDevice(w);
                w.WriteEndElement();
            }
            w.WriteEndElement();
        }

        private static string StripInvalidXmlChars(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text ?? "";
            StringBuilder sb = null;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                bool ok;
                if (char.IsHighSurrogate(c) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
                {
                    if (sb != null) sb.Append(c).Append(text[i + 1]);
                    i++;
                    continue;
                }
                ok = XmlConvert.IsXmlChar(c);
                if (!ok && sb == null)
                    sb = new StringBuilder(text, 0, i, text.Length);
                if (sb != null && ok)
                    sb.Append(c);
            }
            return sb == null ? text : sb.ToString();
        }

        // ---- start / stop ----

        /// <summary>
        /// Serves the device over HTTP on 127.0.0.1 and writes its base URL to the console. Port:
        /// the one used before (on a restart), else any free port. On a device already served it
        /// only writes the URL again.
        /// </summary>
        public virtual void StartDevice()
        {
            Uri url;
            lock (serverLock)
            {
                if (server == null)
                {
                    DeviceHttpServer s = new DeviceHttpServer(this);
                    s.Start(lastPort);
                    server = s;
                    lastPort = s.EndPoint.Port;
                    localEndPoints = new IPEndPoint[] { s.EndPoint };
                    baseUrl = new Uri("http://127.0.0.1:" + s.EndPoint.Port.ToString(CultureInfo.InvariantCulture) + "/");
                }
                url = baseUrl;
            }
            Console.WriteLine("UPnP device \"" + FriendlyName + "\" at " + url);
        }

        /// <summary>Stops serving. Safe to call any number of times; never throws.</summary>
        public void StopDevice()
        {
            try
            {
                DeviceHttpServer s;
                lock (serverLock)
                {
                    s = server;
                    server = null;
                    baseUrl = null;
                    localEndPoints = new IPEndPoint[0];
                }
                if (s != null)
                    s.Stop();
            }
            catch (Exception)
            {
            }
        }

        // ---- HTTP dispatch ----

        /// <summary>
        /// Called by the server for each request: GET goes to Get, POST to Post (SOAPACTION
        /// header verbatim, "" if absent); the reply is sent with WebSession.Send. A null reply is
        /// sent as 404. Exceptions are left to the server, which turns them into an error reply.
        /// </summary>
        public virtual void HandleWebRequest(HTTPMessage msg, HTTPSession WebSession)
        {
            try
            {
                HTTPMessage response;
                string method = (msg.Directive ?? "").ToUpperInvariant();
                if (method == "GET")
                {
                    response = Get(msg.DirectiveObj, WebSession.Local);
                }
                else if (method == "POST")
                {
                    string soapAction = WebSession.HTTPHeaders.HeadersHashTable["SOAPACTION"] as string ?? "";
                    response = Post(msg.DirectiveObj, msg.StringBuffer, soapAction, WebSession);
                }
                else
                {
                    response = new HTTPMessage();
                    response.StatusCode = 405;
                    response.AddTag("Allow", "GET, POST");
                    response.StringBuffer = "Method Not Allowed";
                }
                if (response == null)
                    response = NotFound();
                WebSession.Send(response);
            }
            finally
            {
                InvokerInfo.Remove(Thread.CurrentThread.GetHashCode());
            }
        }

        /// <summary>
        /// "/" (or "") answers the device description; a service's SCPDURL (with or without the
        /// leading "/", query ignored) its SCPD. Anything else: null.
        /// </summary>
        public virtual HTTPMessage Get(string GetWhat, IPEndPoint local)
        {
            string path = RelativePath(GetWhat, true);
            if (path == "")
                return XmlReply(GetRootDeviceXML(local));
            foreach (UPnPService s in Services)
                if (s.SCPDURL == path)
                    return XmlReply(s.GetSCPDXml());
            return null;
        }

        /// <summary>Passes a control request to Invoke, with Control = path without its leading "/" (query kept).</summary>
        public virtual HTTPMessage Post(string MethodData, string XML, string SOAPACTION, HTTPSession WebSession)
        {
            return Invoke(RelativePath(MethodData, false), XML ?? "", SOAPACTION ?? "", WebSession);
        }

        /// <summary>
        /// Answers a SOAP control request. IoTResource, the only device class here, overrides it
        /// with its own dispatch, so this base answers 404.
        /// </summary>
        public virtual HTTPMessage Invoke(string Control, string XML, string SOAPACTION, HTTPSession WebSession)
        {
            return NotFound();
        }

        /// <summary>
        /// Builds the SOAP response: u:MethodTagResponse in namespace urn, the return value first
        /// (RetVal is the UPnPArgument InvokeLocal returned, or null), then the arguments whose
        /// Direction is "out". For QueryStateVariable RetVal is the raw value, sent as "return".
        /// </summary>
        protected HTTPMessage ParseInvokeResponse(string MethodTag, string SOAPACTION, string urn, object RetVal, UPnPArgument[] OutArgs)
        {
            byte[] body = SoapEnvelope(w =>
            {
                if (MethodTag == "QueryStateVariable")
                {
                    w.WriteStartElement("u", "QueryStateVariableResponse", ControlNs);
                    w.WriteElementString("return", StripInvalidXmlChars(UPnPService.SerializeObjectInstance(RetVal)));
                }
                else
                {
                    w.WriteStartElement("u", MethodTag + "Response", urn ?? "");
                    UPnPArgument ret = RetVal as UPnPArgument;
                    if (ret != null)
                        w.WriteElementString(ret.Name, StripInvalidXmlChars(UPnPService.SerializeObjectInstance(ret.DataValue)));
                    else if (RetVal != null)
                    {
                        // a bare value, as InvokeSync gives back, goes under the return argument's name
                        object info = InvokerInfo[Thread.CurrentThread.GetHashCode()];
                        string name = info != null && ((InvokerInfoStruct)info).RetArg != null ? ((InvokerInfoStruct)info).RetArg.Name : "ReturnValue";
                        w.WriteElementString(name, StripInvalidXmlChars(UPnPService.SerializeObjectInstance(RetVal)));
                    }
                    if (OutArgs != null)
                    {
                        foreach (UPnPArgument a in OutArgs)
                            if (a != null && a.Direction == "out" && !a.IsReturnValue)
                                w.WriteElementString(a.Name, StripInvalidXmlChars(UPnPService.SerializeObjectInstance(a.DataValue)));
                    }
                }
            });
            HTTPMessage resp = new HTTPMessage();
            resp.StatusCode = 200;
            resp.StatusData = "OK";
            resp.AddTag("Content-Type", "text/xml; charset=\"utf-8\"");
            resp.AddTag("EXT", "");
            resp.BodyBuffer = body;
            return resp;
        }

        /// <summary>
        /// A SOAP envelope, UTF-8 without byte-order mark, with the body content that writeBody
        /// writes; elements it leaves open are closed.
        /// </summary>
        internal static byte[] SoapEnvelope(Action<XmlWriter> writeBody)
        {
            MemoryStream ms = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(false);
            using (XmlWriter w = XmlWriter.Create(ms, settings))
            {
                w.WriteStartDocument();
                w.WriteStartElement("s", "Envelope", SoapNs);
                w.WriteAttributeString("s", "encodingStyle", SoapNs, SoapEncoding);
                w.WriteStartElement("s", "Body", SoapNs);
                writeBody(w);
                w.WriteEndDocument();
            }
            return ms.ToArray();
        }

        private static string RelativePath(string path, bool dropQuery)
        {
            string p = path ?? "";
            if (p.StartsWith("/"))
                p = p.Substring(1);
            if (dropQuery)
            {
                int q = p.IndexOf('?');
                if (q >= 0)
                    p = p.Substring(0, q);
            }
            return p;
        }

        private static HTTPMessage XmlReply(byte[] body)
        {
            HTTPMessage m = new HTTPMessage();
            m.StatusCode = 200;
            m.StatusData = "OK";
            m.AddTag("Content-Type", "text/xml; charset=\"utf-8\"");
            m.BodyBuffer = body;
            return m;
        }

        private static HTTPMessage NotFound()
        {
            HTTPMessage m = new HTTPMessage();
            m.StatusCode = 404;
            m.StatusData = "Not Found";
            m.StringBuffer = "Not Found";
            return m;
        }

        /// <summary>
        /// The reply for an exception that escaped request handling: a SOAP fault (UPnPError with
        /// the UPnPCustomException's code and text; 501 "Action Failed" for other exceptions) for
        /// a POST carrying SOAPACTION or a SOAP envelope, otherwise a plain 500.
        /// </summary>
        internal static HTTPMessage BuildErrorReply(Exception e, HTTPMessage request)
        {
            while (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            UPnPCustomException upnp = e as UPnPCustomException;
            if (upnp == null)
                Console.Error.WriteLine("UPnP: request " + (request != null ? request.Directive + " " + request.DirectiveObj : "") + " failed: " + e);

            bool soap = request != null && request.Directive == "POST"
                && (request.HasTag("SOAPACTION") || request.StringBuffer.Contains(SoapNs));
            HTTPMessage m = new HTTPMessage();
            m.StatusCode = 500;
            m.StatusData = "Internal Server Error";
            if (!soap)
            {
                m.StringBuffer = upnp != null
                    ? "UPnP error " + upnp.ErrorCode.ToString(CultureInfo.InvariantCulture) + ": " + upnp.ErrorDescription
                    : "Internal Server Error: " + e.Message;
                m.AddTag("Content-Type", "text/plain; charset=\"utf-8\"");
                return m;
            }

            int code = upnp != null ? upnp.ErrorCode : 501;
            string text = upnp != null ? upnp.ErrorDescription : "Action Failed: " + e.Message;
            m.BodyBuffer = SoapEnvelope(w =>
            {
                w.WriteStartElement("s", "Fault", SoapNs);
                w.WriteElementString("faultcode", "s:Client");
                w.WriteElementString("faultstring", "UPnPError");
                w.WriteStartElement("detail");
                w.WriteStartElement("UPnPError", ControlNs);
                w.WriteElementString("errorCode", ControlNs, code.ToString(CultureInfo.InvariantCulture));
                w.WriteElementString("errorDescription", ControlNs, StripInvalidXmlChars(text ?? ""));
            });
            m.AddTag("Content-Type", "text/xml; charset=\"utf-8\"");
            m.AddTag("EXT", "");
            return m;
        }

        // ---- discovery / events (no SSDP, no GENA here) ----

        /// <summary>Answers an SSDP search. Does nothing here: there is no SSDP in this stand-in.</summary>
        public virtual void ContainsSearchTarget(string ST, string Location, ArrayList ResponseList)
        {
        }

        /// <summary>Receives an event (topic, event XML). Does nothing here.</summary>
        public virtual void ProcessEvent(string topic, string eventXml)
        {
        }

        // ---- dispose ----

        /// <summary>The virtual IoTResource overrides; nothing here calls it.</summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
