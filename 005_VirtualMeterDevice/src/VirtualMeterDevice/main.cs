/*
 * Runs the virtual meter host as a console program. Main builds a DiscoveryMgr and calls Start,
 * which blocks until the operator presses Enter twice. Start first registers a console control
 * handler. It then reads the gateway setting, creates and starts the discovery manager, and has it
 * discover devices. The first Enter stops the resources and the second stops the discovery
 * manager. When a control event arrives, the handler saves state, stops the discovery manager's
 * device and shuts its devices down, using the same myDiscovery field.
 */
namespace VirtualMeterDevice
{
    using System;
    using System.Runtime.InteropServices;

    using OpenSource.UPnP;
    using System.Configuration;
    using DiscoveryManager;
    using IoTWCFServiceLibrary;


    class main
    {
        static void Main(string[] args)
        {
            // Any exception from the whole run lands here, including those raised while waiting at
            // the console prompts; ReadLine keeps the message on screen until Enter is pressed.
            try
            {
                DiscoveryMgr overallDiscMgr = new DiscoveryMgr();
                overallDiscMgr.Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Unhandled exception occurred:" + ex.Message);
                Console.ReadLine();
            }
        }
    }

    class DiscoveryMgr
    {
        public static bool isclosing = false;

        public enum CtrlTypes : int
        {
            CTRL_C_EVENT = 0,
            CTRL_BREAK_EVENT = 1,
            CTRL_CLOSE_EVENT = 2,
            CTRL_LOGOFF_EVENT = 5,
            CTRL_SHUTDOWN_EVENT = 6
        }

        public delegate bool HandlerRoutine(CtrlTypes CtrlType);
        // A delegate type to be used as the handler routine
        // for SetConsoleCtrlHandler.

        private VirtualMeterDeviceDiscoveryManager myDiscovery;
        // Our local discovery manager

        private static HandlerRoutine myRoutine;
        // The console control handler, kept while it is registered

        [DllImport("Kernel32")]
        public static extern bool SetConsoleCtrlHandler
           (HandlerRoutine Handler, bool Add);

        /// <summary>
        /// The state is saved under the "shutdown" tag before anything is stopped, so it is
        /// recorded while the devices still exist.
        /// </summary>
        public void ShutDownDevices()
        {
            myDiscovery.MemoryService_SaveState("shutdown");
            myDiscovery.StopDevice();
            myDiscovery.ShutDownDevices("");
        }

        public void Start()
        {
            // ******************* Prepare for Ctrl-C or other exit

            myRoutine = ConsoleCtrlCheck;

            // The delegate is held in a static field, so it is not collected while the callback
            // is registered. The result is not checked.
            SetConsoleCtrlHandler(myRoutine, true);

            // ********************************************** Make the discovery manager

            String gateway = ConfigurationManager.AppSettings["gateway"];
            // A missing or empty "gateway" app setting falls back to this host's machine name.
            if (String.IsNullOrEmpty(gateway)) gateway = System.Environment.MachineName;
            
            myDiscovery = new VirtualMeterDeviceDiscoveryManager("17","VirtualMeterDeviceDiscoveryManager", "SyraLio", "urn:schemas-upnp-org:IoTdiscoverymanager:discoverymanager:1");
            myDiscovery.SetGateway(gateway);
            myDiscovery.AddServices();
            // Discovery runs only after the manager has been given its gateway and services and
            // has been started.
            myDiscovery.Start();
            myDiscovery.DiscoverDevices();

            Console.WriteLine("Press return to stop all devices");
            Console.ReadLine();

            try
            {
                // Errors while stopping the resources are swallowed, so the second prompt and the
                // manager shutdown are still reached.
                myDiscovery.StopResources("");
            }
            catch (Exception ex)
            { }

            Console.WriteLine("Press return to stop the discovery manager");
            Console.ReadLine();

            try
            {
                myDiscovery.StopDevice();
                myDiscovery = null;
            }
            catch (Exception ex)
            { }

        }

        /// <summary>
        /// Every listed event, including logoff and shutdown, which share one message, triggers the
        /// same shutdown sequence. Returning true marks each event as handled, so Windows does not
        /// run its default handler, which would end the process on Ctrl+C.
        /// </summary>
        public bool ConsoleCtrlCheck(CtrlTypes ctrlType)
        {
            switch (ctrlType)
            {
                case CtrlTypes.CTRL_C_EVENT:
                    Console.WriteLine("CTRL+C received!");
                    ShutDownDevices();
                    break;
                case CtrlTypes.CTRL_BREAK_EVENT:
                    Console.WriteLine("CTRL+BREAK received!");
                    ShutDownDevices();
                    break;
                case CtrlTypes.CTRL_CLOSE_EVENT:
                    Console.WriteLine("Program being closed!");
                    ShutDownDevices();
                    break;
                case CtrlTypes.CTRL_LOGOFF_EVENT:
                case CtrlTypes.CTRL_SHUTDOWN_EVENT:
                    Console.WriteLine("User is logging off!");
                    ShutDownDevices();
                    break;
            }
            return true;
        }
    }
}
