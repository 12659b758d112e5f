/*
 * Tests the rule service of a virtual meter device against an event-manager stub that the
 * constructor starts on a free local port. The meter is pointed at that stub and started. Each
 * test installs an XSLT rule set, either over SOAP or by direct calls, then evaluates input XML
 * and waits on the stub for the topics the rules publish. Head and Publishing build the
 * stylesheets, binding the em, timer and rest prefixes to their extension namespaces. Serve
 * answers REST extension calls from a background listener thread. Two tests reach private timer
 * fields by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.XPath;
using IoT.XslWrapper;
using Xunit;
using static IoT.Tests.ServiceIds;

namespace IoT.Tests
{
    public class RuleServiceTests : TempFolder
    {

        /// <summary>
        /// Head leaves the stylesheet element open, so callers must append templates and the
        /// closing tag; exclude-result-prefixes keeps the three extension namespace declarations
        /// out of result elements.
        /// </summary>
        const string Head = "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\""
            + " xmlns:em=\"urn:EM\" xmlns:timer=\"urn:TimerExtension\" xmlns:rest=\"urn:RESTExtension\" exclude-result-prefixes=\"em timer rest\">";

        /// <summary>A rule set that publishes an event of the topic with one part, key and value given as XSLT.</summary>
        static string Publishing(string match, string topic, string key, string valueXsl)
        {
            // The root template applies templates. A matching element builds an event in a
            // variable and hands it to em:PublishEvent. The empty text() template stops text of
            // non-matching nodes being copied to the output. match and valueXsl are inserted
            // unescaped, so they must already be valid XSLT source text.
            return Head + "<xsl:template match=\"/\"><result><xsl:apply-templates/></result></xsl:template>"
                + "<xsl:template match=\"" + match + "\"><xsl:variable name=\"ev\"><event><topic>" + topic + "</topic><eventpart><key>" + key + "</key><value>" + valueXsl + "</value></eventpart></event></xsl:variable>"
                + "<xsl:value-of select=\"em:PublishEvent($ev)\"/></xsl:template>"
                + "<xsl:template match=\"text()\"/></xsl:stylesheet>";
        }

        /// <summary>
        /// Created at field initialisation but only started in the constructor, once a free port is
        /// known.
        /// </summary>
        EventManagerStub.EventManagerServer m_eventmanager = new EventManagerStub.EventManagerServer();
        VirtualMeterDevice.VirtualMeterDevice m_meter;
        UPnPDeviceUrl m_url;

        public RuleServiceTests()
        {
            // The same port serves both URLs; the stub listens on a prefix ending in a slash,
            // while the meter is given the form without it.
            int port = Web.FreePort();
            m_eventmanager.Start("http://127.0.0.1:" + port + "/Service/");
            // The meter gets its id, resource manager and event manager URL before AddServices and
            // Start are called.
            m_meter = new VirtualMeterDevice.VirtualMeterDevice("1", "meter1", "SyraLio", "urn:schemas-upnp-org:IoTdevice:meterdevice:1");
            m_meter.SetVirtualMeterId(1);
            m_meter.SetPhysicalResourceManager(new PhysicalResourceManager.PhysicalResourceManager());
            m_meter.SetEventManagerUrl("http://127.0.0.1:" + port + "/Service");
            m_meter.AddServices();
            m_meter.Start();
            // Every SOAP call in these tests addresses the meter through this URL.
            m_url = new UPnPDeviceUrl(m_meter);
        }

        public override void Dispose()
        {
            // The device is stopped before the stub it publishes to, then the base class cleanup
            // runs.
            m_meter.Stop();
            m_eventmanager.Stop();
            base.Dispose();
        }

        /// <summary>
        /// namesAndValues alternates argument name and value, as in "ruleset" followed by the
        /// stylesheet text.
        /// </summary>
        void Soap(string action, params string[] namesAndValues)
        {
            Web.Soap(m_url, RuleServiceId, RuleServiceType, action, namesAndValues);
        }

        [Fact]
        public void RuleSetPublishesAnEventOnItsInputOnly()
        {
            // The &gt; sits inside an attribute of the XSLT source, so the pattern is value > 50:
            // the 20 reading matches nothing, and the 70 reading publishes.
            Soap("SetRuleSet", "ruleset", Publishing("reading[value &gt; 50]", "highreading", "value", "<xsl:value-of select=\"value\"/>"));
            Soap("EvaluateRules", "IoTEvent", "<reading><value>20</value></reading>");
            Soap("EvaluateRules", "IoTEvent", "<reading><value>70</value></reading>");

            var ev = m_eventmanager.WaitForTopic("highreading", TimeSpan.FromSeconds(10));
            Assert.NotNull(ev);
            Assert.Equal("70", ev.Get("value"));
            // This confirms that the 20 reading published no event, as far as events have arrived
            // by the time the wait ends.
            Assert.Single(m_eventmanager.Events);
        }

        [Fact]
        public void PublishedValuesReachTheEventManagerAsTheRuleWroteThem()
        {
            // The rule publishes from the root template whatever the input is. The assertions
            // expect the query value in its escaped form and the reading value as the element
            // markup itself.
            Soap("SetRuleSet", "ruleset", Head + "<xsl:template match=\"/\"><xsl:variable name=\"ev\"><event><topic>lampState</topic>"
                + "<eventpart><key>query</key><value>room=hall&amp;lamp=2</value></eventpart>"
                + "<eventpart><key>reading</key><value><watt>40</watt></value></eventpart></event></xsl:variable>"
                + "<xsl:value-of select=\"em:PublishEvent($ev)\"/></xsl:template></xsl:stylesheet>");
            Soap("EvaluateRules", "IoTEvent", "<event><topic>lamprequest</topic></event>");

            var ev = m_eventmanager.WaitForTopic("lampState", TimeSpan.FromSeconds(10));
            Assert.NotNull(ev);
            Assert.Equal("room=hall&amp;lamp=2", ev.Get("query"));
            Assert.Equal("<watt>40</watt>", ev.Get("reading"));
        }

        [Fact]
        public void ManagersRulesPublishToItsOwnEventManager()
        {
            // readied as the program readies it, with no physical resource manager of its own
            var manager = new VirtualMeterDeviceDiscoveryManager("17", "VirtualMeterDeviceDiscoveryManager", "SyraLio", "urn:schemas-upnp-org:IoTdiscoverymanager:discoverymanager:1");
            // Trimming the stub's trailing slash gives the same URL form the constructor passes to
            // the meter.
            manager.SetEventManagerUrl(m_eventmanager.Prefix.TrimEnd('/'));
            manager.AddServices();
            manager.Start();
            try
            {
                // Here the rule set and evaluation calls go straight to the object rather than
                // through SOAP.
                manager.RuleService_SetRuleSet(Publishing("found", "found", "device", "<xsl:value-of select=\"found\"/>"));
                manager.RuleService_EvaluateRules("<found>meter3</found>");
                Assert.NotNull(m_eventmanager.WaitForTopic("found", TimeSpan.FromSeconds(10)));
            }
            finally { manager.Stop(); }
        }

        /// <summary>Answers that many requests on a local port, each with the text made from it in UTF-8; answers the port's URL.</summary>
        static string Serve(HttpListener listener, int requests, Func<HttpListenerContext, string> reply)
        {
            // The listener belongs to the caller, which closes it. The thread serves exactly the
            // given number of requests one after another. As a background thread, it does not keep
            // the process alive while still waiting.
            int port = Web.FreePort();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() =>
            {
                for (int i = 0; i < requests; i++)
                {
                    HttpListenerContext ctx = listener.GetContext();
                    // reply may read the request body, so it runs before the response is written.
                    byte[] body = Encoding.UTF8.GetBytes(reply(ctx));
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
            // The URL has no trailing slash, and callers append their own paths.
            return "http://127.0.0.1:" + port;
        }

        /// <summary>Publishes the XSLT value as the answer of a tariff event and answers that.</summary>
        string TariffAnswer(string valueXsl)
        {
            // valueXsl is placed inside a double-quoted select attribute, so its string literals
            // must use single quotes.
            m_meter.RuleService_SetRuleSet(Publishing("tariff", "tariff", "answer", "<xsl:value-of select=\"" + valueXsl + "\"/>"));
            m_meter.RuleService_EvaluateRules("<tariff/>");
            var ev = m_eventmanager.WaitForTopic("tariff", TimeSpan.FromSeconds(10));
            Assert.NotNull(ev);
            return ev.Get("answer");
        }

        [Fact]
        public void RuleSetGetsAndPutsALocalUrl()
        {
            HttpListener listener = new HttpListener();
            // The reply echoes method, path and body. The body-less GET gives "GET /tariff/now "
            // with a trailing space, and the PUT gives "PUT /put-B cmd=lampOn"; concat joins the
            // two with '|'.
            string url = Serve(listener, 2, ctx => ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " " + new StreamReader(ctx.Request.InputStream).ReadToEnd());
            try
            {
                Assert.Equal("GET /tariff/now |PUT /put-B cmd=lampOn", TariffAnswer("concat(rest:Get('" + url + "/tariff/now'), '|', rest:Put('" + url + "/put-B', 'cmd=lampOn'))"));
            }
            finally { listener.Close(); }
        }

        [Fact]
        public void RestGetAnswersTheTextAsSent()
        {
            HttpListener listener = new HttpListener();
            // Non-ASCII characters and punctuation check that the text passes unchanged through
            // the UTF-8 body, the rule and the published event.
            string url = Serve(listener, 1, ctx => "Cheap? Yes: 0,12 € until 06:00");
            try
            {
                Assert.Equal("Cheap? Yes: 0,12 € until 06:00", TariffAnswer("rest:Get('" + url + "/tariff/now')"));
            }
            finally { listener.Close(); }
        }

        [Fact]
        public void GetRuleSetAnswersTheRuleSetSet()
        {
            // An empty value expression is enough, since this test only checks that the rule set
            // round-trips.
            string rules = Publishing("reading", "reading", "value", "");
            Soap("SetRuleSet", "ruleset", rules);
            var answer = Web.Soap(m_url, RuleServiceId, RuleServiceType, "GetRuleSet");
            // The returned rule set must match the set text exactly, character for character.
            Assert.Equal(rules, Web.Out(answer, "ruleset"));
        }

        [Fact]
        public void ExtensionObjectsListTheirMethods()
        {
            var answer = Web.Soap(m_url, RuleServiceId, RuleServiceType, "GetExtensionObjects");
            var objects = new System.Xml.XmlDocument();
            objects.LoadXml(Web.Out(answer, "extensionObjects"));
            // Each XPath checks one extension namespace for a method; the REST check also requires
            // a ReturnParam under Parameters.
            Assert.NotNull(objects.SelectSingleNode("//Extension[@namespaceUri='urn:EM']/Methods/Method[@name='PublishEvent']"));
            Assert.NotNull(objects.SelectSingleNode("//Extension[@namespaceUri='urn:TimerExtension']/Methods/Method[@name='TimedAction']"));
            Assert.NotNull(objects.SelectSingleNode("//Extension[@namespaceUri='urn:RESTExtension']/Methods/Method[@name='Get']/Parameters/ReturnParam"));
        }

        /// <summary>
        /// The list is locked because the test reads it from its own thread while timer callbacks
        /// may add to it.
        /// </summary>
        class RecordingTimers : TimerExtension
        {
            public readonly List<string> Fired = new List<string>();
            public RecordingTimers(IoT.IoTResource device) : base(device) { }
            public override void TimerElapsed(string data) { lock (Fired) Fired.Add(data); }
        }

        static XPathNavigator Xml(string xml)
        {
            // The fragment is wrapped in a data root, and the navigator returned is that element,
            // so TimedAction receives a node, as it would from an XSLT variable.
            return new XPathDocument(new StringReader("<data>" + xml + "</data>")).CreateNavigator().SelectSingleNode("data");
        }

        /// <summary>Two timed actions made in the same tenth of a millisecond get equal ids; the one that fires is the one that runs.</summary>
        [Fact]
        public void TimedActionsOfTheSameInstantEachRunTheirOwnData()
        {
            var timers = new RecordingTimers(m_meter);
            timers.TimedAction("60", "second", Xml("<slow/>"));
            timers.TimedAction("1", "second", Xml("<fast/>"));
            // The second handler's private id is set to the first's Id, so both handlers share one
            // id. After 1.6 s only the 1-second timer should have fired, carrying its own data,
            // serialised as "<fast />".
            var handlers = (IList)typeof(TimerExtension).GetField("timerHandlerCollection", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(timers);
            typeof(TimerHandler).GetField("id", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(handlers[1], ((TimerHandler)handlers[0]).Id);
            try
            {
                Thread.Sleep(1600);
                lock (timers.Fired) Assert.Equal(new[] { "<fast />" }, timers.Fired);
            }
            finally { timers.TerminateHandlers(); }
        }

        [Fact]
        public void RulesFileOfTheDeviceIsEvaluatedAndItsTimedActionComesBack()
        {
            // The file name matches the name "meter1" the meter was created with. No SetRuleSet
            // call is made in this test, so evaluation relies on this file.
            Directory.CreateDirectory("Rules");
            File.WriteAllText(Path.Combine("Rules", "meter1.xslt"), Head
                + "<xsl:template match=\"/\"><result><xsl:apply-templates/></result></xsl:template>"
                + "<xsl:template match=\"start\"><xsl:variable name=\"later\"><later/></xsl:variable><xsl:value-of select=\"timer:TimedAction('1', 'second', $later)\"/></xsl:template>"
                + "<xsl:template match=\"later\"><xsl:variable name=\"ev\"><event><topic>later</topic></event></xsl:variable><xsl:value-of select=\"em:PublishEvent($ev)\"/></xsl:template>"
                + "</xsl:stylesheet>");

            Soap("EvaluateRules", "IoTEvent", "<start/>");

            // The timed action waits 1 second, so nothing may arrive within the first 500 ms; the
            // second wait then expects the later event.
            Assert.Null(m_eventmanager.WaitForTopic("later", TimeSpan.FromMilliseconds(500)));
            Assert.NotNull(m_eventmanager.WaitForTopic("later", TimeSpan.FromSeconds(10)));
        }
    }
}
