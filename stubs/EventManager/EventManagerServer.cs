// Stand-in for the outside event manager server that devices publish events to.
// Written from this project's callers, not from the real server: devices HTTP POST
// an event document to the event manager URL (the device's m_eventmanagerurl, default
// http://127.0.0.1:8124/Service):
//   <event><topic>TOPIC</topic><eventpart><key>K</key><value>V</value></eventpart>...</event>
// This stand-in answers 200 to each POST of such a document, prints the event and
// keeps it in memory so tests can look at what was published.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using StandIns;

namespace EventManagerStub
{
    /// <summary>One event as received: its topic and its key/value parts in document order.</summary>
    public class ReceivedEvent
    {
        public string Topic;
        /// <summary>Parts in order. Key is the key's text; Value is the value's inner XML.</summary>
        public List<KeyValuePair<string, string>> Parts = new List<KeyValuePair<string, string>>();

        /// <summary>Value of the first part with this key, or null if there is none.</summary>
        public string Get(string key)
        {
            foreach (KeyValuePair<string, string> p in Parts)
                if (p.Key == key) return p.Value;
            return null;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("topic=" + Topic);
            foreach (KeyValuePair<string, string> p in Parts)
                sb.Append("\n  " + p.Key + "=" + p.Value);
            return sb.ToString();
        }

        /// <summary>
        /// Parses an event document, with &lt;event&gt; (no namespace) at the root as devices
        /// send it. Throws XmlException / FormatException if the body is not an event.
        /// </summary>
        public static ReceivedEvent Parse(byte[] body)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(new MemoryStream(body));
            XmlNode ev = doc.DocumentElement;
            if (ev.Name != "event") throw new FormatException("the root is not <event>");
            XmlNode topic = ev.SelectSingleNode("topic");
            if (topic == null) throw new FormatException("no <topic> in <event>");

            ReceivedEvent e = new ReceivedEvent();
            e.Topic = topic.InnerText;
            foreach (XmlNode part in ev.SelectNodes("eventpart"))
            {
                XmlNode k = part.SelectSingleNode("key");
                XmlNode v = part.SelectSingleNode("value");
                e.Parts.Add(new KeyValuePair<string, string>(
                    k == null ? null : k.InnerText, v == null ? null : v.InnerXml));
            }
            return e;
        }
    }

    /// <summary>
    /// HTTP listener that records posted events. Start(prefix) to listen, Stop() to end.
    /// All members are safe to call from any thread.
    /// </summary>
    public class EventManagerServer
    {
        public const string DefaultPrefix = "http://127.0.0.1:8124/Service/";

        private readonly object m_lock = new object();
        private readonly List<ReceivedEvent> m_events = new List<ReceivedEvent>();
        private readonly LocalHttpListener m_listener = new LocalHttpListener();

        public string Prefix { get; private set; }

        /// <summary>Starts listening. The prefix must be on 127.0.0.1.</summary>
        public void Start(string prefix = DefaultPrefix)
        {
            Prefix = m_listener.Start(prefix, "EventManagerStub", Handle);
        }

        public void Stop()
        {
            m_listener.Stop();
        }

        /// <summary>Snapshot of the events received so far, oldest first.</summary>
        public List<ReceivedEvent> Events
        {
            get { lock (m_lock) return new List<ReceivedEvent>(m_events); }
        }

        /// <summary>
        /// Returns the first received event (already there or arriving within the timeout) that
        /// matches, or null on timeout.
        /// </summary>
        public ReceivedEvent WaitForEvent(Func<ReceivedEvent, bool> match, TimeSpan timeout)
        {
            DateTime end = DateTime.UtcNow + timeout;
            lock (m_lock)
            {
                int seen = 0;
                while (true)
                {
                    for (; seen < m_events.Count; seen++)
                        if (match(m_events[seen])) return m_events[seen];
                    TimeSpan left = end - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero) return null;
                    Monitor.Wait(m_lock, left);
                }
            }
        }

        /// <summary>Shorthand: first event with this topic, or null on timeout.</summary>
        public ReceivedEvent WaitForTopic(string topic, TimeSpan timeout)
        {
            return WaitForEvent(e => e.Topic == topic, timeout);
        }

        private void Handle(HttpListenerContext ctx)
        {
            HttpListenerResponse resp = ctx.Response;
            try
            {
                if (ctx.Request.HttpMethod != "POST")
                {
                    Answer(resp, 405, "only POST of an event document is accepted\n");
                    return;
                }
                MemoryStream ms = new MemoryStream();
                ctx.Request.InputStream.CopyTo(ms);
                byte[] body = ms.ToArray();

                ReceivedEvent e;
                try { e = ReceivedEvent.Parse(body); }
                catch (Exception ex)
                {
                    Console.WriteLine("[eventmanager] rejected body: " + ex.Message);
                    Answer(resp, 400, "not an event document: " + ex.Message + "\n");
                    return;
                }
                lock (m_lock)
                {
                    m_events.Add(e);
                    Monitor.PulseAll(m_lock);
                }
                Console.WriteLine("[eventmanager] " + e);
                Answer(resp, 200, "");
            }
            catch (Exception ex)
            {
                Console.WriteLine("[eventmanager] error: " + ex.Message);
                try { resp.Abort(); } catch (Exception) { }
            }
        }

        private static void Answer(HttpListenerResponse resp, int status, string text)
        {
            LocalHttpListener.Answer(resp, status, "text/plain; charset=utf-8", text);
        }
    }
}
