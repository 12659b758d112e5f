// Stand-in for the Cosm sensor data feed HTTP API (see CosmServer.cs).
// Usage: mono CosmStub.exe [prefix] [apikey]   (default prefix http://127.0.0.1:8125/, any key accepted)
// Runs until return is pressed or Ctrl-C.
using System;
using System.Threading;

namespace CosmStub
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            CosmServer server = new CosmServer();
            if (args.Length > 1) server.ApiKey = args[1];
            server.Start(args.Length > 0 ? args[0] : CosmServer.DefaultPrefix);
            Console.WriteLine("Cosm stand-in listening on " + server.Prefix + " (return or Ctrl-C to stop)");

            ManualResetEvent quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            // With stdin closed (run in the background) only Ctrl-C / SIGINT ends it.
            new Thread(() => { if (Console.In.ReadLine() != null) quit.Set(); }) { IsBackground = true }.Start();
            quit.WaitOne();

            server.Stop();
            Console.WriteLine("Stopped.");
            return 0;
        }
    }
}
