// Stand-in for the Cosm sensor data feed HTTP API, written from this project's caller
// (003_IoTWCFServiceLibrary/src/IoT/CosmStorageManager.cs), not from the real service.
// What the caller does, and so what this answers:
//   POST {base}/feeds/{feed}/datastreams/{stream}/datapoints
//        header X-PachubeApiKey, body text/csv: one "timestamp,value" line per datapoint
//        -> 200, datapoints stored per feed/stream in arrival order
//   GET  {base}/feeds/{feed}/datastreams/{stream}.csv[?duration=6hours]
//        header X-PachubeApiKey
//        -> 200, text/csv: the stored datapoints as "timestamp,value" lines joined by "\n",
//           oldest first, limited to those received within the duration if one is given;
//           404 if nothing was ever posted to that feed/stream.
// {base} may carry any path (e.g. http://127.0.0.1:8125/v2); only the tail is matched.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using StandIns;

namespace CosmStub
{
    public class Datapoint
    {
        /// <summary>Timestamp text exactly as posted (the caller sends a culture-formatted local time).</summary>
        public string Timestamp;
        public string Value;
        public DateTime ReceivedAtUtc;
    }

    /// <summary>HTTP stand-in for the feed API, taking any API key. Start(prefix) to listen, Stop() to end. Thread-safe.</summary>
    public class CosmServer
    {
        public const string DefaultPrefix = "http://127.0.0.1:8125/";

        private static readonly Regex PostPath = new Regex(@"/feeds/([^/]+)/datastreams/([^/]+)/datapoints/?$");
        private static readonly Regex CsvPath = new Regex(@"/feeds/([^/]+)/datastreams/([^/]+)\.csv$");
        private static readonly Regex Duration = new Regex(@"^(\d+)(second|minute|hour|day|week|month|year)s?$");

        private readonly object m_lock = new object();
        private readonly Dictionary<string, List<Datapoint>> m_streams = new Dictionary<string, List<Datapoint>>();
        private readonly LocalHttpListener m_listener = new LocalHttpListener();

        public string Prefix { get; private set; }

        public void Start(string prefix = DefaultPrefix)
        {
            Prefix = m_listener.Start(prefix, "CosmStub", Handle);
        }

        public void Stop()
        {
            m_listener.Stop();
        }

        private static string Key(string feed, string stream) { return feed + "\n" + stream; }

        private void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            try
            {
                int status;
                string body = Route(req, out status);
                Console.WriteLine("[cosm] " + req.HttpMethod + " " + req.Url.PathAndQuery + " -> " + status);
                Answer(ctx.Response, status, body);
            }
            catch (Exception ex)
            {
                Console.WriteLine("[cosm] error: " + ex.Message);
                try { ctx.Response.Abort(); } catch (Exception) { }
            }
        }

        private string Route(HttpListenerRequest req, out int status)
        {
            string path = req.Url.AbsolutePath;
            Match m;
            if (req.HttpMethod == "POST" && (m = PostPath.Match(path)).Success)
            {
                string text;
                using (StreamReader r = new StreamReader(req.InputStream, new UTF8Encoding(false)))
                    text = r.ReadToEnd();
                return Store(Unescape(m, 1), Unescape(m, 2), text, out status);
            }
            if (req.HttpMethod == "GET" && (m = CsvPath.Match(path)).Success)
            {
                return Read(Unescape(m, 1), Unescape(m, 2), req.QueryString["duration"], out status);
            }
            status = 404;
            return "no such resource\n";
        }

        private static string Unescape(Match m, int group)
        {
            return Uri.UnescapeDataString(m.Groups[group].Value);
        }

        // Body: CSV, one "timestamp,value" per line. A line with another number of fields
        // (e.g. a value containing a comma) rejects the whole body, storing nothing.
        private string Store(string feed, string stream, string text, out int status)
        {
            List<Datapoint> points = new List<Datapoint>();
            DateTime now = DateTime.UtcNow;
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.TrimEnd('\r');
                if (line.Trim().Length == 0) continue;
                string[] f = line.Split(',');
                if (f.Length != 2)
                {
                    status = 422;
                    return "expected \"timestamp,value\" but got " + f.Length + " field(s): " + line + "\n";
                }
                points.Add(new Datapoint { Timestamp = f[0], Value = f[1], ReceivedAtUtc = now });
            }
            if (points.Count == 0) { status = 422; return "no datapoints in body\n"; }

            lock (m_lock)
            {
                List<Datapoint> list;
                if (!m_streams.TryGetValue(Key(feed, stream), out list))
                    m_streams[Key(feed, stream)] = list = new List<Datapoint>();
                list.AddRange(points);
            }
            foreach (Datapoint p in points)
                Console.WriteLine("[cosm] feed " + feed + " stream " + stream + ": " + p.Timestamp + "," + p.Value);
            status = 200;
            return "";
        }

        private string Read(string feed, string stream, string duration, out int status)
        {
            DateTime since = DateTime.MinValue;
            if (!string.IsNullOrEmpty(duration))
            {
                Match d = Duration.Match(duration);
                if (!d.Success) { status = 422; return "bad duration: " + duration + "\n"; }
                since = Since(DateTime.UtcNow, int.Parse(d.Groups[1].Value), d.Groups[2].Value);
            }
            List<string> lines = new List<string>();
            lock (m_lock)
            {
                List<Datapoint> list;
                if (!m_streams.TryGetValue(Key(feed, stream), out list))
                {
                    status = 404;
                    return "no datastream " + stream + " in feed " + feed + "\n";
                }
                foreach (Datapoint p in list)
                    if (p.ReceivedAtUtc >= since) lines.Add(p.Timestamp + "," + p.Value);
            }
            status = 200;
            return string.Join("\n", lines.ToArray());
        }

        private static DateTime Since(DateTime now, int n, string unit)
        {
            switch (unit)
            {
                case "second": return now.AddSeconds(-n);
                case "minute": return now.AddMinutes(-n);
                case "hour": return now.AddHours(-n);
                case "day": return now.AddDays(-n);
                case "week": return now.AddDays(-7 * n);
                case "month": return now.AddMonths(-n);
                default: return now.AddYears(-n);
            }
        }

        private static void Answer(HttpListenerResponse resp, int status, string text)
        {
            LocalHttpListener.Answer(resp, status, status == 200 ? "text/csv; charset=utf-8" : "text/plain; charset=utf-8", text);
        }
    }
}
