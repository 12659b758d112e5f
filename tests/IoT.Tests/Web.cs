/*
 * Gives tests a client's view of a running device. Send makes one HTTP request and returns the
 * status together with the body, even for error codes. Get and Soap are built on Send, and Out
 * reads a named value from a SOAP reply. Soap turns alternating argument names and values into an
 * envelope and posts it to a control URL formed from the device's base URL and a service id; it
 * raises SoapFault on any status other than OK. ServiceIds holds the id and type pairs that Soap
 * takes.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;

namespace IoT.Tests
{
    /// <summary>
    /// A client's side of a running device: plain HTTP requests and UPnP SOAP actions.
    /// </summary>
    public static class Web
    {
        public static int FreePort()
        {
            // Port 0 lets the OS pick an unused loopback port. The listener is stopped at once, so
            // the port is only free at that moment and is not held for the caller.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Sends a request; answers the status code and the body, also for error codes.</summary>
        public static HttpStatusCode Send(string method, string url, string body, out string answer, string soapAction = null, string authorization = null)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            // The timeout is in milliseconds, so a device that hangs fails the test after 20
            // seconds.
            request.Timeout = 20000;
            if (soapAction != null) request.Headers.Add("SOAPACTION", soapAction);
            if (authorization != null) request.Headers.Add("Authorization", authorization);
            // An empty string still counts as a body: a POST with "" writes zero bytes and carries
            // this content type, while null sends no body at all.
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                request.ContentType = "text/xml; charset=\"utf-8\"";
                using (Stream s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            }
            HttpWebResponse response;
            // Only errors that carry a response are caught here, so 4xx and 5xx bodies reach the
            // caller; timeouts and refused connections still throw.
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException ex) when (ex.Response != null) { response = (HttpWebResponse)ex.Response; }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                answer = reader.ReadToEnd();
                return response.StatusCode;
            }
        }

        public static string Get(UPnPDeviceUrl device, string path)
        {
            string answer;
            HttpStatusCode code = Send("GET", device.Url + path, null, out answer);
            Assert200(code, answer);
            return answer;
        }

        /// <summary>
        /// Calls a UPnP action by a SOAP POST to the service's control URL; answers the response
        /// document, or throws with the fault text.
        /// </summary>
        public static XmlDocument Soap(UPnPDeviceUrl device, string serviceId, string serviceType, string action, params string[] namesAndValues)
        {
            StringBuilder args = new StringBuilder();
            // Arguments are read as name then value. A trailing unpaired name is dropped because
            // the loop needs i+1 in range. For example, ("key", "floor") becomes <key>floor</key>.
            // Values are XML-escaped but names are not.
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
                args.Append("<" + namesAndValues[i] + ">" + SecurityElementEscape(namesAndValues[i + 1]) + "</" + namesAndValues[i] + ">");
            string body = "<?xml version=\"1.0\" encoding=\"utf-8\"?><s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\" s:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"><s:Body>"
                + "<u:" + action + " xmlns:u=\"" + serviceType + "\">" + args + "</u:" + action + "></s:Body></s:Envelope>";
            string answer;
            // The control URL is the base URL plus "_" + service id + "_control". The SOAPACTION
            // header holds the quoted "type#action".
            HttpStatusCode code = Send("POST", device.Url + "_" + serviceId + "_control", body, out answer, "\"" + serviceType + "#" + action + "\"");
            XmlDocument doc = new XmlDocument();
            // The reply is parsed before the status is checked, so an error body that is not XML
            // throws XmlException instead of SoapFault.
            doc.LoadXml(answer);
            if (code != HttpStatusCode.OK) throw new SoapFault(answer);
            return doc;
        }

        /// <summary>The text of the response's out argument of that name.</summary>
        public static string Out(XmlDocument response, string name)
        {
            // Matches by local name at any depth, so namespace prefixes do not matter. The first
            // match in document order wins, and an absent argument gives null.
            XmlNode node = response.SelectSingleNode("//*[local-name()='" + name + "']");
            return node == null ? null : node.InnerText;
        }

        static string SecurityElementEscape(string value)
        {
            return System.Security.SecurityElement.Escape(value);
        }

        static void Assert200(HttpStatusCode code, string answer)
        {
            if (code != HttpStatusCode.OK) throw new InvalidOperationException(code + ": " + answer);
        }
    }

    /// <summary>Service ids and types of the devices' UPnP services.</summary>
    public static class ServiceIds
    {
        /// <summary>
        /// The id values form the control URL path; the type values become the action's namespace
        /// and the SOAPACTION prefix.
        /// </summary>
        public const string IoTServiceId = "urn:upnp-org:serviceId:1";
        public const string IoTServiceType = "urn:schemas-upnp-org:IoTservice::1";
        public const string MemoryServiceId = "urn:schemas-upnp-org:memoryservice:1";
        public const string MemoryServiceType = "urn:schemas-upnp-org:memoryservice::1";
        public const string LocationServiceId = "urn:schemas-upnp-org:locationservice:1";
        public const string LocationServiceType = "urn:schemas-upnp-org:locationservice::1";
        public const string EnergyServiceId = "urn:schemas-upnp-org:energyservice:1";
        public const string EnergyServiceType = "urn:schemas-upnp-org:energyservice::1";
        public const string RuleServiceId = "urn:upnp-org:serviceId:ruleservice:1";
        public const string RuleServiceType = "urn:schemas-upnp-org:service:ruleservice::1";
        public const string SwitchServiceId = "urn:upnp-org:serviceId:switchservice:1";
        public const string SwitchServiceType = "urn:schemas-upnp-org:service:switchservice::1";
    }

    public class SoapFault : Exception
    {
        /// <summary>
        /// The message is the raw fault body the device sent.
        /// </summary>
        public SoapFault(string answer) : base(answer) { }
    }

    /// <summary>The base URL a started device serves at.</summary>
    public class UPnPDeviceUrl
    {
        public readonly string Url;
        /// <summary>
        /// Callers append relative paths such as "services/..." or "?wsdl" directly to this string.
        /// </summary>
        public UPnPDeviceUrl(OpenSource.UPnP.UPnPDevice device) { Url = device.BaseURL.ToString(); }
    }
}
