// Stand-in for the outside event manager server (see EventManagerServer.cs).
// Usage: mono EventManager.exe [prefix]   (default http://127.0.0.1:8124/Service/)
// Runs until return is pressed or Ctrl-C.
using System;
using StandIns;

namespace EventManagerStub
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : EventManagerServer.DefaultPrefix;
            EventManagerServer server = new EventManagerServer();
            server.Start(prefix);
            Console.WriteLine("Event manager stand-in listening on " + server.Prefix +
                              " (return or Ctrl-C to stop)");
            LocalHttpListener.WaitForQuit();
            server.Stop();
            Console.WriteLine("Stopped; " + server.Events.Count + " event(s) received.");
            return 0;
        }
    }
}
