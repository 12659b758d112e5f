// Stand-in for the Cosm sensor data feed HTTP API (see CosmServer.cs).
// Usage: mono CosmStub.exe [prefix]   (default http://127.0.0.1:8125/; any API key is accepted)
// Runs until return is pressed or Ctrl-C.
using System;
using StandIns;

namespace CosmStub
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            CosmServer server = new CosmServer();
            server.Start(args.Length > 0 ? args[0] : CosmServer.DefaultPrefix);
            Console.WriteLine("Cosm stand-in listening on " + server.Prefix + " (return or Ctrl-C to stop)");

            LocalHttpListener.WaitForQuit();

            server.Stop();
            Console.WriteLine("Stopped.");
            return 0;
        }
    }
}
