// Part of the stand-in servers under stubs/ (compiled into stubs/Cosm and stubs/EventManager):
// the HTTP listening they share. Listens on a 127.0.0.1 prefix and hands each request to the
// server's handler on the thread pool.
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace StandIns
{
    internal class LocalHttpListener
    {
        private HttpListener m_listener;
        private Thread m_thread;

        /// <summary>Starts listening; the prefix gets a final '/' and must be on 127.0.0.1. Returns the prefix.</summary>
        public string Start(string prefix, string name, Action<HttpListenerContext> handle)
        {
            if (!prefix.EndsWith("/")) prefix += "/";
            if (new Uri(prefix).Host != "127.0.0.1")
                throw new ArgumentException("the stand-in binds only to 127.0.0.1: " + prefix);
            HttpListener l = new HttpListener();
            l.Prefixes.Add(prefix);
            l.Start();
            m_listener = l;
            m_thread = new Thread(() => Loop(l, handle)) { IsBackground = true, Name = name };
            m_thread.Start();
            return prefix;
        }

        public void Stop()
        {
            HttpListener l = m_listener;
            m_listener = null;
            if (l == null) return;
            try { l.Close(); } catch (Exception) { }
            if (m_thread != null) m_thread.Join(2000);
        }

        private static void Loop(HttpListener l, Action<HttpListenerContext> handle)
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = l.GetContext(); }
                catch (Exception) { return; } // closed by Stop()
                ThreadPool.QueueUserWorkItem(_ => handle(ctx));
            }
        }

        /// <summary>Answers the request with the status and the text, UTF-8, and closes it.</summary>
        public static void Answer(HttpListenerResponse resp, int status, string contentType, string text)
        {
            byte[] b = new UTF8Encoding(false).GetBytes(text);
            resp.StatusCode = status;
            resp.ContentType = contentType;
            resp.ContentLength64 = b.Length;
            resp.OutputStream.Write(b, 0, b.Length);
            resp.Close();
        }

        /// <summary>Waits for a line on stdin or Ctrl-C; with stdin closed (run in the background) only Ctrl-C / SIGINT ends it.</summary>
        public static void WaitForQuit()
        {
            ManualResetEvent quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            new Thread(() => { if (Console.In.ReadLine() != null) quit.Set(); }) { IsBackground = true }.Start();
            quit.WaitOne();
        }
    }
}
