/*
 * Drives started virtual meters from the outside: over SOAP actions, REST paths, WCF channels, and
 * direct HandleWebRequest calls on a session built by reflection. Each test starts its meters
 * through StartMeter and stops them in a finally block through StopMeter, so a failed assertion
 * still releases ports and hosts. Meter ids are 1, 2 or 3, and the tests check answers that carry
 * those ids. Tests that set a password clear it again in a finally block by posting an empty one.
 * After that, public clients pass without credentials.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Xml;
using OpenSource.UPnP;
using Xunit;
using static IoT.Tests.ServiceIds;

namespace IoT.Tests
{
    /// <summary>
    /// Web access to a running device: UPnP IoT and location services, the device's WCF web
    /// services, REST, WSDL and basic authentication.
    /// </summary>
    public class WebAccessTests : TempFolder
    {

        /// <summary>A meter as the discovery manager makes it, with its own web service port.</summary>
        static VirtualMeterDevice.VirtualMeterDevice StartMeter(int id)
        {
            var meter = new VirtualMeterDevice.VirtualMeterDevice(id.ToString(), "meter" + id, "SyraLio", "urn:schemas-upnp-org:IoTdevice:meterdevice:1");
            meter.SetVirtualMeterId(id);
            // Each meter gets its own free port for its web services, so two meters started in one
            // test do not share an endpoint port.
            meter.SetWSPort(":" + Web.FreePort());
            meter.AddServices();
            meter.StartDevice();
            return meter;
        }

        /// <summary>
        /// Web services are created over UPnP, on a server thread, as a client does: under Mono
        /// closing the last host on a port spoils the current transaction of the thread that
        /// opened it, and SQLite then refuses to open on that thread.
        /// </summary>
        static void StopMeter(VirtualMeterDevice.VirtualMeterDevice meter)
        {
            // Each web service is stopped only if it was created, and the device is stopped last.
            if (meter.m_webservice != null) meter.IoTService_StopWS();
            if (meter.m_IoTwebservice != null) meter.IoTService_StopIoTWS();
            meter.Stop();
        }

        static IoTWCFServiceLibrary.IIoTMeterDeviceWSService MeterClient(string endpoint)
        {
            // A plain SOAP-over-HTTP channel. A call on it throws when nothing listens at the
            // endpoint, and the stop tests use this to detect a stopped service.
            var factory = new ChannelFactory<IoTWCFServiceLibrary.IIoTMeterDeviceWSService>(new BasicHttpBinding(), new EndpointAddress(endpoint));
            return factory.CreateChannel();
        }

        static IoTWCFServiceLibrary.IIoTDeviceWSService IoTClient(string endpoint)
        {
            var factory = new ChannelFactory<IoTWCFServiceLibrary.IIoTDeviceWSService>(new BasicHttpBinding(), new EndpointAddress(endpoint));
            return factory.CreateChannel();
        }

        [Fact]
        public void LocationSetOverSoapIsReadBack()
        {
            var meter = StartMeter(1);
            try
            {
                var url = new UPnPDeviceUrl(meter);
                // The position string is stored as given and must be read back exactly.
                Web.Soap(url, LocationServiceId, LocationServiceType, "SetCurrentPosition", "currentposition", "59.91,10.75");
                // Soap escapes the value, so the markup travels as text and comes back as the same
                // raw string.
                Web.Soap(url, LocationServiceId, LocationServiceType, "SetLocationModel", "locationmodel", "<room>kitchen</room>");
                // Properties are set as a key/value pair and are later read back by key through
                // GetLocationProperty.
                Web.Soap(url, LocationServiceId, LocationServiceType, "SetLocationProperty", "locationproperty", "floor", "value", "2");

                Assert.Equal("59.91,10.75", Web.Out(Web.Soap(url, LocationServiceId, LocationServiceType, "GetCurrentPosition"), "position"));
                Assert.Equal("<room>kitchen</room>", Web.Out(Web.Soap(url, LocationServiceId, LocationServiceType, "GetLocationModel"), "locationmodel"));
                Assert.Equal("2", Web.Out(Web.Soap(url, LocationServiceId, LocationServiceType, "GetLocationProperty", "key", "floor"), "locationproperty"));
            }
            finally { StopMeter(meter); }
        }

        [Fact]
        public void ActionOnARedirectedDeviceRunsOnItsRedirectEndpoint()
        {
            var meter1 = StartMeter(1);
            var meter3 = StartMeter(3);
            try
            {
                var url = new UPnPDeviceUrl(meter1);
                // A call to an endpoint that is down fails, and leaves the next redirect working.
                Web.Soap(url, IoTServiceId, IoTServiceType, "SetProperty", "property", "redirectendpoint", "value", "http://127.0.0.1:" + Web.FreePort() + "/");
                Web.Soap(url, SwitchServiceId, SwitchServiceType, "TurnOn");
                Assert.NotEqual("", meter1.IoTService_GetErrorMessage());
                // The working redirect is set directly on the device object rather than over SOAP.
                meter1.IoTService_SetProperty("redirectendpoint", meter3.BaseURL.ToString());

                Web.Soap(url, SwitchServiceId, SwitchServiceType, "TurnOn");

                // After the redirect, only meter3 is switched on. A status query sent to meter1
                // still answers "on", so reads follow the redirect as well.
                Assert.Equal("on", meter3.SwitchServices_GetSwitchStatus());
                Assert.NotEqual("on", meter1.SwitchServices_GetSwitchStatus());
                Assert.Equal("on", Web.Out(Web.Soap(url, SwitchServiceId, SwitchServiceType, "GetSwitchStatus"), "status"));
            }
            finally { StopMeter(meter1); StopMeter(meter3); }
        }

        [Fact]
        public void CreateWSOverUPnPThenTheMeterWebServiceSwitchesTheMeter()
        {
            var meter = StartMeter(1);
            try
            {
                var url = new UPnPDeviceUrl(meter);
                // CreateWS answers the new meter web-service endpoint. For meter id 1 its path
                // ends in /1/MeterDeviceWS.
                string endpoint = Web.Out(Web.Soap(url, IoTServiceId, IoTServiceType, "CreateWS"), "endpoint");
                Assert.EndsWith("/1/MeterDeviceWS", endpoint);

                // Switching through the WCF client changes the same state that the UPnP switch
                // service reports.
                var client = MeterClient(endpoint);
                client.TurnOn();
                Assert.Equal("on", client.GetSwitchStatus());
                Assert.Equal("on", Web.Out(Web.Soap(url, SwitchServiceId, SwitchServiceType, "GetSwitchStatus"), "status"));
            }
            finally { StopMeter(meter); }
        }

        [Fact]
        public void RestPostRunsAnActionAndRestGetReadsStateVariablesAndMatches()
        {
            var meter = StartMeter(1);
            try
            {
                var url = new UPnPDeviceUrl(meter);
                string answer;
                // REST actions are POSTed to services/<service>/actions/<action>; the empty body
                // still sends a zero-length request body.
                Assert.Equal(HttpStatusCode.OK, Web.Send("POST", url.Url + "services/switch/actions/TurnOn", "", out answer));

                XmlDocument value = new XmlDocument();
                value.LoadXml(Web.Get(url, "services/switch/statevariables/status"));
                // A state variable is answered as a stateVariable element whose value child holds
                // the current value.
                Assert.Equal("on", value.SelectSingleNode("/stateVariable/value").InnerText);

                // A matching XPath answers text that contains the name given in StartMeter
                // ("meter1"); no match answers exactly "<nomatch/>".
                Assert.Contains("meter1", Web.Get(url, "match?xpath=//IoTObservation:switchstatus[.='on']"));
                Assert.Equal("<nomatch/>", Web.Get(url, "match?xpath=//IoTObservation:switchstatus[.='off']"));
            }
            finally { StopMeter(meter); }
        }

        [Fact]
        public void WsdlNamesTheDeviceActions()
        {
            var meter = StartMeter(1);
            try
            {
                // The XSL file is looked up next to the test assembly. The WSDL is then served at
                // "?wsdl" on the base URL.
                meter.SetWSDLTransform(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IoT_scpd2wsdl.xsl"));
                XmlDocument wsdl = new XmlDocument();
                wsdl.LoadXml(Web.Get(new UPnPDeviceUrl(meter), "?wsdl"));
                var ns = new XmlNamespaceManager(wsdl.NameTable);
                ns.AddNamespace("wsdl", "http://schemas.xmlsoap.org/wsdl/");
                // The operations checked come from three services, switch, location and IoT, so
                // all of them appear in one WSDL.
                Assert.NotNull(wsdl.SelectSingleNode("/wsdl:definitions/wsdl:portType/wsdl:operation[@name='TurnOn']", ns));
                Assert.NotNull(wsdl.SelectSingleNode("/wsdl:definitions/wsdl:portType/wsdl:operation[@name='SetCurrentPosition']", ns));
                Assert.NotNull(wsdl.SelectSingleNode("/wsdl:definitions/wsdl:binding/wsdl:operation[@name='GetProperty']", ns));
            }
            finally { StopMeter(meter); }
        }

        /// <summary>
        /// Clients on local networks (127.0.0.1 included) pass without a password, so the refused
        /// request comes from a public address, handed to the device as its HTTP server would.
        /// </summary>
        [Fact]
        public void OncePasswordIsSetAPublicClientNeedsIt()
        {
            var meter = StartMeter(1);
            try
            {
                var url = new UPnPDeviceUrl(meter);
                // The device answers "Password set" when the POST is accepted.
                Assert.Equal("Password set", SetPassword(url, "secret"));
                try
                {
                    // Wrong and missing credentials both get 401, and only the set password gets
                    // 200.
                    Assert.StartsWith("HTTP/1.1 401", PublicRequest(meter, "/services", "wrong"));
                    Assert.StartsWith("HTTP/1.1 401", PublicRequest(meter, "/services", null));
                    Assert.StartsWith("HTTP/1.1 200", PublicRequest(meter, "/services", "secret"));
                }
                finally { SetPassword(url, ""); }
                // Posting an empty password removes the requirement, so a public client passes
                // again without credentials.
                Assert.StartsWith("HTTP/1.1 200", PublicRequest(meter, "/services", null));
            }
            finally { StopMeter(meter); }
        }

        /// <summary>Shared (carrier) and benchmark addresses are not local; private and loopback ones are.</summary>
        [Fact]
        public void OnlyPrivateAndLoopbackClientsPassWithoutThePassword()
        {
            var meter = StartMeter(1);
            try
            {
                var url = new UPnPDeviceUrl(meter);
                SetPassword(url, "secret");
                try
                {
                    Assert.StartsWith("HTTP/1.1 401", PublicRequest(meter, "/services", null, "100.64.0.7"));
                    Assert.StartsWith("HTTP/1.1 401", PublicRequest(meter, "/services", null, "198.18.0.7"));
                    // These cover the three private IPv4 ranges, IPv4 and IPv6 loopback, and an
                    // IPv6 unique-local address.
                    foreach (string local in new[] { "10.1.2.3", "172.16.0.7", "192.168.1.7", "127.0.0.1", "::1", "fd00::7" })
                        Assert.StartsWith("HTTP/1.1 200", PublicRequest(meter, "/services", null, local));
                }
                finally { SetPassword(url, ""); }
            }
            finally { StopMeter(meter); }
        }

        /// <summary>Only a POST sets the password; a GET, as a link or page can make a browser send, does not.</summary>
        [Fact]
        public void PasswordIsNotSetByAGet()
        {
            var meter = StartMeter(1);
            try
            {
                var url = new UPnPDeviceUrl(meter);
                string answer;
                // The GET's status is not checked. The test only requires that a public client
                // still passes without credentials afterwards.
                Web.Send("GET", url.Url + "setpassword?pwd=secret", null, out answer);
                try { Assert.StartsWith("HTTP/1.1 200", PublicRequest(meter, "/services", null)); }
                finally { SetPassword(url, ""); }
            }
            finally { StopMeter(meter); }
        }

        [Fact]
        public void EachDeviceStopsOnlyItsOwnWebServices()
        {
            var meter1 = StartMeter(1);
            var meter2 = StartMeter(2);
            try
            {
                var url1 = new UPnPDeviceUrl(meter1);
                // CreateWS gives the meter web service; GetIoTWSEndpoint gives the IoT web
                // service, which this test expects to answer with the meter's id.
                string ws1 = Web.Out(Web.Soap(url1, IoTServiceId, IoTServiceType, "CreateWS"), "endpoint");
                string iotws1 = Web.Out(Web.Soap(url1, IoTServiceId, IoTServiceType, "GetIoTWSEndpoint"), "endpoint");
                var url2 = new UPnPDeviceUrl(meter2);
                string ws2 = Web.Out(Web.Soap(url2, IoTServiceId, IoTServiceType, "CreateWS"), "endpoint");
                string iotws2 = Web.Out(Web.Soap(url2, IoTServiceId, IoTServiceType, "GetIoTWSEndpoint"), "endpoint");

                // StopWS on meter1 must stop only meter1's meter service. Meter1's IoT service
                // still answers "1", and both of meter2's services keep working.
                Web.Soap(url1, IoTServiceId, IoTServiceType, "StopWS");
                Assert.ThrowsAny<Exception>(() => MeterClient(ws1).GetSwitchStatus());
                Assert.Equal("1", IoTClient(iotws1).GetIoTID());
                var meter2Client = MeterClient(ws2);
                meter2Client.TurnOn();
                Assert.Equal("on", meter2Client.GetSwitchStatus());
                Assert.Equal("2", IoTClient(iotws2).GetIoTID());

                // StopIoTWS is checked the same way: meter1's IoT service stops while meter2's
                // still answers "2".
                Web.Soap(url1, IoTServiceId, IoTServiceType, "StopIoTWS");
                Assert.ThrowsAny<Exception>(() => IoTClient(iotws1).GetIoTID());
                Assert.Equal("2", IoTClient(iotws2).GetIoTID());
            }
            finally { StopMeter(meter1); StopMeter(meter2); }
        }

        [Fact]
        public void IoTServiceAnswersErrorMessagesAndWsdlAsSet()
        {
            var meter = StartMeter(1);
            try
            {
                var url = new UPnPDeviceUrl(meter);
                // Each errormessage set is added to the earlier ones, joined with ";". For
                // example, "sensor lost" then "link down" gives "sensor lost;link down".
                Web.Soap(url, IoTServiceId, IoTServiceType, "SetProperty", "property", "errormessage", "value", "sensor lost");
                Assert.Equal("true", Web.Out(Web.Soap(url, IoTServiceId, IoTServiceType, "GetHasError"), "HasError"));
                Web.Soap(url, IoTServiceId, IoTServiceType, "SetProperty", "property", "errormessage", "value", "link down");
                Assert.Equal("sensor lost;link down", Web.Out(Web.Soap(url, IoTServiceId, IoTServiceType, "GetErrorMessage"), "ErrorMessage"));
                Assert.Equal("sensor lost;link down", Web.Out(Web.Soap(url, IoTServiceId, IoTServiceType, "GetProperty", "property", "errormessage"), "propertyvalue"));

                // No web service was created in this test, and GetWSDL answers "no endpoint
                // available".
                Assert.Equal("no endpoint available", Web.Out(Web.Soap(url, IoTServiceId, IoTServiceType, "GetWSDL"), "wsdl"));
            }
            finally { StopMeter(meter); }
        }

        /// <summary>Sets the device's password as a local client does; answers the reply.</summary>
        static string SetPassword(UPnPDeviceUrl device, string password)
        {
            string answer;
            // The password travels in the query string of a POST with an empty body, and it is not
            // URL-escaped here.
            Web.Send("POST", device.Url + "setpassword?pwd=" + password, "", out answer);
            return answer;
        }

        /// <summary>A GET from the address, by default 203.0.113.7 (a documentation address), with basic credentials if a password is given; answers the raw reply.</summary>
        static string PublicRequest(UPnPDevice device, string path, string password, string address = "203.0.113.7")
        {
            // The device writes its whole reply into this stream, which is decoded afterwards.
            var stream = new MemoryStream();
            // HTTPSession is built through its non-public constructor with the stream, a loopback
            // local endpoint, and a remote endpoint at the given address on port 40000. The remote
            // address is what the device judges as local or public.
            var session = (HTTPSession)Activator.CreateInstance(typeof(HTTPSession), BindingFlags.Instance | BindingFlags.NonPublic, null,
                new object[] { stream, new IPEndPoint(IPAddress.Loopback, 80), new IPEndPoint(IPAddress.Parse(address), 40000) }, null);
            if (password != null)
                session.HTTPHeaders.HeadersHashTable["AUTHORIZATION"] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("user:" + password));
            var msg = new HTTPMessage();
            // The request line is filled in as GET plus the path through the message's properties.
            typeof(HTTPMessage).GetProperty("Directive").SetValue(msg, "GET");
            typeof(HTTPMessage).GetProperty("DirectiveObj").SetValue(msg, path);
            device.HandleWebRequest(msg, session);
            // The raw reply starts with the status line, which the tests match by prefix, for
            // example "HTTP/1.1 401".
            return Encoding.UTF8.GetString(stream.ToArray());
        }
    }
}
