// Stand-in for the outside UPnP device library (namespace OpenSource.UPnP), written from its
// callers in this repository. This file holds the HTTP part: HTTPMessage, HTTPSession and a small
// HTTP/1.1 server on a TcpListener that hands each request to UPnPDevice.HandleWebRequest.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace OpenSource.UPnP
{
    /// <summary>An HTTP request or response.</summary>
    public class HTTPMessage
    {
        private static readonly UTF8Encoding Utf8 = new UTF8Encoding(false);
        private readonly List<KeyValuePair<string, string>> tags = new List<KeyValuePair<string, string>>();
        private byte[] body = new byte[0];

        /// <summary>Request method (GET, POST, ...); null on responses.</summary>
        public string Directive { get; internal set; }

        /// <summary>Request target: the path with its leading "/" and the query, percent-decoded.</summary>
        public string DirectiveObj { get; internal set; }

        /// <summary>Status code of a response; 0 (not set) goes out as 200.</summary>
        public int StatusCode { get; set; }

        /// <summary>Reason phrase of a response; a standard one is used when not set.</summary>
        public string StatusData { get; set; }

        public byte[] BodyBuffer
        {
            get { return body; }
            set { body = value ?? new byte[0]; }
        }

        /// <summary>The body as UTF-8 text.</summary>
        public string StringBuffer
        {
            get
            {
                int skip = (body.Length >= 3 && body[0] == 0xEF && body[1] == 0xBB && body[2] == 0xBF) ? 3 : 0;
                return Utf8.GetString(body, skip, body.Length - skip);
            }
            set { body = Utf8.GetBytes(value ?? ""); }
        }

        /// <summary>Sets a header, replacing one of the same name.</summary>
        public void AddTag(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
                return;
            lock (tags)
            {
                tags.RemoveAll(t => string.Equals(t.Key, name, StringComparison.OrdinalIgnoreCase));
                tags.Add(new KeyValuePair<string, string>(name, value ?? ""));
            }
        }

        internal bool HasTag(string name)
        {
            lock (tags)
                return tags.Exists(t => string.Equals(t.Key, name, StringComparison.OrdinalIgnoreCase));
        }

        internal List<KeyValuePair<string, string>> Tags
        {
            get { lock (tags) return new List<KeyValuePair<string, string>>(tags); }
        }
    }

    /// <summary>The request headers of a session, keyed by upper-case name.</summary>
    public class HTTPHeaderTable
    {
        internal HTTPHeaderTable()
        {
            HeadersHashTable = new Hashtable();
        }

        public Hashtable HeadersHashTable { get; private set; }
    }

    /// <summary>One client connection; Send writes the reply to the request being served.</summary>
    public class HTTPSession
    {
        [ThreadStatic]
        private static HTTPSession current;

        private readonly Stream stream;
        private readonly object sendLock = new object();

        internal HTTPSession(Stream stream, IPEndPoint local, IPEndPoint remote)
        {
            this.stream = stream;
            Local = local;
            Remote = remote;
            HTTPHeaders = new HTTPHeaderTable();
        }

        public IPEndPoint Remote { get; private set; }
        public IPEndPoint Local { get; private set; }
        public HTTPHeaderTable HTTPHeaders { get; private set; }

        internal bool Sent { get; private set; }

        /// <summary>The session whose request the current thread is serving, if any.</summary>
        internal static HTTPSession Current
        {
            get { return current; }
            set { current = value; }
        }

        /// <summary>Sends the reply. Only the first reply for a request goes out.</summary>
        public void Send(HTTPMessage packet)
        {
            if (packet == null)
                return;
            lock (sendLock)
            {
                if (Sent)
                    return;
                Sent = true;
                try
                {
                    byte[] raw = Serialize(packet);
                    stream.Write(raw, 0, raw.Length);
                    stream.Flush();
                }
                catch (IOException)
                {
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        internal static byte[] Serialize(HTTPMessage m)
        {
            int code = m.StatusCode == 0 ? 200 : m.StatusCode;
            string reason = string.IsNullOrEmpty(m.StatusData) ? ReasonPhrase(code) : m.StatusData.Replace("\r", " ").Replace("\n", " ");
            byte[] body = m.BodyBuffer;
            StringBuilder head = new StringBuilder();
            head.Append("HTTP/1.1 ").Append(code.ToString(CultureInfo.InvariantCulture)).Append(' ').Append(reason).Append("\r\n");
            bool hasType = false;
            foreach (KeyValuePair<string, string> t in m.Tags)
            {
                string k = t.Key.ToUpperInvariant();
                if (k == "CONTENT-LENGTH" || k == "CONNECTION" || k == "TRANSFER-ENCODING")
                    continue;
                if (k == "CONTENT-TYPE")
                    hasType = true;
                head.Append(t.Key).Append(": ").Append((t.Value ?? "").Replace("\r", " ").Replace("\n", " ")).Append("\r\n");
            }
            if (!hasType && body.Length > 0)
            {
                bool xml = false;
                foreach (byte b in body)
                {
                    if (b == ' ' || b == '\t' || b == '\r' || b == '\n' || b == 0xEF || b == 0xBB || b == 0xBF)
                        continue;
                    xml = b == '<';
                    break;
                }
                head.Append("Content-Type: ").Append(xml ? "text/xml; charset=\"utf-8\"" : "text/plain; charset=\"utf-8\"").Append("\r\n");
            }
            head.Append("Content-Length: ").Append(body.Length.ToString(CultureInfo.InvariantCulture)).Append("\r\n");
            head.Append("Connection: close\r\n\r\n");
            byte[] h = Encoding.UTF8.GetBytes(head.ToString());
            if (body.Length == 0)
                return h;
            byte[] all = new byte[h.Length + body.Length];
            Buffer.BlockCopy(h, 0, all, 0, h.Length);
            Buffer.BlockCopy(body, 0, all, h.Length, body.Length);
            return all;
        }

        internal static string ReasonPhrase(int code)
        {
            switch (code)
            {
                case 100: return "Continue";
                case 200: return "OK";
                case 204: return "No Content";
                case 400: return "Bad Request";
                case 401: return "Unauthorized";
                case 403: return "Forbidden";
                case 404: return "Not Found";
                case 405: return "Method Not Allowed";
                case 500: return "Internal Server Error";
                case 501: return "Not Implemented";
                case 503: return "Service Unavailable";
                default: return "Status " + code.ToString(CultureInfo.InvariantCulture);
            }
        }
    }

    /// <summary>A small HTTP/1.1 server for one device, on 127.0.0.1. One thread per connection, one request per connection.</summary>
    internal sealed class DeviceHttpServer
    {
        private readonly UPnPDevice device;
        private TcpListener listener;
        private Thread acceptThread;
        private volatile bool running;

        internal DeviceHttpServer(UPnPDevice device)
        {
            this.device = device;
        }

        internal IPEndPoint EndPoint { get; private set; }

        /// <summary>Starts listening; tries the given port first (0 = any free port).</summary>
        internal void Start(int preferredPort)
        {
            TcpListener l = null;
            if (preferredPort > 0 && preferredPort < 65536)
            {
                try
                {
                    // This stub listens only on the loopback address, so other hosts cannot reach
                    // the device. The library, unlike this stub, serves a device's description and
                    // control URLs on the machine's network interfaces.
                    l = new TcpListener(IPAddress.Loopback, preferredPort);
                    l.Start();
                }
                catch (SocketException)
                {
                    l = null;
                }
            }
            if (l == null)
            {
                l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
            }
            listener = l;
            EndPoint = (IPEndPoint)l.LocalEndpoint;
            running = true;
            acceptThread = new Thread(AcceptLoop);
            acceptThread.IsBackground = true;
            acceptThread.Name = "UPnP HTTP " + EndPoint.Port.ToString(CultureInfo.InvariantCulture);
            acceptThread.Start();
        }

        internal void Stop()
        {
            running = false;
            TcpListener l = listener;
            listener = null;
            if (l != null)
            {
                try { l.Stop(); }
                catch (Exception) { }
            }
        }

        private void AcceptLoop()
        {
            TcpListener l = listener;
            while (running && l != null)
            {
                TcpClient client;
                try
                {
                    client = l.AcceptTcpClient();
                }
                catch (Exception)
                {
                    if (!running)
                        return;
                    Thread.Sleep(10);
                    continue;
                }
                Thread t = new Thread(Serve);
                t.IsBackground = true;
                t.Start(client);
            }
        }

        private void Serve(object state)
        {
            TcpClient client = (TcpClient)state;
            try
            {
                client.ReceiveTimeout = 30000;
                client.SendTimeout = 30000;
                NetworkStream stream = client.GetStream();
                HTTPSession session = new HTTPSession(stream,
                    (IPEndPoint)client.Client.LocalEndPoint,
                    (IPEndPoint)client.Client.RemoteEndPoint);
                HTTPMessage request;
                string error = ReadRequest(stream, session, out request);
                if (error != null)
                {
                    HTTPMessage bad = new HTTPMessage();
                    bad.StatusCode = 400;
                    bad.StringBuffer = HTTPSession.ReasonPhrase(bad.StatusCode);
                    session.Send(bad);
                    return;
                }
                HTTPSession.Current = session;
                try
                {
                    device.HandleWebRequest(request, session);
                    if (!session.Sent)
                    {
                        HTTPMessage none = new HTTPMessage();
                        none.StatusCode = 500;
                        none.StringBuffer = "No reply was produced";
                        session.Send(none);
                    }
                }
                catch (Exception e)
                {
                    if (!session.Sent)
                        session.Send(UPnPDevice.BuildErrorReply(e, request));
                }
                finally
                {
                    HTTPSession.Current = null;
                }
            }
            catch (Exception)
            {
                // connection-level failure: nothing more can be sent
            }
            finally
            {
                try { client.Close(); }
                catch (Exception) { }
            }
        }

        /// <summary>Reads one request; returns null on success, else a short error code text.</summary>
        private static string ReadRequest(Stream stream, HTTPSession session, out HTTPMessage request)
        {
            request = null;
            byte[] buf = new byte[8192];
            MemoryStream headBytes = new MemoryStream();
            byte[] leftover = null;
            int leftoverLen = 0;
            // read until the blank line that ends the header
            while (true)
            {
                int n = stream.Read(buf, 0, buf.Length);
                if (n <= 0)
                    return "400";
                long start = Math.Max(0, headBytes.Length - 3);
                headBytes.Write(buf, 0, n);
                byte[] all = headBytes.GetBuffer();
                int total = (int)headBytes.Length;
                int end = -1;
                for (long i = start; i + 3 < total; i++)
                {
                    if (all[i] == '\r' && all[i + 1] == '\n' && all[i + 2] == '\r' && all[i + 3] == '\n')
                    {
                        end = (int)i;
                        break;
                    }
                }
                if (end >= 0)
                {
                    leftoverLen = total - (end + 4);
                    leftover = new byte[leftoverLen];
                    Buffer.BlockCopy(all, end + 4, leftover, 0, leftoverLen);
                    headBytes.SetLength(end);
                    break;
                }
            }

            string headText = Encoding.UTF8.GetString(headBytes.GetBuffer(), 0, (int)headBytes.Length);
            string[] lines = headText.Split(new[] { "\r\n" }, StringSplitOptions.None);
            string[] first = lines[0].Split(' ');
            if (first.Length < 2)
                return "400";

            HTTPMessage msg = new HTTPMessage();
            msg.Directive = first[0].ToUpperInvariant();
            string target = first[1];
            int hash = target.IndexOf('#');
            if (hash >= 0)
                target = target.Substring(0, hash);
            try { target = Uri.UnescapeDataString(target); }
            catch (Exception) { }
            msg.DirectiveObj = target;

            Hashtable headers = session.HTTPHeaders.HeadersHashTable;
            for (int i = 1; i < lines.Length; i++)
            {
                string line = lines[i];
                int colon = line.IndexOf(':');
                if (colon <= 0)
                    continue;
                string name = line.Substring(0, colon).Trim();
                string value = line.Substring(colon + 1).Trim();
                string key = name.ToUpperInvariant();
                if (headers.ContainsKey(key))
                    headers[key] = (string)headers[key] + ", " + value;
                else
                    headers[key] = value;
                msg.AddTag(name, (string)headers[key]);
            }

            string expect = headers["EXPECT"] as string;
            if (expect != null && expect.IndexOf("100-continue", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                stream.Write(cont, 0, cont.Length);
                stream.Flush();
            }

            // body
            PrefixedReader reader = new PrefixedReader(stream, leftover);
            string cl = headers["CONTENT-LENGTH"] as string;
            if (!string.IsNullOrEmpty(cl))
            {
                int length;
                if (!int.TryParse(cl.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out length) || length < 0)
                    return "400";
                byte[] body = reader.ReadExactly(length);
                if (body == null)
                    return "400";
                msg.BodyBuffer = body;
            }
            request = msg;
            return null;
        }

        /// <summary>Reads from bytes already buffered, then from the stream.</summary>
        private sealed class PrefixedReader
        {
            private readonly Stream stream;
            private readonly byte[] prefix;
            private int pos;

            internal PrefixedReader(Stream stream, byte[] prefix)
            {
                this.stream = stream;
                this.prefix = prefix ?? new byte[0];
            }

            internal byte[] ReadExactly(int count)
            {
                byte[] result = new byte[count];
                int have = 0;
                int fromPrefix = Math.Min(count, prefix.Length - pos);
                if (fromPrefix > 0)
                {
                    Buffer.BlockCopy(prefix, pos, result, 0, fromPrefix);
                    pos += fromPrefix;
                    have = fromPrefix;
                }
                while (have < count)
                {
                    int n = stream.Read(result, have, count - have);
                    if (n <= 0)
                        return null;
                    have += n;
                }
                return result;
            }

        }
    }
}
