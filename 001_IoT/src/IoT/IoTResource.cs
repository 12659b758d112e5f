/*
 * Runs a UPnP device that also acts as a generic IoT resource. It registers IoT, memory, location
 * and rule services, and their actions go to the virtual stubs at the end of the class. Device
 * properties are kept as namespaced custom fields in the device description, and selected ones are
 * copied to storage and raised as events. HTTP requests that are not plain UPnP description or
 * control paths go to IoTGet, which serves generated WSDL, XPath matching, forwarding to embedded
 * resources, and a REST view in which services/name/statevariables/... and
 * services/name/actions/... map onto custom fields, stored observations or service actions. SOAP
 * control calls go through Invoke, which runs a local service action or reissues the call through
 * InvokeServiceSync when a redirect endpoint is set. Custom field reads and writes share one lock,
 * the storage manager is created on first use, and services exist only after AddServices or the
 * single Add methods have run.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using OpenSource.UPnP;
using PhysicalResourceManager;
using StorageManager;
using System.Reflection;
using System.Collections;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.ServiceModel;

namespace IoT
{
    /// <summary>
    /// Device class for an IoT Device.
    /// </summary>
    public class IoTResource : UPnPDevice
    {
        /// <summary>
        /// Set by InitiateWebService only after the device web service has been hosted without an
        /// exception, so it stays empty until then and IoTService_GetWSEndpoint returns an empty
        /// string. IoTService_SetProperty("WSEndpoint") can also overwrite it directly.
        /// </summary>
        public string m_wsendpoint = "";
        /// <summary>
        /// Binding name that the three-argument InitiateWebService hands to
        /// IoTDeviceWSHost.StartService. SetDefaultWSBinding ignores null, and an empty value makes
        /// InitiateWebService fall back to "BasicHttp".
        /// </summary>
        public string m_defaultwsbinding = "BasicHttp";
        public object m_internaldevice = null;

        public string m_remoteaddress = "";
        /// <summary>
        /// Created on first use by PublishEvent and bound to this device there. ResetError calls it
        /// directly, so an event must have been published before an error is reset.
        /// </summary>
        public PhysicalResourceManager.PhysicalResourceManager m_resourcemanager = null;
        /// <summary>
        /// Kept in step with the "gateway" custom field: SetGateway and
        /// IoTService_SetProperty("gateway") update both.
        /// </summary>
        public string m_gateway = "";
        public string m_IoTid;
        /// <summary>
        /// Also written as the "IoTresourceid" custom field. IoTGetFromEmbedded and
        /// GetEmbeddedIoTResourcesFriendlyName read that field to find and list embedded resources,
        /// and the four-argument constructor sets it to the friendly name.
        /// </summary>
        public string m_IoTresourceid;
        public string m_DACEndpoint = "";
        /// <summary>
        /// An empty string means no error, and IoTService_GetHasError tests exactly that.
        /// ReportError replaces the text, IoTService_SetProperty("errormessage") appends to it with
        /// a semicolon, and ResetError clears it.
        /// </summary>
        public string m_errormessage;
        public string m_securityinfo = "";
        /// <summary>
        /// XSL stylesheet that every "?wsdl" GET loads to turn the merged service descriptions into
        /// a WSDL document. The "wsdltransform" application setting overrides this default in the
        /// constructor, and SetWSDLTransform replaces it later.
        /// </summary>
        public string m_wsdltransform = "c:\\IoTdevices\\IoT_scpd2wsdl.xsl";
        /// <summary>
        /// Holds the same text as the "status" custom field; IoTService_SetStatus writes both
        /// together, and IoTService_GetStatus returns this copy.
        /// </summary>
        public string m_status;
        public int m_currentpowerconsumption = 0;
        public int m_maxpowerconsumption = 0;
        public bool m_onbattery = false;
        public int m_remainingbatterylevel = 0;
        public int m_remainingbatterytime = 0;
        public string m_activetime = "";
        public int m_standbytime = 0;
        public int m_totalenergyconsumption = 0;
        public int m_energyconsumption = 0;
        /// <summary>
        /// Object hosted by InitiateWebService. IoTService_StopWS and IoTService_Stop pass it to
        /// IoTDeviceWSHost.StopService.
        /// </summary>
        public object m_webservice;
        /// <summary>
        /// Address of the per-device service started by InitiateIoTWSWebService. Unlike
        /// m_wsendpoint it always uses the plain http scheme and a path made of "/IoTdevice/" and
        /// the unique device name.
        /// </summary>
        public string m_IoTwsendpoint;
        public object m_IoTwebservice;
        public string m_energywsendpoint;
        public object m_energywebservice;
        /// <summary>
        /// Property names whose changes raise a deviceStateChanged event from
        /// AddCustomFieldInDescription. Null means none, and no event is raised for any name until
        /// the "IoTidStaticWS" custom field has a value.
        /// </summary>
        public string[] m_eventvariables = null;
        /// <summary>
        /// Property names treated as observations: their "IoT" custom fields live in the
        /// "IoTObservation" namespace, and every write is also stored with a time. Null means no
        /// log variables; MemoryService_LogProperty, StartModelLog and StopModelLog grow and shrink
        /// the array.
        /// </summary>
        public string[] m_logvariables = null;
        public Dictionary<string, string> m_logmodels = new Dictionary<string, string>(); // log model per key, comma separated properties
        /// <summary>
        /// Replaced through SetEventManagerUrl, which ignores null.
        /// </summary>
        public string m_eventmanagerurl = "http://127.0.0.1:8124/Service";
        /// <summary>
        /// Endpoint given to the network manager proxy in RemoveIoTID; an empty string keeps the
        /// proxy's own default address. SetNetworkManagerUrl also publishes it as the
        /// "networkmanager" field.
        /// </summary>
        public string m_networkmanagerurl = "http://localhost:8082/axis/services/NetworkManagerApplication";
        /// <summary>
        /// SetDiscoveryMode also writes "IoTid" and "silent" here. AddIoTService skips the IoT
        /// service for "no" and "silent", and the initial empty value counts as enabled.
        /// </summary>
        public string m_IoTservicediscoverymode = ""; // discover IoTservices automatically, values: no, yes
        public string m_powerservicediscoverymode = ""; // discover power service automatically, values: no, yes
        public string m_deviceservicediscoverymode = ""; // discover device service automatically, values: no, yes, [services]
        /// <summary>
        /// When true, Stop asks the network manager to remove every id in m_IoTids.
        /// </summary>
        public bool m_removehidsonstop = false;
        /// <summary>
        /// Prefix, host, port, base address and optional suffix are concatenated in
        /// InitiateWebService in that order. The port keeps its leading colon because nothing is
        /// inserted between host and port.
        /// </summary>
        public string m_wsprefix = "http://";
        public string m_wsport = ":8080";
        public string m_wssuffix = "";
        public string m_wsdl = "";
        /// <summary>
        /// RemoveIoTID called with an empty id removes every entry of this list from the network
        /// manager, one call per entry.
        /// </summary>
        public List<string> m_IoTids = null; // list of IoTids for Addresses, used in discovery
        public Dictionary<string, string> m_servicehids = null; // dictionary of hid's per service

        /// <summary>
        /// Device timer created by StartTimer. Each tick calls Timer_Tick and then the overridable
        /// DeviceTick; Dispose disposes it.
        /// </summary>
        public Timer m_timer;
        /// <summary>
        /// Created by SetEnergyPolicyEnforcement("yes") and fires every minute into Minute_Tick,
        /// which handles the day change and the policy check. Dispose disposes it.
        /// </summary>
        public Timer m_minutetimer;
        public EnergyPolicy m_energypolicy = null;
        public EnergyProfile m_energyprofile = null;
        public string m_energyprofileurl = "";
        /// <summary>
        /// Set by SetEnergyPolicyEnforcement, which also starts the minute timer when it switches
        /// enforcement on.
        /// </summary>
        public bool m_energypolicyenforcement = false;
        public string m_remaininglifetime = null;
        public string m_startcost = null;
        public string m_shutdowncost = null;
        /// <summary>
        /// Reset to zero by NewDay at each change of date.
        /// </summary>
        public int m_numberons = 0;
        /// <summary>
        /// Date part only. Minute_Tick compares it with today's date on every tick to notice
        /// midnight.
        /// </summary>
        public DateTime m_currentdate;

        /// <summary>
        /// Serializes all custom field reads and writes that go through the two overrides below. A
        /// C# lock can be taken again by the thread that holds it, so the read inside
        /// AddCustomFieldInDescription does not block on the write it is part of.
        /// </summary>
        private Object m_IoTdevicelock = new Object();
        public string m_servicesgetfilter = ""; // used to applied a default filter on GET services.xml
        public string m_propertynamespace = "IoT"; // namespace for IoT properties
        /// <summary>
        /// Created on first use by most methods that write to storage, keyed by the friendly name
        /// at that moment.
        /// </summary>
        public ILocalStorageManager m_storagemanager = null;
        public Boolean disposed = false;

        /// <summary>
        /// Extension namespaces in registration order. GetExtensionObjects walks this list because
        /// XsltArgumentList only looks extension objects up by URI and cannot list them.
        /// </summary>
        protected List<string> xsltNamespaceUri;
        /// <summary>
        /// Passed to the XslCompiledTransform constructor only when LoadRulesFile(string) has to
        /// create the transform itself.
        /// </summary>
        private bool xsltDebug = true;
        /// <summary>
        /// Compiled rule stylesheet. AddRuleService creates it empty, the file-based LoadRulesFile
        /// replaces it, and LoadRulesFile(string) reloads it in place.
        /// </summary>
        private XslCompiledTransform rulesFile = null;
        /// <summary>
        /// Text of the last rule set that LoadRulesFile(string) compiled; RuleService_GetRuleSet
        /// returns it.
        /// </summary>
        private string m_ruleset = "";
        /// <summary>
        /// Extension objects offered to the rule stylesheet. AddRuleService creates the list; until
        /// then the rules are transformed without extensions.
        /// </summary>
        private XsltArgumentList xsltArgumentList = null;

        public IoTResource(string IoTID, string name, string vendor, string deviceURN)
            : 
            base(1800,1.0,@"\")
        {
            AssemblyResolver.HandleUnresolvedAssemblies();

            // Sets the variable for this process only, and only when running on Mono with the
            // variable not already set to "yes".
            if (IsRunningOnMono()
                && (Environment.GetEnvironmentVariable("MONO_STRICT_MS_COMPLIANT") != "yes"))
                Environment.SetEnvironmentVariable("MONO_STRICT_MS_COMPLIANT", "yes");
                
            // The "wsport" setting replaces the default port text as it stands, so it must include
            // the colon, for example ":9090".
            String wsport = ConfigurationSettings.AppSettings["wsport"];
            if (!String.IsNullOrEmpty(wsport))
                m_wsport = wsport;
            // A missing or empty "wsdltransform" setting keeps the default stylesheet path.
            String wsdltransform = ConfigurationSettings.AppSettings["wsdltransform"];
            if (!String.IsNullOrEmpty(wsdltransform))
                m_wsdltransform = wsdltransform;

            // FriendlyName must be set before the status call below, because the first
            // OutputToConsole creates the storage manager keyed by this name.
            this.FriendlyName = name;
            // Manufacturer, model and presentation values set here are what the devicemeta REST
            // service reads back and what SetServiceStateVariableValue can overwrite.
            Manufacturer = vendor;
            ManufacturerURL = "http://www.vendor.example";
            ModelName = name;
            ModelDescription = "Generic IoT Device";
            ModelNumber = "1";

            this.HasPresentation = true;
            // Relative path "services", which IoTGet answers with the REST list of services.
            this.PresentationURL = "services";
            this.DeviceURN = deviceURN;

            // Runs while m_storagemanager is still null, so its log line goes through
            // OutputToConsole's creation of a storage manager. The status also becomes the first
            // "status" custom field.
            IoTService_SetStatus("initiated");

            // Virtual call from the constructor: an override in a derived class runs before that
            // class's own constructor body has set its fields.
            this.SetIoTResourceId(this.FriendlyName);

            if (m_energypolicyenforcement)
            {
                m_minutetimer = new System.Threading.Timer(new System.Threading.TimerCallback(this.Minute_Tick));
                m_minutetimer.Change(60000, 60000); // 60 sec.
            }

            this.m_IoTid = IoTID;

            this.m_errormessage = "";

            // Both collections are created only here; the parameterless constructor leaves them
            // null.
            this.m_IoTids = new List<string>();
            this.m_servicehids = new Dictionary<string, string>();
            // Starting date for the day-change test in Minute_Tick.
            this.m_currentdate = DateTime.Now.Date;
            // Replaces the storage manager that OutputToConsole created with the one from the
            // overridable CreateStorageManager, so a derived class can supply its own.
            this.m_storagemanager = this.CreateStorageManager(this.FriendlyName);
            // Creation time in the local time's default string format, stored in the "IoT"
            // namespace.
            this.AddCustomFieldInDescription("IoTcreationtime", System.DateTime.Now.ToString(), "IoT");
            // Reads back the snapshot that Dispose saved under the same "shutdown" key and
            // restores its IoTlocation fields as custom fields.
            MemoryService_ReloadState("shutdown");

        }

        /// <summary>
        /// Constructor.
        /// </summary>

        public IoTResource()
            : base()
        {
            AssemblyResolver.HandleUnresolvedAssemblies();
            // No storage manager is created here. The status call below makes OutputToConsole
            // create one keyed by this name.
            this.FriendlyName = "Generic IoT UPnP Device";
            this.IoTService_SetStatus("Started");
            this.m_errormessage = "";


        }

        public static bool IsRunningOnMono()
        {
            // Mono defines a type named Mono.Runtime; on other runtimes Type.GetType returns null
            // for this name.
            return Type.GetType("Mono.Runtime") != null;
        }

        // free resources
        //memory service uses SOAP and cause problems when calling back through EventHandlers
        //and subsequent SOAP proxies are created and destroyed.
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // A second Dispose call does nothing.
            if (disposed)
                return;

            // Managed cleanup runs only on an explicit Dispose. Stop saves the "Stopped" snapshot
            // first, the timers are disposed so no tick runs afterwards, and the final "shutdown"
            // snapshot is what the four-argument constructor reloads.
            if (disposing)
            {
                this.Stop();
                if (m_timer != null)
                    m_timer.Dispose();
                if (m_minutetimer != null)
                    m_minutetimer.Dispose();
                
                this.MemoryService_SaveState("shutdown");
            }
            disposed = true;
        }
        #endregion

        public virtual void SetIoTResourceId( string theid)
        {
            // The id is also published as the "IoTresourceid" custom field, which is what routing
            // to embedded resources compares against.
            m_IoTresourceid = theid;
            this.AddCustomFieldInDescription("IoTresourceid", theid, "IoT");
        }

        /// <summary>
        /// Add the IoTService to the device.
        /// </summary>
        public virtual void AddIoTService()
        {
            // only need if the system is configured to be discovered by services
            if ( (m_IoTservicediscoverymode != "no")
                 &&(m_IoTservicediscoverymode != "silent"))
            {
                // create service
                DvIoTService iotservice = new DvIoTService();

                // add delegates
                iotservice.External_GetErrorMessage = new DvIoTService.Delegate_GetErrorMessage(
                    IoTService_GetErrorMessage);

                // Reached only when the IoT discovery mode is neither "no" nor "silent". The
                // initial empty mode counts as enabled, so SetDiscoveryMode must run before
                // AddServices to suppress this service. The delegates set above and here are wired
                // in every mode; the branches below remove actions or add more handlers.
                iotservice.External_GetHasError = new DvIoTService.Delegate_GetHasError(
                    IoTService_GetHasError);

                iotservice.External_GetIoTID = new DvIoTService.Delegate_GetIoTID(
                    IoTService_GetIoTID);

                iotservice.External_GetStatus = new DvIoTService.Delegate_GetStatus(
                    IoTService_GetStatus);

                iotservice.External_SetIoTID = new DvIoTService.Delegate_SetIoTID(
                    IoTService_SetIoTID);

                iotservice.External_SetStatus = new DvIoTService.Delegate_SetStatus(
                    IoTService_SetStatus);

                iotservice.External_GetDiscoveryInfo = new DvIoTService.Delegate_GetDiscoveryInfo(
                    IoTService_GetDiscoveryInfo);

                iotservice.External_SetDACEndpoint = new DvIoTService.Delegate_SetDACEndpoint(
                    IoTService_SetDACEndpoint);

                iotservice.External_SetProperty = new DvIoTService.Delegate_SetProperty(
                    IoTService_SetProperty);

                iotservice.External_GetProperty = new DvIoTService.Delegate_GetProperty(
                    IoTService_GetProperty);

                iotservice.External_GetSecurityInfo = new DvIoTService.Delegate_GetSecurityInfo(
                    IoTService_GetSecurityInfo);

                iotservice.External_Stop = new DvIoTService.Delegate_Stop(
                    IoTService_Stop);

                // if discovery manager, default configuration is to include even more functionality 
                if (DeviceURN.Contains("discoverymanager"))
                {
                    // For a device whose URN contains "discoverymanager" (case-sensitive), the
                    // query and status actions are taken out of the published service description
                    // and the discovery and web service handlers are wired instead.
                    iotservice.GetUPnPService().RemoveMethod("SetIoTID");
                    iotservice.GetUPnPService().RemoveMethod("GetErrorMessage");
                    iotservice.GetUPnPService().RemoveMethod("GetIoTID");
                    iotservice.GetUPnPService().RemoveMethod("GetStatus");
                    iotservice.GetUPnPService().RemoveMethod("SetStatus");
                    iotservice.GetUPnPService().RemoveMethod("GetHasError");
                    iotservice.GetUPnPService().RemoveMethod("GetDiscoveryInfo");
                    iotservice.GetUPnPService().RemoveMethod("GetSecurityInfo");
                    
                    // Handlers for ResolveDevice and DiscoverDevices are wired only in this
                    // branch. The default branch leaves them without handlers but keeps them in
                    // the description.
                    iotservice.External_CreateWS = new DvIoTService.Delegate_CreateWS(
                        IoTService_CreateWS);

                    iotservice.External_GetWSEndpoint = new DvIoTService.Delegate_GetWSEndpoint(
                        IoTService_GetWSEndpoint);

                    iotservice.External_GetWSDL = new DvIoTService.Delegate_GetWSDL(
                        IoTService_GetWSDL);



                    iotservice.External_ResolveDevice = new DvIoTService.Delegate_ResolveDevice(
                        IoTService_ResolveDevice);


                    iotservice.External_DiscoverDevices = new DvIoTService.Delegate_DiscoverDevices(
                        IoTService_DiscoverDevices);

                    iotservice.External_GetDACEndpoint = new DvIoTService.Delegate_GetDACEndpoint(
                        IoTService_GetDACEndpoint);

                    iotservice.External_GetIoTWSEndpoint = new DvIoTService.Delegate_GetIoTWSEndpoint(
                        IoTService_GetIoTWSEndpoint);



                }
                else if (m_IoTservicediscoverymode == "IoTid")
                {
                    // In "IoTid" mode nearly every action is removed from the description.
                    // GetIoTID is not in this list, so it stays available, bound above to
                    // IoTService_GetIoTID.
                    iotservice.GetUPnPService().RemoveMethod("SetIoTID");
                    iotservice.GetUPnPService().RemoveMethod("GetErrorMessage");
                    iotservice.GetUPnPService().RemoveMethod("GetStatus");
                    iotservice.GetUPnPService().RemoveMethod("SetStatus");
                    iotservice.GetUPnPService().RemoveMethod("SetDACEndpoint");
                    iotservice.GetUPnPService().RemoveMethod("GetDACEndpoint");
                    iotservice.GetUPnPService().RemoveMethod("GetIoTWSEndpoint");
                    iotservice.GetUPnPService().RemoveMethod("GetHasError");
                    iotservice.GetUPnPService().RemoveMethod("ResolveDevice");
                    iotservice.GetUPnPService().RemoveMethod("DiscoverDevices");
                    iotservice.GetUPnPService().RemoveMethod("GetWSEndpoint");
                    iotservice.GetUPnPService().RemoveMethod("GetWSDL");
                    iotservice.GetUPnPService().RemoveMethod("CreateWS");
                    iotservice.GetUPnPService().RemoveMethod("GetDiscoveryInfo");
                    
                    iotservice.GetUPnPService().RemoveMethod("GetSecurityInfo");
                    iotservice.GetUPnPService().RemoveMethod("GetProperty");
                    iotservice.GetUPnPService().RemoveMethod("SetProperty");
                    iotservice.GetUPnPService().RemoveMethod("Stop");
                    iotservice.GetUPnPService().RemoveMethod("StopIoTWS");
                    iotservice.GetUPnPService().RemoveMethod("StopWS");

                }
                else
                {
                    // Default mode: all actions stay, and the web service management actions get
                    // their handlers here.
                    iotservice.External_GetWSEndpoint = new DvIoTService.Delegate_GetWSEndpoint(
                        IoTService_GetWSEndpoint);

                    iotservice.External_GetWSDL = new DvIoTService.Delegate_GetWSDL(
                        IoTService_GetWSDL);

                    iotservice.External_CreateWS = new DvIoTService.Delegate_CreateWS(
                        IoTService_CreateWS);

                    iotservice.External_StopWS = new DvIoTService.Delegate_StopWS(
                        IoTService_StopWS);

                    iotservice.External_StopIoTWS = new DvIoTService.Delegate_StopIoTWS(
                        IoTService_StopIoTWS);

                    iotservice.External_GetDACEndpoint = new DvIoTService.Delegate_GetDACEndpoint(
                        IoTService_GetDACEndpoint);

                    iotservice.External_GetIoTWSEndpoint = new DvIoTService.Delegate_GetIoTWSEndpoint(
                        IoTService_GetIoTWSEndpoint);
                }

                // The service is added only in the three cases above; with "no" or "silent" the
                // device publishes no IoT service at all.
                AddService(iotservice);
            }
        }


        /// <summary>
        /// Add the LocationService to the device.
        /// </summary>
        public virtual void AddLocationServices()
        {
            // create service
            DvLocationService loc = new DvLocationService();

            // add delegates

            loc.External_GetCurrentPosition = new DvLocationService.Delegate_GetCurrentPosition(
               LocationService_GetCurrentPosition);

            // Each location action is handled by a LocationService_ stub that keeps its value as a
            // custom field in the "IoTlocation" namespace.
            loc.External_GetLocationModel = new DvLocationService.Delegate_GetLocationModel(
                LocationService_GetLocationModel);

            loc.External_GetLocationProperty = new DvLocationService.Delegate_GetLocationProperty(
                LocationService_GetLocationProperty);

            loc.External_SetCurrentPosition = new DvLocationService.Delegate_SetCurrentPosition(
                LocationService_SetCurrentPosition);

            loc.External_SetLocationModel = new DvLocationService.Delegate_SetLocationModel(
                LocationService_SetLocationModel);

            loc.External_SetLocationProperty = new DvLocationService.Delegate_SetLocationProperty(
                LocationService_SetLocationProperty);

            AddService(loc);

        }

        /// <summary>
        /// Add the Memory Services to the device.
        /// </summary>
        public virtual void AddMemoryServices()
        {
            // create service
            DvMemoryService memory = new DvMemoryService();

            // add delegates
            memory.External_GetLogModel = new DvMemoryService.Delegate_GetLogModel(
                   MemoryService_GetLogModel);

            // Handlers are the MemoryService_ stubs, which keep log models in memory and keep
            // state and logs in the storage manager.
            memory.External_LogProperty = new DvMemoryService.Delegate_LogProperty(
                MemoryService_LogProperty);

            memory.External_ReloadState = new DvMemoryService.Delegate_ReloadState(
                MemoryService_ReloadState);

            memory.External_RetrieveEventLog = new DvMemoryService.Delegate_RetrieveEventLog(
                MemoryService_RetrieveEventLog);

            memory.External_RetrieveModelLog = new DvMemoryService.Delegate_RetrieveModelLog(
                MemoryService_RetrieveModelLog);

            memory.External_RetrievePropertyLog = new DvMemoryService.Delegate_RetrievePropertyLog(
                MemoryService_RetrievePropertyLog);

            memory.External_SaveState = new DvMemoryService.Delegate_SaveState(
                MemoryService_SaveState);

            memory.External_SetLogModel = new DvMemoryService.Delegate_SetLogModel(
                MemoryService_SetLogModel);

            memory.External_StartModelLog = new DvMemoryService.Delegate_StartModelLog(
                MemoryService_StartModelLog);

            memory.External_StopModelLog = new DvMemoryService.Delegate_StopModelLog(
                MemoryService_StopModelLog);

            AddService(memory);

        }

        /// <summary>
        /// Add the services to the device
        /// </summary>
        public virtual void AddServices()
        {
            
            // add the common iot device service
            this.AddIoTService();

            // add memory service
            this.AddMemoryServices();

            // add location services
            this.AddLocationServices();

            // Added last. Besides the service, AddRuleService creates the XSLT argument list and
            // the extension objects that rule evaluation and GetExtensionObjects use.
            this.AddRuleService();
        }

        // ******************** utility functions************

        /// <summary>
        /// Output string to console
        /// </summary>
        /// <param name="message">message </param>
        public virtual void OutputToConsole(string message)
        {
            // Every message is echoed with the local time and friendly name before it is stored.
            Console.WriteLine("At " + DateTime.Now.ToString() + ", " + this.FriendlyName + ":" + message);

            // Created here on first use because the constructor logs before it assigns
            // m_storagemanager.
            if (m_storagemanager == null)
            {
                
                m_storagemanager = DeviceStorageManager.GetDeviceStorageManager(FriendlyName);
            }
            
            // Storage failures are only printed and never passed to ReportError. ReportError
            // itself calls this method, so reporting from here could call back into this method
            // without end.
            try
            {
                SaveToLog(FriendlyName, message);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
            }
            

        }

        /// <summary>
        /// Discover other devices
        /// </summary>
        public virtual void DiscoverDevices()
        {
            // The default only logs; derived devices override it to search for other devices.
            OutputToConsole("IoTService_DiscoverDevices_IoTdevice()");
        }

        /// <summary>
        /// Resolve another device
        /// </summary>
        /// <param name="UDN">another ioot device</param>
        /// <param name="resolvemessage">message</param>
        public virtual void ResolveDevice(string UDN, string resolvemessage)
        {
            // The default only logs; derived devices override it to resolve the given device.
            OutputToConsole("IoTService_ResolveDevice_IoTdevice()");
        }

        /// <summary>
        /// Create web service
        /// </summary>
        /// <returns>web service wsdl urls separated by blanks</returns>
        public virtual string CreateWS()
        {
            OutputToConsole("IoTService_CreateWS_IoTdevice");

            IoTDevice device;
            // Every embedded device must be an IoTDevice; the cast throws InvalidCastException
            // otherwise and ends the loop with that exception.
            foreach (UPnPDevice thedevice in this.EmbeddedDevices)
            {
                device = (IoTDevice)thedevice;
                device.CreateWS();
            }
            // Always returns an empty string; no WSDL addresses are collected from the embedded
            // devices.
            return "";
        }

        /// <summary>
        /// Adds custom description fields - synchronized
        /// </summary>
        /// <param name="FieldName">field name</param>
        /// <param name="FieldValue">field value</param>
        /// <param name="Namespace">field namespace</param>
        public override void AddCustomFieldInDescription(String FieldName, String FieldValue, String Namespace)
        {
            // The original value, which may be null, is kept for the event and the storage calls;
            // only the copy passed to the base becomes "".
            string val = FieldValue;
            // Null or empty names are ignored without any effect.
            if (FieldName == "" || FieldName == null)
                return;

            // The one alternate name tested here is stored as IoTUDN, so both spellings land in
            // the same field.
            if (FieldName == "hydraUDN")
            {
                FieldName = "IoTUDN";
            } 
            
            lock (m_IoTdevicelock)
            {
                // Only the "IoT" namespace is redirected. After SetLogVariables("temp"), a write
                // of "temp" in the "IoT" namespace is stored under "IoTObservation"; fields in
                // other namespaces keep their namespace.
                if (Namespace == "IoT")
                {
                    try
                    {
                        if (IsLogVariable(FieldName))
                        {
                            Namespace = "IoTObservation";
                        }
                    }
                    catch (Exception et)
                    {
                        
                    }
                }
                // The base write comes first. Events start only once the "IoTidStaticWS" field has
                // a value: each event variable equal to the name then raises deviceStateChanged
                // with the original value. Exceptions from the store or the event are swallowed.
                try
                {
                    if (FieldValue == null)
                        FieldValue = "";

                    base.AddCustomFieldInDescription(FieldName, FieldValue, Namespace);

                    //check if iotid has been set
                    if (this.GetCustomFieldFromDescription("IoTidStaticWS", "IoT") != "")
                    {
                        if (m_eventvariables != null)
                        {
                            foreach (string thevar in m_eventvariables)
                            {
                                if (FieldName == thevar)
                                {
                                    GenerateIoTVariableChanged(FieldName, val);
                                }
                            }
                        }


                    }
               
                }
                catch (Exception et)
                {
                }

                // Log variables are also written to the variable table with the current time and
                // to the storage manager as an observation of this device. Failures are ignored so
                // a storage problem never blocks the field update.
                try
                {
                    if (IsLogVariable(FieldName))
                    {
                        if ( m_storagemanager == null )
                            m_storagemanager = CreateStorageManager(this.FriendlyName);

                        SaveToVarTable(FieldName, val, DateTime.Now);
                        m_storagemanager.Store(new IotEntity().SetId(this.FriendlyName).AddObservation(FieldName, val));
                    }

                }
                catch(Exception e)
                {
                    
                }
            }
        }

        /// <summary>
        /// Get custom description field - synchronized
        /// </summary>
        /// <param name="FieldName">field name</param>
        /// <param name="Namespace">field namespace</param>
        /// <returns>custom field value</returns>
        public override String GetCustomFieldFromDescription(String FieldName, String Namespace)
        {

            // Returns "" when the base lookup throws; otherwise the base result, which can be null
            // for a field that does not exist.
            string Response = "";
            lock (m_IoTdevicelock)
            {
                try
                {
                    // Mirrors the redirection on the write side, so
                    // GetCustomFieldFromDescription("temp", "IoT") reads the IoTObservation copy
                    // of a log variable.
                    if (IsLogVariable(FieldName)
                        && Namespace == "IoT")
                    {
                        Response = base.GetCustomFieldFromDescription(FieldName, "IoTObservation");
                    }
                    else
                        Response = base.GetCustomFieldFromDescription(FieldName, Namespace);

                }
                catch (Exception)
                {
                }
            }
            return Response;
        }



        /// <summary>
        /// Start the device
        /// </summary>
        public virtual void Start()
        {
            // Hands over to the base device's StartDevice; services must already be added.
            this.StartDevice();
        }


        /// <summary>
        /// Stop the device
        /// </summary>
        /// 
        public virtual void Stop()
        {
            // Order matters: the device stops first, then the "Stopped" snapshot is taken before
            // the status changes, so the stored description still holds the previous status.
            // Network manager ids are removed last, and only when m_removehidsonstop is set.
            this.StopDevice();
            
            // when stopping save state
            this.MemoryService_SaveState("Stopped");
            this.IoTService_SetStatus("stopped");

            if (m_removehidsonstop)
                this.RemoveIoTID("");

        }


        /// <summary>
        /// Checks if variable is to be logged - internal
        /// </summary>
        /// <param name="thevar">variable name</param>
        /// <returns>boolean logged</returns>
        public bool IsLogVariable(string thevar)
        {
            // Exact, case-sensitive match; a null list means nothing is logged. SetLogVariables
            // does not trim, so "a, b" yields " b" with its leading space.
            if (m_logvariables != null)
            {
                foreach (string var in m_logvariables)
                {
                    if (thevar == var)
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Checks if variable is event variable - internal
        /// </summary>
        /// <param name="thevar">variable name</param>
        /// <returns>boolean event var</returns>
        public bool IsEventVariable(string thevar)
        {
            // Same rule as IsLogVariable, applied to m_eventvariables.
            if (m_eventvariables != null)
            {
                foreach (string var in m_eventvariables)
                {
                    if (thevar == var)
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;

        }

        /// <summary>
        /// Generate IoTVariable Changed event - internal
        /// </summary>
        /// <param name="IoTvar">event variable name</param>
        /// <param name="IoTvalue">event value</param>
        public virtual void GenerateIoTVariableChanged(string IoTvar, string IoTvalue)
        {
            try
            {

                // Keys and values are parallel arrays. Setting "temp" to "21" sends
                // IoTVariable=temp, IoTVariableValue=21, the device's IoTidStaticWS value and its
                // DeviceURN under topic deviceStateChanged.
                string[] keys = new string[4];
                string[] values = new string[4];

                keys[0] = "IoTVariable";
                values[0] = IoTvar;
                keys[1] = "IoTVariableValue";
                values[1] = IoTvalue;
                keys[2] = "IoTidStaticWS";
                values[2] = GetCustomFieldFromDescription("IoTidStaticWS", "IoT");
                keys[3] = "DeviceURN";
                values[3] = this.DeviceURN;

                this.PublishEvent("deviceStateChanged", keys, values);
            }
            catch (Exception er)
            {
                // PublishEvent catches its own failures, so this only reports exceptions raised
                // while the event is being built.
                ReportError("eventmanager error:" + er.Message);
            }
        }

        
        /// <summary>
        /// Create new event storage manager
        /// </summary>
        /// <param name="storageid">id for storage</param>
        /// <returns>storage manager object</returns>
        public virtual ILocalStorageManager CreateStorageManager(string storageid)
        {
            // Overridable factory that the constructor and AddCustomFieldInDescription use when no
            // storage manager exists yet.
            return DeviceStorageManager.GetDeviceStorageManager(storageid);
            
        }
        

        /// <summary>
        /// Sets log variables for device, comma separated
        /// </summary>
        /// <param name="logvariables">device log variables</param>
        public virtual void SetLogVariables(string logvariables)
        {
            //log variables set in config file
            m_logvariables = logvariables.Split(',');
        }

        /// <summary>
        /// Set Event manager url
        /// </summary>
        /// <param name="url">Event Manager endpoint url</param>
        public virtual void SetEventManagerUrl(string url)
        {
            // Null is ignored, so the previous or default endpoint stays in place.
            if (url != null)
                m_eventmanagerurl = url;


        }


        /// <summary>
        /// Sets network manager url
        /// </summary>
        /// <param name="url">Network Manager endpoint url</param>
        public virtual void SetNetworkManagerUrl(string url)
        {
           // Unlike SetEventManagerUrl, any value including null is accepted, and it is also
           // published as the "networkmanager" field.
           m_networkmanagerurl = url;
            this.AddCustomFieldInDescription("networkmanager", url, "IoT");
        }


        /// <summary>
        /// Set discovery mode. Can be one or several(comma separated) of IoTservice,powerservice,deviceservice,silent
        /// </summary>
        /// <param name="mode">Discovery mode for services</param>
        public virtual void SetDiscoveryMode(string mode)
        {
            // An empty mode changes nothing. Otherwise all three modes are reset to "no" before
            // the list is applied.
            if (mode != "")
            {
                string[] modearray = mode.Split(',');
                m_IoTservicediscoverymode = "no";
                m_powerservicediscoverymode = "no";
                m_deviceservicediscoverymode = "no";
                // Entries are applied in order, so later ones win. "deviceservice,IoTid" gives IoT
                // mode "IoTid", power "no" and device "yes"; "IoTservice,silent" gives "silent"
                // for all three; "silent,IoTservice" gives IoT "yes" and "silent" for the other
                // two. Unknown entries are ignored.
                foreach (string itervar in modearray)
                {
                    if (itervar == "IoTservice")
                        m_IoTservicediscoverymode = "yes";
                    else if (itervar == "IoTid")
                        m_IoTservicediscoverymode = "IoTid";
                    else if (itervar == "powerservice")
                        m_powerservicediscoverymode = "yes";
                    else if (itervar == "deviceservice")
                        m_deviceservicediscoverymode = "yes";
                    else if (itervar == "silent")
                    {
                        m_IoTservicediscoverymode = "silent";
                        m_powerservicediscoverymode = "silent";
                        m_deviceservicediscoverymode = "silent";
                    }
                }

                // The mode string is published as it was given, as the "discoverymode" field.
                this.AddCustomFieldInDescription("discoverymode", mode, "IoT");
            }

        }
        
        /// <summary>
        /// Report error to console
        /// </summary>
        /// <param name="errormessage">error message</param>
        public virtual void ReportError(string errormessage)
        {
            // The field is published before logging, so it is visible even when logging fails.
            m_errormessage = errormessage;
            this.AddCustomFieldInDescription("errormessage", m_errormessage, "IoT");
            try
            {
                OutputToConsole("Error:" + errormessage);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Reset error
        /// </summary>
        public virtual void ResetError()
        {
            m_errormessage = "";
            this.AddCustomFieldInDescription("errormessage", "", "IoT");

            // Uses the resource manager that PublishEvent creates; it must exist before this runs.
            m_resourcemanager.ResetError();
        }

        /// <summary>
        /// Get Dynamic Address Collector endpoint
        /// </summary>
        /// <returns>DAC endpoint</returns>
        public virtual string GetDACEndpoint()
        {
            return m_DACEndpoint;

        }

        /// <summary>
        /// Set Dynamic Address Collector endpoint (should be moved to service implementation)
        /// </summary>
        /// <param name="theDAC">new dynamic address collector endpoint</param>
        /// <returns>current endpoint</returns>
        public virtual string SetDACEndpoint(string theDAC)
        {
            // Returns the current endpoint and leaves it unchanged; IoTService_SetDACEndpoint is
            // the method that stores a new one.
            return m_DACEndpoint;

        }

        /// <summary>
        /// Set default binding for any web service created
        /// </summary>
        /// <param name="binding">new default binding</param>
        public virtual void SetDefaultWSBinding(string binding)
        {
            // A null binding keeps the current one; an empty string is stored and later makes
            // InitiateWebService use "BasicHttp".
            if (binding != null)
                this.m_defaultwsbinding = binding;
        }

        /// <summary>
        /// Get default web sevice binding
        /// </summary>
        /// <returns>default web srvice binding</returns>
        public virtual string GetDefaultWSBinding()
        {
            return this.m_defaultwsbinding;
        }

        /// <summary>
        /// Set device security endpoint
        /// </summary>
        /// <param name="securityinfo">new securityo endpoint</param>
        public virtual void SetSecurityInfo(string securityinfo)
        {
            // Kept both in the field and as the "securityinfo" custom field that
            // IoTService_GetSecurityInfo reads.
            m_securityinfo = securityinfo;
            this.AddCustomFieldInDescription("securityinfo", securityinfo, "IoT");
        }


        /// <summary>
        /// Sets event variables for device, comma separated
        /// </summary>
        /// <param name="eventvariables">device event variables</param>
        public virtual void SetEventVariables(string eventvariables)
        {
            //log variables set in config file
            m_eventvariables = eventvariables.Split(',');
        }

        /// <summary>
        /// Log changes in iot defined variables to database
        /// </summary>
        /// <param name="name">variable name </param>
        /// <param name="ns">namespace</param>
        /// <param name="value">variable value</param>
        public void LogIoTVariableChanged(string name, string ns, string value)
        {
            // Creates the storage manager on first use, keyed by the friendly name, before the
            // write.
            if (m_storagemanager == null)
            {
                m_storagemanager = DeviceStorageManager.GetDeviceStorageManager(FriendlyName);
            }

            m_storagemanager.SaveToVariableChanged(name, ns, value);

        }

        /// <summary>
        /// Get namespace manager from device xml
        /// </summary>
        /// <param name="theDoc">device xml</param>
        /// <returns></returns>
        public XmlNamespaceManager GetIoTNameSpaceManager(XmlDocument theDoc)
        {
            // The prefixes match the namespaces AddCustomFieldInDescription writes, so an XPath
            // such as "//IoT:status" finds the status field in the device description.
            XmlNamespaceManager iotnsMgr = new XmlNamespaceManager(theDoc.NameTable);
            iotnsMgr.AddNamespace("upnp", "urn:schemas-upnp-org:device-1-0");
            iotnsMgr.AddNamespace("IoT", "IoT");
            iotnsMgr.AddNamespace("IoTObservation", "IoTObservation");
            iotnsMgr.AddNamespace("IoTlocation", "IoTlocation");

            return iotnsMgr;
        }

        /// <summary>
        /// check if we have an xPath match in iotdevice and retrieve the device xml
        /// </summary>
        /// <param name="xpath">xpath to check</param>
        /// <returns>full iot device xml if match</returns>
        public virtual XmlDocument GetIoTResourceXmlIfMatch(string xpath)
        {
            XmlDocument theresponsedoc = null;
            
            try
            {
                // current system ns
                theresponsedoc = GetXmlFromBytes(this.GetRootDeviceXML(null));
                
                // A match anywhere in the root description returns the whole document. No match
                // gives null, and an invalid expression or unreadable description is reported and
                // also gives null.
                XmlNode thenode = theresponsedoc.SelectSingleNode(xpath, GetIoTNameSpaceManager(theresponsedoc));
                if (thenode != null)
                {
                    return theresponsedoc;
                }
                else
                    return null;
            }
            catch (Exception e)
            {
                ReportError("IoTWS:" + e.Message);
                
                theresponsedoc = null;
            }
            return null;

        }

        
        /// <summary>
        /// Get device xml
        /// </summary>
        /// <returns>device xml document</returns>
        public virtual XmlDocument GetIoTDeviceXml()
        {
            XmlDocument theresponsedoc = null;
            try
            {
                // A description that cannot be read or parsed is reported and gives null.
                theresponsedoc = GetXmlFromBytes(this.GetRootDeviceXML(null));
            }
            catch (Exception e)
            {
                ReportError("IoTWS:" + e.Message);
                theresponsedoc = null;

            }
            return theresponsedoc;
        }

        /// <summary>
        /// Save device state
        /// </summary>
        /// <param name="statusname">state variable name</param>
        /// <param name="status">state variable value</param>
        public void SaveToStatus(string statusname, string status)
        {
            // The namespace is a fixed base followed by the runtime type name and "/status". State
            // saved by one device class is therefore found by MemoryService_ReloadState only in
            // the same class.
            m_storagemanager.SaveToVariableChanged(statusname, "http://iot.vendor.example/" + this.GetType().ToString()+"/status", status);
        
        }

        /// <summary>
        /// Save device log
        /// </summary>
        /// <param name="devicename">device name</param>
        /// <param name="logmessage">log message</param>
        public void SaveToLog(string devicename, string logmessage)
        {
                // Uses the storage manager without creating it; OutputToConsole, the caller in
                // this class, creates it first.
                m_storagemanager.SaveToVariableChanged("log", "http://iot.vendor.example/" + this.GetType().ToString() + "/log", logmessage);
        }


        /// <summary>
        /// Save variable and value in variable table
        /// </summary>
        /// <param name="variablename"></param>
        /// <param name="value"></param>
        public void SaveToVarTable(string variablename, string value, DateTime theTime)
        {
            // Two writes: the current value in the variable table, and a timestamped history row
            // under the runtime type's "/properties" namespace, which
            // MemoryService_RetrievePropertyLog reads.
            this.m_storagemanager.SaveToVarTable(variablename, value, theTime);
            this.m_storagemanager.SaveToVariableChangedWithTime(variablename, "http://iot.vendor.example/" + this.GetType().ToString() + "/properties", value, theTime);
        }

        /// <summary>
        /// Set whether to remove IoTId:s when a device stops
        /// </summary>
        /// <param name="removehidsonstop">remove iotids when stopping device boolean</param>
        public virtual void SetRemoveHids(bool removehidsonstop)
        {
            m_removehidsonstop = removehidsonstop;
        }

        /// <summary>
        /// Set web service prefix
        /// </summary>
        /// <param name="wsprefix">web service dns name prefix</param>
        public virtual void SetWSPrefix(string wsprefix)
        {
            // The prefix is placed directly before the host, so it must include the scheme
            // separator, as the default does.
            m_wsprefix = wsprefix;
        }

        /// <summary>
        /// Set web service suffix
        /// </summary>
        /// <param name="wssuffix">web service dns name suffix</param>
        public virtual void SetWSSuffix(string wssuffix)
        {
            // A non-empty suffix is appended after the base address with its own slash.
            m_wssuffix = wssuffix;
        }

        /// <summary>
        /// Set web service port
        /// </summary>
        /// <param name="wsport">Web service port</param>
        public virtual void SetWSPort(string wsport)
        {
            // Stored as given and placed directly after the host, so the leading colon is
            // required.
            m_wsport = wsport;
        }
       

        /// <summary>
        /// Initiate the specified webservice binary.
        /// </summary>
        /// <param name="ws">web service implementation</param>
        /// <param name="implementedContract">wsdl contract</param>
        /// <param name="baseaddress">web service baseaddress</param>
        public virtual void InitiateWebService(Object ws, string implementedContract, string baseaddress)
        {
            // An empty default binding falls back to "BasicHttp".
            if (m_defaultwsbinding != "")
                InitiateWebService(ws, implementedContract, baseaddress, this.m_defaultwsbinding);
            else
                InitiateWebService( ws, implementedContract, baseaddress, "BasicHttp" );
        }

        /// <summary>
        /// Initiate the specified webservice binary.
        /// </summary>
        /// <param name="ws">web service implementation</param>
        /// <param name="implementedContract">wsdl contract</param>
        /// <param name="baseaddress">web service baseaddress</param>
        /// <param name="binding">binding to use</param>
        public virtual void InitiateWebService(Object ws, string implementedContract, string baseaddress, string binding)
        {
            // prepare basiaddress
            string ipaddress = "127.0.0.1";
            // All setup is in one try, so the first failure outside the hosting call is reported
            // and the remaining steps, including the IoT web service and embedded devices, are
            // skipped.
            try
            {
                //if ConfigurationSettings.ApplicationSettings["WSEndPointAlwayLocalHost"] is set to "NO" 
                //then the first IPv4 address of the device is used as WSEndpoint, otherwise 127.0.0.1. This is useful when running on VM in which case
                //the VM IP address could be retrieved in some cases, rather than the host IP address
                if ((ConfigurationSettings.AppSettings["WSEndPointAlwayLocalHost"] ?? "").ToUpper() == "NO")
                {
                    // A root device uses its own local endpoints and an embedded device its
                    // parent's. In both cases the first IPv4 address wins, and the loopback
                    // default stays when there is none.
                    if (this.ParentDevice == null)
                    {
                        if (this.LocalIPEndPoints.GetLength(0) > 0)
                        {
                            bool firstfound = false;
                            foreach (IPEndPoint endpoint in this.LocalIPEndPoints)
                            {
                                if (endpoint.AddressFamily == AddressFamily.InterNetwork)
                                    if (!firstfound)
                                    {
                                        firstfound = true;
                                        ipaddress = endpoint.Address.ToString();
                                    }
                            }
                        }
                    }
                    else
                    {
                        bool firstfound = false;
                        foreach (IPEndPoint endpoint in this.ParentDevice.LocalIPEndPoints)
                        {
                            if (endpoint.AddressFamily == AddressFamily.InterNetwork)
                                if (!firstfound)
                                {
                                    firstfound = true;
                                    ipaddress = endpoint.Address.ToString();
                                }
                        }
                    }
                    
                }
                
                // Example: base address "lamp", suffix "v1", the default prefix and port ":8080"
                // with host H give the prefix followed by "H:8080/lamp/v1".
                string wsaddress = this.m_wsprefix + ipaddress + this.m_wsport + "/" + baseaddress;
                Console.WriteLine("BaseAddress:" + wsaddress);

                if (m_wssuffix != "")
                    wsaddress = wsaddress + "/" + m_wssuffix;

                // A null ws skips hosting, but the IoT web service and the embedded devices are
                // still set up below.
                if (ws != null)
                {
                    try
                    {
                        // The endpoint fields and the "wsendpoint" custom field change only after
                        // StartService returns without throwing; a failure is reported and setup
                        // continues.
                        IoTDeviceWSHost.StartService(ws, implementedContract, wsaddress, binding);
                        this.m_webservice = ws;
                        this.m_wsendpoint = wsaddress;
                        this.AddCustomFieldInDescription("wsendpoint", this.m_wsendpoint, "IoT");


                    }
                    catch (Exception e)
                    {
                        ReportError(e.Message);
                    }
                }
                // The IoT web service always uses the plain http scheme, the same host and port,
                // and a path made of "/IoTdevice/" and the unique device name; prefix and suffix
                // are not used.
                wsaddress = "http://" + ipaddress + this.m_wsport + "/IoTdevice/" + this.UniqueDeviceName;
                this.IoTService_SetStatus("web service initiated");
                // Started even when the device web service failed, so the IoT endpoint can exist
                // without m_wsendpoint.
                this.InitiateIoTWSWebService(wsaddress, binding);

                //call create ws for embedded devices
                foreach (UPnPDevice thedevice in this.EmbeddedDevices)
                {
                    // iot ws for embedded device

                    try
                    {
                        // Each embedded device must be an IoTDevice. Failures for one device,
                        // including a failed cast, are ignored so the others still get their web
                        // services.
                        IoTDevice embeddeddevice = (IoTDevice)thedevice;

                        embeddeddevice.CreateWS();
                    }
                    catch (Exception e)
                    {
                    }

                }
            }
            catch (Exception e)
            {
                ReportError(e.Message);
            }
        }

        /// <summary>
        /// Initiate Web Service
        /// </summary>
        /// <param name="baseaddress">program defined</param>
        /// <param name="binding">binding type</param>
        public virtual void InitiateIoTWSWebService(string baseaddress, string binding)
        {
            // The service object gets this device, so its operations act on this resource; the
            // contract name passed to the host is fixed.
            IoTWCFServiceLibrary.IoTDeviceWS theiotwebserviceobject
                = new IoTWCFServiceLibrary.IoTDeviceWS(this);

            IoTDeviceWSHost.StartService(theiotwebserviceobject, "IoTWCFServiceLibrary.IIoTDeviceWSService", baseaddress, binding);
            this.m_IoTwebservice = theiotwebserviceobject;
            this.m_IoTwsendpoint = baseaddress;
        }

       

        /// <summary>
        /// Remove IoTId from Address List - internal
        /// </summary>
        /// <param name="IoTid">iotid for address</param>
        public virtual void RemoveIoTID(String IoTid)
        {

            try
            {

                // A new proxy is created on every call; the configured URL replaces its default
                // only when non-empty.
                NetworkManager.NetworkManagerApplicationService networkmanager = new NetworkManager.NetworkManagerApplicationService();
                if (m_networkmanagerurl != "")
                    networkmanager.Url = m_networkmanagerurl;

                    // An empty id removes every id in m_IoTids, one call each; any other value
                    // removes just that id. The first failure stops the loop and is reported.
                    if (IoTid == "")
                    {
                        if (m_IoTids != null)
                        {
                            foreach (string theid in m_IoTids)
                            {
                                networkmanager.removeHID(theid);
                            }
                        }
                    }
                    else
                        networkmanager.removeHID(IoTid);

            }
            catch (Exception e)
            {
                ReportError("Removing IoTIds:"+e.Message);
            }

        }

      
       
        /// <summary>
        /// Publish events through resourcemanager - internal
        /// </summary>
        /// <param name="topic">event topic</param>
        /// <param name="keys">event keys</param>
        /// <param name="values">event values</param>
        /// <returns>result</returns>
        public virtual bool PublishEvent(string topic, string[] keys, string[] values)
        {
            // Created on first publish and bound to this device.
            if (m_resourcemanager == null)
            {
                m_resourcemanager = new PhysicalResourceManager.PhysicalResourceManager();
                m_resourcemanager.SetIoTDevice(this);
            }

            try
            {
                // The event is recorded as "SENT", with its XML form, only after publishing
                // returns. A failure is reported and the method still returns true.
                m_resourcemanager.PublishEvent(topic, keys, values);
                m_storagemanager.SaveEvent("SENT", topic, m_resourcemanager.EventToXML(topic, keys, values));
            }
            catch (Exception e)
            {
                ReportError("Exception when publishing event:" + topic + " Message:" + e.Message);
            }
            return true;

        }

        /// <summary>
        /// Process event from eventmanager
        /// </summary>
        /// <param name="topic">event topic</param>
        /// <param name="IoTEvent">actual event in xml</param>
        public override void ProcessEvent(string topic, string IoTEvent)
        {
            // Received events are only recorded, under the topic and with their XML; nothing else
            // is done with them here.
            if (m_storagemanager == null)
            {
                m_storagemanager = DeviceStorageManager.GetDeviceStorageManager(FriendlyName);
            }
            m_storagemanager.SaveEvent("RECIEVED", topic, IoTEvent);
        }

        /// <summary>
        /// Set IoT UDN for device
        /// </summary>
        /// <param name="application">application name</param>
        /// <param name="id">application unique id</param>
        public virtual void SetIoTUDN(string application, string id)
        {
            // ("app", "42") stores "app:42"; an empty application stores "42" alone.
            if ( application == "")
                this.AddCustomFieldInDescription("IoTUDN", id, "IoT");
            else
                this.AddCustomFieldInDescription("IoTUDN", application + ":" + id, "IoT");

        }


        /// <summary>
        /// Set gateway
        /// </summary>
        /// <param name="gateway">gateway name</param>
        public virtual void SetGateway(string gateway)
        {
            m_gateway = gateway;
            this.AddCustomFieldInDescription("gateway", m_gateway, "IoT");
        }

        /// <summary>
        /// Get gateway
        /// </summary>
        /// <returns>gateway name</returns>
        public virtual string GetGateway()
        {
            return m_gateway;
        }

        /// <summary>
        /// Set transform file for wsdl
        /// </summary>
        /// <param name="transformfile">transformfile for webservice</param>
        public virtual void SetWSDLTransform(string transformfile)
        {
            m_wsdltransform = transformfile;
        }

        /// <summary>
        /// Get transform file for wsdl
        /// </summary>
        /// <returns>transform file for webservice</returns>
        public virtual string GetWSDLTransform()
        {
            return m_wsdltransform;
        }

        public virtual void SetEnergyPolicyEnforcement(string enforcement)
        {
            // Only the exact text "yes" enables enforcement. Any previous minute timer is disposed
            // before a new one starts, so repeated calls keep a single timer.
            if (enforcement == "yes")
            {
                m_energypolicyenforcement = true;
                if (m_minutetimer != null)
                    m_minutetimer.Dispose();
                m_minutetimer = new System.Threading.Timer(new System.Threading.TimerCallback(this.Minute_Tick));
                m_minutetimer.Change(60000, 60000); // 60 sec.
            }
            else
                m_energypolicyenforcement = false;
        }

        /// <summary>
        /// timer tick
        /// </summary>
        /// <param name="obj">object</param>
        /// 
       
        public void Timer_Tick(object obj)
        {
            // Called on a thread pool thread by m_timer; all device-specific work is in
            // DeviceTick.
            this.DeviceTick(obj);
        }

        private void Minute_Tick(Object obj)
        {
            // The first tick after the date changes runs NewDay, which also moves m_currentdate to
            // today, so it runs once per day.
            if (DateTime.Now.Date != m_currentdate)
            {
                this.NewDay();

            }
            // Runs every minute whether or not the day changed.
            this.CheckEnergyPolicyViolation();
        }

        /// <summary>
        /// device tick for timer
        /// </summary>
        /// device implementation can be added in inherited wind class
        /// <param name="obj">object</param>
        public virtual void DeviceTick(Object obj)
        {

        }

        /// <summary>
        /// Start check timer
        /// </summary>
        /// <param name="mseconds">repeat interval in milliseconds</param>
        public virtual void StartTimer(int mseconds)
        {
            // The first tick comes after one interval, then one per interval. Callbacks run on
            // thread pool threads, so DeviceTick can run at the same time as service calls.
            m_timer = new System.Threading.Timer(new System.Threading.TimerCallback(this.Timer_Tick));
            m_timer.Change(mseconds,mseconds);
        }

        public virtual void NewDay()
        {
            // Resets the daily counter, moves to today's date and stores a snapshot under the key
            // "NewDay".
            this.m_numberons = 0;
            this.m_currentdate = DateTime.Now.Date;
            this.MemoryService_SaveState("NewDay");
        }

        /// <summary>
        /// Check periodically if policy violation has occurred
        /// </summary>
        public virtual void CheckEnergyPolicyViolation()
        {

        }

        /// <summary>
        /// Device search includes  IoT devices if ssdp search is specified using
        /// the correct search criteria in this scenario SSDP:udn or IoTssdp:udn
        /// </summary>
        /// <param name="ST">search criteria</param>
        /// <param name="Location">location</param>
        /// <param name="ResponseList">Expiration timeout</param>
        public override void ContainsSearchTarget(String ST, String Location, ArrayList ResponseList)
        {
            // Only search targets starting with "IoTssdp:" are handled here; all others go to the
            // base search.
            if (ST.StartsWith("IoTssdp:"))
            {
                HTTPMessage resp;
                String MyST = "";
                

                MyST = ST.Substring(8);
                if (MyST != "*" && MyST != "all")
                {
                    // check if the xpath of the search is equal to a ssdp ST
                    // check for this particular iot device
                    // first check if any of the predefined attributead of device match

                    XmlDocument ifmatch = GetIoTResourceXmlIfMatch(MyST);
                    if (ifmatch == null)
                        return;
                }
              

                // Two responses are added, one for the device's uuid and one for its device URN,
                // both with the device's expiration timeout as cache age.
                resp = new HTTPMessage();
                resp.StatusCode = 200;
                resp.StatusData = "OK";
                resp.AddTag("ST", "uuid:" + UniqueDeviceName);
                resp.AddTag("USN", "uuid:" + UniqueDeviceName);
                resp.AddTag("Location", Location);
                resp.AddTag("Server", "Windows NT/5.0, UPnP/1.0");
                resp.AddTag("EXT", "");
                resp.AddTag("Cache-Control", "max-age=" + ExpirationTimeout.ToString());
                ResponseList.Add(resp);

                resp = new HTTPMessage();
                resp.StatusCode = 200;
                resp.StatusData = "OK";
                resp.AddTag("ST", DeviceURN);
                resp.AddTag("USN", "uuid:" + UniqueDeviceName + "::" + DeviceURN);
                resp.AddTag("Location", Location);
                resp.AddTag("Server", "Windows NT/5.0, UPnP/1.0");
                resp.AddTag("EXT", "");
                resp.AddTag("Cache-Control", "max-age=" + ExpirationTimeout.ToString());
                ResponseList.Add(resp);

            }
            else
                base.ContainsSearchTarget(ST, Location, ResponseList);
        }

        /// <summary>
        /// Internal invoke
        /// </summary>
        /// <param name="Control">serviceurn</param>
        /// <param name="XML">xmlrequest</param>
        /// <param name="SOAPACTION">method name</param>
        /// <param name="WebSession">http session</param>
        /// <returns>invokation result</returns>
        public override HTTPMessage Invoke(string Control, string XML, string SOAPACTION, HTTPSession WebSession)
        {
            // Calls with no control path, or one containing "?wsdl", are addressed by service type
            // and routed through IoTInvoke.
            if (Control == "" || Control.Contains("?wsdl"))
            {
                string servicecontrolurl = "_urn:upnp-org:serviceId:1_control";
                // SOAPACTION is a double quote, the service URN, '#', the action and a closing
                // quote. Keeping the part before '#' and dropping the leading quote leaves the
                // URN, so a SaveState call on the memory service yields
                // "urn:schemas-upnp-org:memoryservice:1".
                string[] parts = SOAPACTION.Split('#');
                string urn = parts[0];
                urn = urn.Substring(1);
                // Every service is checked and the last one with that URN wins; when none matches,
                // the fixed control path of the IoT service is used.
                for (int i = 0; i < Services.Length; i++)
                {
                    if (Services[i].ServiceURN == urn)
                        servicecontrolurl = Services[i].ControlURL;

                }
                return IoTInvoke(servicecontrolurl, XML, SOAPACTION, WebSession);
            }
            else
            {
                // Calls with a control path are dispatched by that path in Invoke2.
                return Invoke2(Control, XML, SOAPACTION, WebSession);
            }
        }

        /// <summary>
        /// Internal invoke
        /// </summary>
        /// <param name="Control">service urn</param>
        /// <param name="XML">xml request</param>
        /// <param name="SOAPACTION">method name</param>
        /// <param name="WebSession">http session</param>
        /// <returns>invokation result</returns>
        public virtual HTTPMessage Invoke2(string Control, string XML, string SOAPACTION, HTTPSession WebSession)
        {

            string MethodName = "";
            ArrayList InArgs = new ArrayList();

            //Parse the XML and get the arguments

            XmlTextReader parser = new XmlTextReader(new StringReader(XML));
            // Walks Envelope, Body and the action element. Each child up to the closing action
            // element becomes a string argument, in document order.
            parser.Read();
            parser.MoveToContent();
            if (parser.LocalName == "Envelope")
            {
                parser.Read();
                parser.MoveToContent();
                if (parser.LocalName == "Body")
                {
                    parser.Read();
                    parser.MoveToContent();
                    MethodName = parser.LocalName;
                    parser.Read();
                    parser.MoveToContent();

                    while (parser.LocalName != MethodName && parser.LocalName != "Envelope" && parser.LocalName != "Body")
                    {
                        UPnPArgument a = new UPnPArgument(parser.LocalName, parser.ReadString());

                        InArgs.Add(a);
                        // Advances only when ReadString stopped on an end tag or an empty element,
                        // so the next loop test sees the next argument.
                        if (parser.LocalName == "" || parser.IsStartElement() != true || parser.IsEmptyElement == true)
                        {
                            parser.Read();
                            parser.MoveToContent();
                        }
                    }
                }
            }
            object RetObj = "";
            bool dispatched = false;

            // i is declared outside the loop because the response below uses Services[i], the
            // service matched here.
            int i = 0;
            for (; i < Services.Length; i++)
            {
                if (Services[i].ControlURL == Control)
                {
                    //
                    // If we note that someone other than the Stack is invoking Methods on us,
                    // we can make the assumption that we are not Stack blind, therefore,
                    // we can start advertising ourselves.
                    //
                    if (MethodName != "QueryStateVariable")
                    {
                        // An unknown action breaks out with dispatched still false, which ends in
                        // the 401 exception below.
                        UPnPAction TAction = Services[i].GetAction(MethodName);
                        if (TAction == null)
                        {
                            break;
                        }

                        // The action's return and out argument templates are cloned and stored in
                        // InvokerInfo under the current thread's hash code.
                        ArrayList TArguments = new ArrayList();
                        InvokerInfoStruct TInfo;
                        TInfo = new InvokerInfoStruct();
                        TInfo.WebSession = WebSession;
                        TInfo.MethodName = MethodName;
                        TInfo.SOAPAction = SOAPACTION;

                        foreach (UPnPArgument TArg in TAction.Arguments)
                        {
                            if (TArg.IsReturnValue == true)
                            {
                                TInfo.RetArg = (UPnPArgument)TArg.Clone();
                            }
                            if (TArg.Direction == "out")
                            {
                                TArguments.Add(TArg.Clone());
                            }
                        }
                        TInfo.OutArgs = (UPnPArgument[])TArguments.ToArray(typeof(UPnPArgument));
                        InvokerInfo[System.Threading.Thread.CurrentThread.GetHashCode()] = TInfo;

                    }

                    //invoke on local device in case of no device redirection, otherwise invoke on redirection device
                    string redirectdevice = GetCustomFieldFromDescription("redirectendpoint", "IoT");

                    // With a "redirectendpoint" field set, the in-arguments are flattened to
                    // "name=value;name=value" and the call is reissued through InvokeServiceSync,
                    // which points the service's control URL at the redirect endpoint for that one
                    // call.
                    if (redirectdevice != null && redirectdevice != "")
                    {

                        // create upnp arguments

                        string servicename = Services[i].ServiceID;
                        string methodname = MethodName;
                        string args = "";
                        foreach (UPnPArgument theArgument in InArgs)
                        {
                            string argname = "";
                            string argvalue = "";
                            argname = theArgument.Name;
                            argvalue = theArgument.DataValue.ToString();
                            if (args != "")
                                args = args + ";" + argname + "=" + argvalue;

                            else
                                args = argname + "=" + argvalue;
                        }

                        // invoke local device service via endpoint redirect
                        RetObj = this.InvokeServiceSync(this, servicename, methodname, args);
                    }
                    else
                        RetObj = Services[i].InvokeLocal(MethodName, ref InArgs);

                    // Only the first service with this control path is used.
                    dispatched = true;
                    break;
                }
            }
            // An unknown control path or unknown action gives a 401 UPnP fault naming the action.
            if (dispatched == false)
            {
                throw (new UPnPCustomException(401, "Invalid Action: " + MethodName));
            }

            // Builds the reply with the matched service's URN; the parsed in-argument list is
            // passed as the argument array.
            HTTPMessage Response = this.ParseInvokeResponse(
                MethodName,
                SOAPACTION,
                Services[i].ServiceURN,
                RetObj,
                (UPnPArgument[])InArgs.ToArray(typeof(UPnPArgument)));

            return Response;
        }


        /// <summary>
        /// Internal invoke for IoTservices
        /// </summary>
        /// <param name="Control">service urn</param>
        /// <param name="XML">xml request</param>
        /// <param name="SOAPACTION">method name</param>
        /// <param name="WebSession">http session</param>
        /// <returns>invoke result</returns>
        public virtual HTTPMessage IoTInvoke(string Control, string XML, String SOAPACTION, HTTPSession WebSession)
        {
            // Parses the same way as Invoke2 but always runs the action locally, whatever the
            // redirect field holds, and answers in the web service form of
            // IoTWSParseInvokeResponse.
            string MethodName = "";
            ArrayList InArgs = new ArrayList();

            //Parse the XML and get the arguments

            XmlTextReader parser = new XmlTextReader(new StringReader(XML));
            parser.Read();
            parser.MoveToContent();
            if (parser.LocalName == "Envelope")
            {
                parser.Read();
                parser.MoveToContent();
                if (parser.LocalName == "Body")
                {
                    parser.Read();
                    parser.MoveToContent();
                    MethodName = parser.LocalName;
                    parser.Read();
                    parser.MoveToContent();

                    while (parser.LocalName != MethodName && parser.LocalName != "Envelope" && parser.LocalName != "Body")
                    {
                        UPnPArgument a = new UPnPArgument(parser.LocalName, parser.ReadString());

                        InArgs.Add(a);
                        if (parser.LocalName == "" || parser.IsStartElement() != true || parser.IsEmptyElement == true)
                        {
                            parser.Read();
                            parser.MoveToContent();
                        }
                    }
                }
            }
            object RetObj = "";
            bool dispatched = false;

            for (int i = 0; i < Services.Length; i++)
            {
                if (Services[i].ControlURL == Control)
                {
                    //
                    // If we note that someone other than the Stack is invoking Methods on us,
                    // we can make the assumption that we are not Stack blind, therefore,
                    // we can start advertising ourselves.
                    //
                    if (MethodName != "QueryStateVariable")
                    {
                        UPnPAction TAction = Services[i].GetAction(MethodName);
                        if (TAction == null)
                        {
                            break;
                        }

                        ArrayList TArguments = new ArrayList();
                        InvokerInfoStruct TInfo;
                        TInfo = new InvokerInfoStruct();
                        TInfo.WebSession = WebSession;
                        TInfo.MethodName = MethodName;
                        TInfo.SOAPAction = SOAPACTION;

                        foreach (UPnPArgument TArg in TAction.Arguments)
                        {
                            if (TArg.IsReturnValue == true)
                            {
                                TInfo.RetArg = (UPnPArgument)TArg.Clone();
                            }
                            if (TArg.Direction == "out")
                            {
                                TArguments.Add(TArg.Clone());
                            }
                        }
                        TInfo.OutArgs = (UPnPArgument[])TArguments.ToArray(typeof(UPnPArgument));
                        InvokerInfo[System.Threading.Thread.CurrentThread.GetHashCode()] = TInfo;

                    }

                    RetObj = Services[i].InvokeLocal(MethodName, ref InArgs);

                    dispatched = true;
                    break;
                }
            }
            if (dispatched == false)
            {
                throw (new UPnPCustomException(401, "Invalid Action: " + MethodName));
            }

            // The reply uses a fixed namespace in place of the service URN.
            return this.IoTWSParseInvokeResponse(
                MethodName, 
                SOAPACTION,
                "http://tempuri.org/",
                RetObj,
                (UPnPArgument[])InArgs.ToArray(typeof(UPnPArgument)));
        }


       
        /// <summary>
        /// Invoke service action synchronously
        /// </summary>
        /// <param name="theDevice">the device</param>
        /// <param name="serviceid">service name</param>
        /// <param name="method">method name</param>
        /// <param name="arguments">invoke arguments</param>
        /// <returns></returns>
        public object InvokeServiceSync(UPnPDevice theDevice, string serviceid, string method, string arguments)
        {
            // The service comes from theDevice and has its SOAP tunnel set before use; an unknown
            // service id returns null without invoking anything.
            UPnPService soapservice = GetIoTSoapService(theDevice, serviceid);
            object returnValue = null;

            if (soapservice != null)
            {

                // Arguments are built from this device's own action description and the
                // "name=value;..." string.
                UPnPArgument[] InArgs = this.CreateUPnPArguments(theDevice, serviceid, method, arguments);

                //invoke
                string methodurl = "";
                try
                {
                    // check if device has an endpoint to redirect service invokation to
                    string redirectdevice = GetCustomFieldFromDescription("redirectendpoint", "IoT");

                    if (redirectdevice != null && redirectdevice != "")
                    {
                        string[] urlparts = soapservice.__controlurl.Split(new char[] { '/' });
                        string urlpart = "";
                        if (urlparts.Length == 1)
                            urlpart = urlparts[0];
                        else if (urlparts.Length == 2)
                            urlpart = urlparts[1];
                        else
                            urlpart = soapservice.__controlurl;


                        methodurl = soapservice.__controlurl;
                        soapservice.__controlurl = redirectdevice + urlpart;
                    }
                    else
                    {
                        methodurl = soapservice.__controlurl;
                        if (!soapservice.__controlurl.Contains("http://"))
                            soapservice.__controlurl = theDevice.BaseURL + soapservice.__controlurl;
                    }

                    // Synchronous call; out arguments are written back into InArgs.
                    returnValue = soapservice.InvokeSync(method, InArgs);

                    // handle potentially complex return type
                    string outparameters = "";
                    // A null result with out arguments becomes one return argument named
                    // "outparameters", holding each out argument as an element named after it with
                    // its value as text; XML declarations inside values are removed. With no out
                    // arguments the result stays null.
                    if (returnValue == null)
                    {
                        // create an outParameters representation for each
                        foreach (UPnPArgument thearg in InArgs)
                        {
                            if (thearg.Direction == "out")
                            {
                                string outargname = thearg.Name;
                                string outargvalue = thearg.DataValue.ToString();

                                outparameters = outparameters + "<" + outargname + ">" + outargvalue + "</" + outargname + ">";
                            }
                        }
                        outparameters = outparameters.Replace("<?xml version=\"1.0\" encoding=\"UTF-8\"?>", "");
                        outparameters = outparameters.Replace("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>", "");
                        if (outparameters != "")
                        {
                            returnValue = new UPnPArgument("outparameters", outparameters) { IsReturnValue = true, DataType = "string" };

                        }
                    }
                }
                catch (Exception e)
                {
                    // On any failure the details are printed and reported, and the method returns
                    // null.
                    returnValue = "Invoke ServiceSync Error: device:" + theDevice.FriendlyName + " Endpoint:" + soapservice.ControlURL + " serviceid:" + soapservice.ServiceID + "method:" + method + " args:" + arguments + " error:" + e.Message;
                    System.Console.WriteLine(returnValue.ToString());
                    this.ReportError(returnValue.ToString());
                    returnValue = null;
                }
                finally
                {
                    // The finally puts the original control URL back, since the same service
                    // object is used by later calls.
                    if (methodurl != "")
                        soapservice.__controlurl = methodurl;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Create UPnP Arguments suitable for method execution
        /// </summary>
        /// <param name="theDevice">device for service</param>
        /// <param name="serviceid">service urn</param>
        /// <param name="method">method name</param>
        /// <param name="arguments">method arguments</param>
        /// <returns>Correct UPnPArguments</returns>
        public UPnPArgument[] CreateUPnPArguments(UPnPDevice theDevice, string serviceid, string method, string arguments)
        {
            // Starts from every non-return argument of this device's action, so the result also
            // holds arguments that the string does not set. An unknown service or action throws
            // here.
            ArrayList arglist = new ArrayList();
            //Get the arguments
            UPnPAction action = this.GetServiceAction(serviceid, method);
            // Create Arguments corresponding to possible arguments
            foreach (Object thearg in action.Arguments)
            {
                UPnPArgument theupnparg = (UPnPArgument)thearg;
                if (!theupnparg.IsReturnValue)
                {
                    arglist.Add(theupnparg);
                }

            }
            // loop through the arguments and set them if available
            char[] delim = new char[1];
            delim[0] = ';';
            // Parts with exactly one '=' set the argument of that name through PutUPnPValue, with
            // the name and value trimmed. Other parts and names the action does not have are
            // skipped.
            string[] theargs = arguments.Split(delim);
            int numargs = theargs.GetLength(0);
            for (int i = 0; i < numargs; i++)
            {
                delim[0] = '=';
                string[] theargpair = theargs[i].Split(delim);
                if (theargpair.GetLength(0) == 2)
                {
                    string argname = theargpair[0].Trim();
                    string argvalue = theargpair[1].Trim();
                    if (argvalue != "")
                        argvalue = argvalue.Trim();
                    foreach (Object thearg in arglist)
                    {
                        UPnPArgument upnparg = (UPnPArgument)thearg;
                        if (upnparg.Name == argname)
                        {
                            PutUPnPValue(upnparg, argvalue);
                        }

                    }

                }

            }

            return (UPnPArgument[])arglist.ToArray(typeof(UPnPArgument));

        }

        /// <summary>
        /// Create UPnP arguments from arguments
        /// </summary>
        /// <param name="arguments">arguments being "name=value;"</param>
        /// <returns>UPnParguments</returns>
        public UPnPArgument[] CreateUPnPArguments(string arguments)
        {
            // Each ';' part becomes one argument in the order given: "a=1;b" gives in-argument a
            // with "1" and out-argument b with an empty value. An empty string gives an empty
            // array.
            UPnPArgument[] arglist;
            
            //if nothing create empty list
            if (arguments == "")
            {
                arglist = new UPnPArgument[0];
                return arglist;
            }

        
            //Get the arguments
            char[] delim = new char[1];
            delim[0] = ';';
            string[] theargs = arguments.Split(delim);
            int numargs = theargs.GetLength(0);
            if (numargs > 0)
                arglist = new UPnPArgument[numargs];
            else
                arglist = null;
            int nroftake = 0;
            // loop through the arguments and set them if available
            for (int i = 0; i < numargs; i++)
            {
                delim[0] = '=';
                UPnPArgument upnparg = null;

                string[] theargpair = theargs[i].Split(delim);
                if (theargpair.GetLength(0) == 2)
                {
                    string argvalue = theargpair[1].Trim();
                    if (argvalue != "")
                        argvalue = argvalue.Trim();
                    upnparg = new UPnPArgument(theargpair[0].Trim(), argvalue);
                    upnparg.Direction = "in";
                    arglist[nroftake] = upnparg;
                    nroftake++;

                }
                else if (theargpair.GetLength(0) == 1)
                {
                    upnparg = new UPnPArgument(theargpair[0].Trim(), "");
                    upnparg.Direction = "out";
                    arglist[nroftake] = upnparg;
                    nroftake++;
                }

            }

            return arglist;

        }


        /// <summary>
        /// Put device arguments into UPnParguments
        /// </summary>
        /// <param name="theArgument">argument name</param>
        /// <param name="value">argument value</param>
        public void PutUPnPValue(UPnPArgument theArgument, string value)
        {
            // The related state variable's type picks the conversion. "i4", "ui4" and "boolean"
            // use Convert, which throws on text it cannot parse; any other type leaves DataValue
            // unchanged.
            string valuetype = theArgument.RelatedStateVar.ValueType;
            if (valuetype.ToLower() == "string")
                theArgument.DataValue = value;
            else if (valuetype.ToLower() == "i4")
                theArgument.DataValue = Convert.ToInt32(value);
            else if (valuetype.ToLower() == "ui4")
                theArgument.DataValue = Convert.ToUInt32(value);
            else if (valuetype.ToLower() == "boolean")
                theArgument.DataValue = Convert.ToBoolean(value);

        }

         

        /// <summary>
        /// Check if service is an iot service
        /// </summary>
        /// <param name="theService">the service</param>
        /// <returns>Whether it is an IoT service or other service</returns>
        public bool IsIoTService(UPnPService theService)
        {
            string serviceid = theService.ServiceID.ToLower();
            return IsIoTService(serviceid);
        }

        /// <summary>
        /// Check if service is an iot service
        /// </summary>
        /// <param name="serviceidstring">the service urn</param>
        /// <returns></returns>
        public bool IsIoTService(string serviceidstring)
        {
            // Case-insensitive match against a fixed set of service ids.
            string serviceid = serviceidstring.ToLower();
            if (serviceid == "urn:upnp-org:serviceid:1")
                return true;
            if (serviceid == "urn:schemas-upnp-org:locationservice:1")
                return true;
            if (serviceid == "urn:schemas-upnp-org:memoryservice:1")
                return true;
            if (serviceid == "urn:schemas-upnp-org:energyservice:1")
                return true;
            if (serviceid == "urn:upnp-org:serviceid:ruleservice:1")
                return true;
            if (serviceid == "urn:upnp-org:serviceid:switchservice:1")
                return true;

            
            return false;
        }

        /// <summary>
        /// Get the service structure
        /// </summary>
        /// <param name="serviceID">service urn</param>
        /// <param name="methodname">method name</param>
        /// <returns>Return the UPnPAction structure</returns>
        public UPnPAction GetServiceAction(string serviceID, string methodname)
        {
            // Null when the service or the action is unknown.
            UPnPService theService = this.GetService(serviceID);
            if (theService != null)
            {
                return theService.GetAction(methodname);
            }
            return null;
        }

        /// <summary>
        /// Get name of action output parameters
        /// </summary>
        /// <param name="serviceId">ID of service</param>
        /// <param name="methodname">name of method</param>
        /// <returns>name of parameters</returns>
        public string GetActionOutParameters(string serviceID, string methodname)
        {
            // Out argument names joined with ';', for example "Status;Level", or "" when the
            // action is unknown or has no out arguments.
            UPnPAction theAction = GetServiceAction(serviceID, methodname);
            string parameters = "";

            if (theAction != null)
            {
                foreach (UPnPArgument inarg in theAction.ArgumentList)
                {
                    if (inarg.Direction == "out")
                    {
                        if (parameters == "")
                            parameters += inarg.Name;
                        else
                            parameters += ";" + inarg.Name;
                    }
                }
            }

            return parameters;
        }

        /// <summary>
        /// Get iot service endpoint
        /// </summary>
        /// <param name="device">device holding the service</param>
        /// <param name="serviceid">iot service urn</param>
        /// <returns>iot service endpoint</returns>
        private UPnPService GetIoTSoapService(UPnPDevice device, string serviceid)
        {
            UPnPService theService = device.GetService(serviceid);

            // always tunnel soap
            if (theService != null)
            {
                // Every service fetched through this helper is tunnelled to a fixed local address,
                // paths and port.
                theService.SetSOAPTunnelAddress("127.0.0.1", "/SOAPTunneling/0/", "/0/hola", "8082");
            }


            return theService;
        }


        /// <summary>
        /// Create Invoke response to SOAP request
        /// </summary>
        /// <param name="MethodTag">method invoked</param>
        /// <param name="SOAPACTION">soapaction used in invokation</param>
        /// <param name="urn">service urn</param>
        /// <param name="RetVal">value of returned result</param>
        /// <param name="OutArgs">output arguments from invocation</param>
        /// <returns>HTTP message response</returns>
        public virtual HTTPMessage IoTWSParseInvokeResponse(string MethodTag, string SOAPACTION, string urn, object RetVal, UPnPArgument[] OutArgs)
        {
            HTTPMessage resp = new HTTPMessage();
            MemoryStream body = new MemoryStream(4096);
            XmlTextWriter xmlbody = new XmlTextWriter(body, System.Text.Encoding.UTF8);

            xmlbody.Formatting = Formatting.Indented;
            xmlbody.Indentation = 3;

            xmlbody.WriteStartDocument();

            string base_ns = "http://schemas.xmlsoap.org/soap/envelope/";

            // Envelope and Body use the SOAP envelope namespace.
            xmlbody.WriteStartElement("s", "Envelope", base_ns);

            xmlbody.WriteAttributeString("s", "encodingStyle", base_ns, "http://schemas.xmlsoap.org/soap/encoding/");

            xmlbody.WriteStartElement("s", "Body", base_ns);

            // element closed properly
            if (!SOAPACTION.EndsWith("#QueryStateVariable\""))
            {
                // A normal action gets a MethodTag plus "Response" element in a fixed namespace,
                // holding one element per out argument named after it with "Result" appended; an
                // out argument Status gives StatusResult.
                xmlbody.WriteStartElement("", MethodTag + "Response", "http://tempuri.org/");

                // A non-null RetVal must be a UPnPArgument, or the cast throws; its value is
                // written under its name plus "Result".
                if (RetVal != null)
                {
                    xmlbody.WriteElementString("", ((UPnPArgument)RetVal).Name + "Result", "",
                        UPnPService.SerializeObjectInstance(((UPnPArgument)RetVal).DataValue));
                }
                foreach (UPnPArgument arg in OutArgs)
                {
                    if (arg.Direction == "out")
                        xmlbody.WriteElementString("", arg.Name + "Result", "",
                        UPnPService.SerializeObjectInstance(arg.DataValue));


                }
            }
            else
            {
                // QueryStateVariable keeps the UPnP control namespace and a single escaped
                // "return" element.
                string thenamespace = "urn:schemas-upnp-org:control-1-0";
                xmlbody.WriteStartElement("u", MethodTag + "Response", thenamespace);
                xmlbody.WriteElementString("return", UPnPStringFormatter.EscapeString(UPnPService.SerializeObjectInstance(RetVal)));
            }
            // end method invoked
            xmlbody.WriteEndElement();

            // Closes Body and Envelope; the action response element was closed just before.
            xmlbody.WriteEndElement();
            xmlbody.WriteEndElement();
            xmlbody.WriteEndDocument();
            xmlbody.Flush();
            byte[] thebody;

            // Encoding.UTF8 makes the writer start the stream with a three-byte byte order mark,
            // so the body is copied from offset 3 to leave it out.
            thebody = new byte[body.Length - 3];
            body.Seek(3, SeekOrigin.Begin);
            body.Read(thebody, 0, thebody.Length);
            xmlbody.Close();

            resp.StatusCode = 200;
            resp.StatusData = "OK";

            resp.AddTag("Content-Type", "text/xml");
            resp.AddTag("EXT", "");
            resp.AddTag("Server", "Windows NT/5.0, UPnP/1.0, Intel CLR SDK/1.0");

            resp.BodyBuffer = thebody;

            return resp;
        }

        /// <summary>
        /// Internal http get
        /// </summary>
        /// <param name="GetWhat">Request information</param>
        /// <param name="local">Client information</param>
        /// <returns></returns>
        public override HTTPMessage Get(string GetWhat, IPEndPoint local)
        {
            // Default everything to root device
            HTTPMessage response = new HTTPMessage();

            // check if it is a get to an iot device otherwise call base
            if (GetWhat.Contains("/?wsdl") || (!GetWhat.Contains("_urn") && GetWhat != "/") )
            {
                // Requests containing "/?wsdl", and anything other than "/" without "_urn", go to
                // IoTGet; the root and UPnP description paths stay with the base device.
                response = IoTGet(GetWhat, local);
            }
            else
            {

                // Every response, whichever branch made it, then gets the open cross-origin
                // header.
                response = base.Get(GetWhat, local);
            }
            // cors - cross origin resource sharing - allow access
            if (response != null)
                response.AddTag("Access-Control-Allow-Origin", "*");

            return response;
        }


        /// <summary>
        /// Internal http post
        /// </summary>
        /// <param name="MethodData">Request information</param>
        /// <param name="XML">posted xml</param>
        /// <param name="SOAPACTION">invoked method</param>
        /// <param name="WebSession">Client information</param>
        /// <returns></returns>
        public override HTTPMessage Post(string MethodData, String XML, String SOAPACTION, HTTPSession WebSession)
        {
           
            // Only paths starting with "/_urn", the UPnP control paths, reach the base. Every
            // other POST is turned into a GET by IoTPost.
            if (MethodData.StartsWith("/_urn"))
                return base.Post(MethodData, XML, SOAPACTION, WebSession);

            return this.IoTPost(MethodData, XML,SOAPACTION,WebSession); 

        }


        /// <summary>
        /// Create a success response
        /// </summary>
        /// <param name="theresponse">message as xml body</param>
        /// <returns>the ioresource http success response message</returns>
        public virtual HTTPMessage GetIoTResourceSuccessResponse(string theresponse)
        {
            // Always status 200 with a text/xml body; IoTGet uses it for error text as well.
            HTTPMessage thecurrentresponse = new HTTPMessage();
            thecurrentresponse.StatusCode = 200;
            thecurrentresponse.StatusData = "OK";
            thecurrentresponse.AddTag("Content-Type", "text/xml");

            UTF8Encoding thecurrentUTF8 = new UTF8Encoding();

            thecurrentresponse.BodyBuffer = thecurrentUTF8.GetBytes(theresponse);

            return thecurrentresponse;

        }

        /// <summary>
        /// Convert byte array to xmldocument
        /// </summary>
        /// <param name="theBytes">xml in bytes</param>
        /// <returns>xml document objext</returns>
        public XmlDocument GetXmlFromBytes(Byte[] theBytes)
        {
            // Decodes as UTF-8 and parses; malformed XML throws XmlException to the caller.
            XmlDocument thexmlresponse = new XmlDocument();

            UTF8Encoding enc = new UTF8Encoding();
            string thebody = enc.GetString(theBytes);

            thexmlresponse.LoadXml(thebody);
            return thexmlresponse;
        }

        /// <summary>
        /// Process http get
        /// </summary>
        /// <param name="GetWhat">URL information</param>
        /// <param name="local">IP endpoint for connection</param>
        /// <returns>response message</returns>
        public virtual HTTPMessage IoTGet(string GetWhat, IPEndPoint local)
        {
            HTTPMessage thecurrentresponse = new HTTPMessage();

            // Drops the first character, normally the leading slash. A lone "/" is kept so it can
            // be handed to the base below.
            if (GetWhat != "" && GetWhat.Length > 1)
                GetWhat = GetWhat.Substring(1);

            // process GET request
            if (GetWhat.ToLower().Contains("?wsdl"))
            {
                // A failure anywhere while building the WSDL is returned as a 200 response whose
                // body is the exception message.
                try{

                // Create the outer wsdl document
                XslTransform theServiceDescriptionTransform = new XslTransform();
                // The stylesheet file is loaded again on every WSDL request, so changes to it take
                // effect without a restart.
                theServiceDescriptionTransform.Load(m_wsdltransform);
                XmlUrlResolver theXslResolver = new XmlUrlResolver();

                XsltArgumentList theXslArgs = new XsltArgumentList();

                String servicesxml = "<services>";
                
                // parse out possible filter on services to return
                string[] termparts = GetWhat.Split('=');
                // "services?wsdl=location,memory" selects services by URN substring. Without '='
                // the configured m_servicesgetfilter is used the same way, and with neither every
                // service is included.
                bool filtered = false;
                if (termparts.Length == 2)
                    filtered = true;
                else if ( m_servicesgetfilter != "")
                {
                    string combodevicefilter = GetWhat + "=" + m_servicesgetfilter;
                    termparts = combodevicefilter.Split('=');
                    filtered = true;

                }

                //Create an outer wsdl document from the merge of service scpd documents
                for (int i = 0; i < this.Services.Length; i++)
                {
                    if (!filtered || IncludeServiceSCPD(termparts[1], i))
                    {
                        XmlDocument scpdxml = null;
                        scpdxml = GetXmlFromBytes(this.Services[i].GetSCPDXml());
                        // The scpd element is found by name in any namespace, tagged with an
                        // IoT:serviceid attribute holding the service URN, and appended to the
                        // services wrapper that the stylesheet reads.
                        XmlNode scpdnode = scpdxml.SelectSingleNode(".//*[name()='scpd']");
                        if (scpdnode != null)
                        {
                            XmlAttribute serviceurn = scpdxml.CreateAttribute("IoT", "serviceid", "IoT");
                            serviceurn.Value = Services[i].ServiceURN;

                            scpdnode.Attributes.SetNamedItem(serviceurn);
                            servicesxml += scpdnode.OuterXml;
                        }
                    }
                }
                servicesxml += "</services>";
                // create a scpd2wsdl transform for the scpd
                XmlDocument theworkingServicedocument = new XmlDocument();
                theworkingServicedocument.LoadXml(servicesxml);
                // The transform's output is loaded as a document so that its outer XML can be sent
                // as the response.
                XmlReader theworkingTransformedServiceReader = theServiceDescriptionTransform.Transform(theworkingServicedocument, theXslArgs, theXslResolver);

                XmlDocument thefinalresponse = new XmlDocument();
                thefinalresponse.Load(theworkingTransformedServiceReader);
            
                thecurrentresponse = GetIoTResourceSuccessResponse(thefinalresponse.OuterXml);
                }
                catch(Exception e)
                {
                    thecurrentresponse = GetIoTResourceSuccessResponse(e.Message);
                }

               
            }
            else
            {
                // Favicon requests get the empty message created at the top.
                if (GetWhat.ToLower().Contains("/favicon.ico"))
                {
                    // do not process
                    
                }
                else
                {
                    if (GetWhat.ToLower().Contains("match?xpath="))
                    {
                        // Everything after the first '=' is the XPath. The whole description is
                        // returned on a match and a nomatch element otherwise.
                        int thepos = GetWhat.IndexOf('=');
                        string theexp = GetWhat.Substring(thepos + 1);
                        
                        if (theexp != null && theexp != "")
                        {
                            XmlDocument thematchdoc = GetIoTResourceXmlIfMatch(theexp);
                            string thematchdocstring  = "";
                            if (thematchdoc != null)
                            {
                                thematchdocstring = thematchdoc.OuterXml;
                            }
                            else
                                thematchdocstring = "<nomatch/>";

                            if (thematchdocstring != null)
                            {
                                thecurrentresponse=GetIoTResourceSuccessResponse(thematchdocstring);
                            }
                        }
                    }
                    else if (GetWhat == "/")
                        thecurrentresponse = base.Get(GetWhat, local);

                    else if (GetWhat.ToLower() == "iotresources")
                    {
                        // "iotresources" alone lists the embedded resources; any longer path
                        // starting with it is forwarded to one of them.
                        string responsestring  = GetEmbeddedIoTResourcesFriendlyName(false);
                        thecurrentresponse = GetIoTResourceSuccessResponse(responsestring);
                    }
                    else if (GetWhat.ToLower().StartsWith("iotresources"))
                    {

                        thecurrentresponse = IoTGetFromEmbedded(GetWhat,local);
                    }

                    else if (!GetWhat.StartsWith("_urn") || !GetWhat.Contains("_scpd"))
                    {
                        // split out the rest query
                        string[] termparts = GetWhat.Split('?');
                        // The query part after '?' is kept for the observation filters and action
                        // arguments below.
                        string termquery = "";
                        if (termparts.Length == 2)
                        {
                            GetWhat = termparts[0];
                            termquery = termparts[1];
                        }

                        // try any generic get for "absolute rest uri" resources
                        string[] theRESTParts = RESTParse(GetWhat);
                        // Path shapes, after splitting on '/': services; services/name for
                        // variable declarations; services/name/statevariables or
                        // services/name/actions; services/name/statevariables/var with an optional
                        // filter; services/name/actions/method with arguments;
                        // services/name/statevariables/var/put/value. A trailing slash adds an
                        // empty part and changes the shape.
                        if (theRESTParts.Length == 1)
                        {
                            if (theRESTParts[0].ToLower() == "services")
                            {
                                // urls for services
                                string servicelist = GetRestServices("");
                                thecurrentresponse = GetIoTResourceSuccessResponse(servicelist);
                            }
                        }
                        else if (theRESTParts.Length == 2)
                        {
                            if (theRESTParts[0].ToLower() == "services")
                            {
                                // urls for statevariables
                                XmlNode statevariables = GetServiceStateVariables(theRESTParts[1]);
                                // Null for a name that matches no service sends the empty message.
                                if (statevariables != null)
                                {
                                    thecurrentresponse = GetIoTResourceSuccessResponse(statevariables.OuterXml);
                                }
                            }
                        }
                        else if (theRESTParts.Length == 3)
                        {
                            if (theRESTParts[0].ToLower() == "services")
                            {
                                // urls for statevariable values
                                if (theRESTParts[2].ToLower() == "statevariables")
                                {
                                    XmlNode statevariablevalues = GetServiceStateValues(theRESTParts[1]);
                                    if (statevariablevalues != null)
                                    {
                                        thecurrentresponse = GetIoTResourceSuccessResponse(statevariablevalues.OuterXml);
                                    }

                                }
                                else if (theRESTParts[2].ToLower() == "actions")
                                {
                                    XmlDocument actions = GetUPnPServiceXML(theRESTParts[1]);
                                    if (actions != null)
                                    {
                                        XmlNode theservicelistnode = actions.SelectSingleNode("//*[name()='actionList']");
                                        // Returns the actionList element of the named service's
                                        // SCPD.
                                        thecurrentresponse = GetIoTResourceSuccessResponse(theservicelistnode.OuterXml);
                                    }

                                }
                            }
                        }
                        else if (theRESTParts.Length == 4 )
                        {
                            XmlNode thevalue;
                            if (theRESTParts[0].ToLower() == "services")
                            {
                                if (theRESTParts[2].ToLower() == "statevariables")
                                {
                                    // The query is passed as the observation filter:
                                    // "services/iotobservation/statevariables/temp?take=5" returns
                                    // the five stored rows of temp with the highest id.
                                    thevalue = GetServiceStateVariableValue(theRESTParts[1], theRESTParts[3],termquery);
                                    if (thevalue != null)
                                    {
                                        thecurrentresponse = GetIoTResourceSuccessResponse(thevalue.OuterXml);
                                    }
                                }
                                else if (theRESTParts[2].ToLower() == "actions")
                                {
                                    // execute action

                                    String serviceid = GetUPnPServiceID(theRESTParts[1]);
                                    String methodname = "";
                                    String arglist = "";
                                    methodname = theRESTParts[3];
                                    if (termquery != "")
                                    {
                                        arglist = termquery;
                                        // Query arguments become the internal argument list by
                                        // turning '&' into ';', so "?a=1&b=2" gives "a=1;b=2".
                                        arglist = arglist.Replace('&', ';');
                                    }
                                    object theResult = this.ExecuteInternalMethod(serviceid, methodname, arglist);

                                    string outresult = "";
                                    if (theResult != null)
                                    {
                                        string resultvalue = "";
                                        // A plain string result is used as it is; any other result
                                        // must be a UPnPArgument, whose value text is wrapped in
                                        // IoTResult. A null result sends an empty IoTResult-free
                                        // body.
                                        if (theResult.GetType().FullName == "System.String")
                                            resultvalue = theResult.ToString();
                                        else
                                        {
                                            UPnPArgument outarg = (UPnPArgument)theResult;
                                            if (outarg.DataValue != null)
                                                resultvalue = outarg.DataValue.ToString();
                                        }
                                        outresult = "<IoTResult>" + resultvalue + "</IoTResult>";
                                       
                                    }
                                    if (outresult != null)
                                    {
                                        thecurrentresponse = GetIoTResourceSuccessResponse(outresult);
                                    }
                                }
                            }
                        }
                        else if (theRESTParts.Length == 6 )
                        {

                            // The value is set first and then read back, so the response shows the
                            // value as stored; a GET can change state this way.
                            if (theRESTParts[0].ToLower() == "services"
                                && theRESTParts[2].ToLower() == "statevariables"
                                && theRESTParts[4].ToLower() == "put")
                            {
                                // set the state variable value
                                SetServiceStateVariableValue(theRESTParts[1], theRESTParts[3], theRESTParts[5]);
                                XmlNode thevalue;
                                thevalue = GetServiceStateVariableValue(theRESTParts[1], theRESTParts[3],"");
                                if (thevalue != null)
                                {
                                    thecurrentresponse = GetIoTResourceSuccessResponse(thevalue.OuterXml);
                                }
                                
                            }
                            


                        }
                        

                    }
                    else
                        thecurrentresponse = base.Get(GetWhat, local);
                }
            }


            // A path that matched no case returns the message created at the start, which has no
            // status or body set here.
            return thecurrentresponse;

        }

        public virtual HTTPMessage IoTGetFromEmbedded(string GetWhat, IPEndPoint local)
        {
            // Drops "iotresources/" (13 characters). "iotresources/lamp/services" gives
            // "lamp/services"; "lamp" is compared with each embedded resource's lowercased
            // IoTresourceid, and "/services" is passed to that device's IoTGet. With no further
            // part the call becomes "/", which IoTGet hands to that device's base.
            string theembeddedget = GetWhat.Substring(13);
            string name = "";

            string[] restparts = theembeddedget.ToLower().Split(new string[] { "/" }, StringSplitOptions.None);
            if (restparts.Length > 0)
            {
                name = restparts[0];
                int namelength = name.Length;
                string therestofcall = "";
                if (restparts.Length == 1)
                    therestofcall = "/";
                else
                    therestofcall = theembeddedget.Substring(namelength);

                // Every embedded device must be an IoTResource, since the loop variable's cast
                // throws otherwise.
                foreach (IoTResource thedevice in EmbeddedDevices)
                {
                    string id = thedevice.GetCustomFieldFromDescription("IoTresourceid", "IoT");
                    if (id != null && id.ToLower() == name)
                    {
                        // call here since base calls directly to root of this device
                        return thedevice.IoTGet(therestofcall, local);
                    }
                }

            }
            // Also returned when no embedded resource has the requested id.
            return GetIoTResourceSuccessResponse("<NoEmbeddedIoTResourceFound/>");
            
        }


        public string GetEmbeddedIoTResourcesFriendlyName(bool deep)
        {
            // With deep false, each direct embedded device adds an IoTResource entry with its
            // IoTresourceid and friendly name inside one IoTResources element; values are inserted
            // as raw text.
            string embeddedresources = "<IoTResources>";


            if (!deep)
            {
                foreach(IoTResource thedevice in EmbeddedDevices)
                {
                    string id = thedevice.GetCustomFieldFromDescription("IoTresourceid", "IoT");
                    string friendlyname = thedevice.FriendlyName;

                    if (!deep)
                        embeddedresources = embeddedresources + "<IoTResource>"
                            + "<IoTresourceid>" + id + "</IoTresourceid>"
                            + "<friendlyName>" + friendlyname + "</friendlyName>"
                            + "</IoTResource>";
                    else
                        embeddedresources = embeddedresources + "<IoTResource>"
                            + "<IoTresourceid>" + id + "</IoTresourceid>"
                            + "<friendlyName>" + friendlyname + "</friendlyName>"
                            + thedevice.GetEmbeddedIoTResourcesFriendlyName(deep)
                            + "</IoTResource>";
                }
                if (embeddedresources == "")
                    embeddedresources = "<IoTResourcesNotFound/>";
                embeddedresources = embeddedresources + "</IoTResources>";
            }
            return embeddedresources;
        }

        public string[] RESTParse(string reststring)
        {
            // Splits on '/' without removing empty parts, so "services/" gives two parts, the
            // second empty.
            char[] theseparator = new char[1];
            theseparator[0] = '/';
            return reststring.Split(theseparator);
        }

        public string GetRestServices(string devicename)
        {
            // For the device's own services each service id is shortened to a REST name:
            // "urn:upnp-org:serviceId:1" becomes "IoTservice",
            // "urn:schemas-upnp-org:memoryservice:1" becomes "memory" and
            // "urn:upnp-org:serviceId:ruleservice:1" becomes "rule".
            string therestservice = "<services>";
            if (devicename == "" )
            {
                foreach (UPnPService theservice in this.Services)
                {
                    string theservicename = theservice.ServiceID;
                    if (theservicename != null)
                    {
                        if (theservicename == "urn:upnp-org:serviceId:1")
                            theservicename = "IoTservice";
                        theservicename = theservicename.Replace("urn:schemas-upnp-org:", "");
                        theservicename = theservicename.Replace("urn:upnp-org:serviceId:", "");
                        theservicename = theservicename.Replace("service:1", "");
                    }

                    therestservice = therestservice + "<service>" + "<name>" + theservicename + "</name></service>";
                }
            }
            
            // devicemeta and IoT are always listed; IoTObservation is added when this device or an
            // embedded one has a log variable list.
            if (m_logvariables != null)
            {
                therestservice += "<service><name>devicemeta</name></service>";
                therestservice += "<service><name>IoT</name></service>";
                therestservice += "<service><name>IoTObservation</name></service></services>";
            }
            else if (CheckEmbeddedLogVariables())
            {
                therestservice += "<service><name>devicemeta</name></service>";
                therestservice += "<service><name>IoT</name></service>";
                therestservice += "<service><name>IoTObservation</name></service></services>";
            }
            else
            {
                therestservice += "<service><name>devicemeta</name></service>";
                therestservice += "<service><name>IoT</name></service></services>";
            }

            
    
            return therestservice;

        }

        /// <summary>
        /// Get output variables
        /// </summary>
        /// <param name="service">restname of service</param>
        /// <returns>available output variables</returns>
        public XmlNode GetServiceStateVariables(string service)
        {
            // Names are compared case-insensitively: devicemeta and iotservice come from the
            // device description, iotobservation from the log variable lists, and anything else
            // from the named service's SCPD.
            string lowerservice = service.ToLower();

            if ( lowerservice == "devicemeta")
                return GetServiceStateVariablesFromDeviceXML("devicemeta");

            if (lowerservice == "iotservice")
                return GetServiceStateVariablesFromDeviceXML("IoT");

            if (lowerservice == "iotobservation")
            {
                string statetable = "";
                // get all logvariables for iot service and embedded service
                if (null != m_logvariables)
                {
                    // Each log variable, this device's first and then each embedded device's,
                    // becomes a string state variable that sends no events; duplicates are kept.
                    foreach (string thestatevariable in m_logvariables)
                    {
                        statetable = statetable + "<stateVariable sendEvents='no'>";
                        statetable = statetable + "<name>" + thestatevariable + "</name>";
                        statetable = statetable + "<dataType>string</dataType></stateVariable>";

                    }
                }

                // and for any embedded device
                for (int h = 0; h < this.EmbeddedDevices.GetLength(0); h++)
                {
                    string[] embeddedeventvariables = ((IoTResource)EmbeddedDevices[h]).GetLogVariables();
                    if (null != embeddedeventvariables)
                    {
                        foreach (string thestatevariable in embeddedeventvariables)
                        {
                            statetable = statetable + "<stateVariable sendEvents='no'>";
                            statetable = statetable + "<name>" + thestatevariable + "</name>";
                            statetable = statetable + "<dataType>string</dataType></stateVariable>";

                        }
                    }
                }
                statetable = "<serviceStateTable>" + statetable + "</serviceStateTable>";

                // Null when the table text cannot be parsed.
                return ConvertToXmlDocument(statetable);
            
            }


            // iot service statevariables should be retrieved from the scpd
            XmlDocument theservicexml = GetUPnPServiceXML(service);
            // "IoT" is not one of the names above, so it resolves through GetUPnPServiceXML to the
            // SCPD of the IoT UPnP service rather than to its custom fields.
            XmlNode result = null;
            if (theservicexml != null)
            {
                result = theservicexml.SelectSingleNode("//*[name()='serviceStateTable']");
            }
            return result;



        }

        /// <summary>
        /// Retrieve device statevariables from device xml when statevariables are not included in scpd deviceservices, but has statevariables in customfields
        /// </summary>
        /// <param name="xmlns">scpd service namespace</param>
        /// <returns>service state variables</returns>
        public XmlNode GetServiceStateVariablesFromDeviceXML(string xmlns)
        {
            // "devicemeta" takes every UPnP-namespace child of each device element; any other
            // value is used as a prefix from GetIoTNameSpaceManager, so "IoT" lists the IoT custom
            // fields. Each element becomes a string state variable named after its local name.
            XmlDocument thexmldoc = null;
            XmlDocument thecompletedoc = GetIoTDeviceXml();
            string statetable = "";
            XmlNamespaceManager theiotnsMgr = GetIoTNameSpaceManager(thecompletedoc);
            if (thecompletedoc != null)
            {
               XmlNodeList thestatenodes = null;
                if (xmlns == "devicemeta")
                    thestatenodes = thecompletedoc.SelectNodes("//upnp:device/upnp:*", theiotnsMgr);
                else
                    thestatenodes = thecompletedoc.SelectNodes("//upnp:device/" + xmlns + ":*", theiotnsMgr);

                    foreach (XmlNode thestatenode in thestatenodes)
                    {
                            
                            string thestatevariable = thestatenode.LocalName;
                            statetable = statetable + "<stateVariable sendEvents='no'>";
                            statetable = statetable + "<name>" + thestatevariable + "</name>";
                            statetable = statetable + "<dataType>string</dataType></stateVariable>";

                    }
                    statetable = "<serviceStateTable>" + statetable + "</serviceStateTable>";
            
            }
            thexmldoc = new XmlDocument();
            thexmldoc.LoadXml(statetable);
            return thexmldoc;

        }

        /// <summary>
        /// Get output variables
        /// </summary>
        /// <param name="service">name of service</param>
        /// <returns>available output state variable values</returns>
        public XmlNode GetServiceStateValues(string service)
        {
            // Reads each declared variable's value in turn. A variable whose lookup throws is
            // listed with an "unknown" value carrying the exception message, so one failure does
            // not lose the whole table.
            XmlNode statevariables = GetServiceStateVariables(service);
            if (statevariables == null)
                return null;
            XmlNodeList thestatenames = statevariables.SelectNodes(".//*[name()='name']");
            string thestatetable = "<serviceStateTable>";



            foreach (XmlNode thestatename in thestatenames)
            {
                string thestatenamevalue = thestatename.InnerText;
                string thevalue="";

                try
                {
                    XmlNode xmlvalue = GetServiceStateVariableValue(service, thestatenamevalue,"");
                    thevalue = xmlvalue.OuterXml;
                }
                catch (Exception e){
                    // some statevariables doesn't have a value and hence needs to be excluded
                    thevalue = "<stateVariable><name>" + thestatenamevalue + "</name><value>unknown, exception occured:"+e.Message+"</value></stateVariable>";

                }

                thestatetable = thestatetable + thevalue;

            }
            thestatetable = thestatetable + "</serviceStateTable>";

            XmlDocument thevaluedoc = new XmlDocument();
            thevaluedoc.LoadXml(thestatetable);
            return thevaluedoc;

        }

        /// <summary>
        /// Get output state variable name-value pair for a specified service
        /// </summary>
        /// <param name="service">name of service</param>
        /// <param name="statevariable">name of state variable</param>
        /// <param name="paramstring">query filter if any</param>
        /// <returns>available output state variable name-value pair</returns>
        public XmlNode GetServiceStateVariableValue(string service, string statevariable, string paramstring)
        {
            // devicemeta and iotservice read description properties or custom fields,
            // iotobservation reads stored history, and any other service is asked by running one
            // of its actions.
            string lowerservice = service.ToLower();
            string lowerstatename = statevariable.ToLower();
            string lowerparamstring = paramstring.ToLower();
            if (lowerservice == "devicemeta" || lowerservice == "iotservice")
            {
                return GetServiceStateVariableValueFromCustomField(service, statevariable);
            }
            else if (lowerservice == "iotobservation" )
            {
                return GetServiceStateVariableFromIoTObservation(statevariable,paramstring);
            }

            else
            {

                // execute method on this device
                // parse device service xml to see whether theres's a method other than query
                // that returns the requested state value without input params

                XmlNodeList actionlist = GetActionListForStateVariable(service, statevariable);

                XmlDocument thestatevaluedoc = new XmlDocument();

                if (actionlist != null)
                {

                    // An action qualifies when it has exactly one argument element and that
                    // argument is an out argument related to the variable. It is run with no
                    // arguments, its value has &, < and > escaped, and it is wrapped as a
                    // stateVariable with name and value. When several actions qualify, the last
                    // result is kept.
                    foreach (XmlNode action in actionlist)
                    {
                        // find action without input parameters that return statevariable

                        XmlNodeList inargs = action.SelectNodes(".//*[name()='argument']");
                        if (inargs != null)
                        {
                            if (inargs.Count == 1)
                            {
                                // execute action
                                XmlNodeList queryargnodes = action.SelectNodes(".//*[name()='argument'][*[name()='relatedStateVariable' and .='" + statevariable + "'] and *[name()='direction' and .='out']]");
                                if (queryargnodes != null)
                                {
                                    if (queryargnodes.Count == 1)
                                    {
                                        XmlNode methodnamenode = action.SelectSingleNode(".//*[name()='name']");

                                        if (methodnamenode != null)
                                        {
                                            String methodname = methodnamenode.InnerText;
                                            String serviceid = GetUPnPServiceID(service);
                                            object theResult = this.ExecuteInternalMethod(serviceid, methodname, "");

                                            if (theResult != null)
                                            {
                                                UPnPArgument outarg = (UPnPArgument)theResult;
                                                string resultvalue = "";
                                                if (outarg.DataValue!=null)
                                                   resultvalue = outarg.DataValue.ToString();
                                                resultvalue = resultvalue.Replace("&", "&amp;");
                                                resultvalue = resultvalue.Replace("<", "&lt;");
                                                resultvalue = resultvalue.Replace(">", "&gt;");
                                               
                                                string thestatevalue = "<stateVariable><name>" + statevariable + "</name>";
                                                thestatevalue = thestatevalue + "<value>" + resultvalue + "</value></stateVariable>";
                                                thestatevaluedoc.LoadXml(thestatevalue);
                                            }
                                        }
                                    }
                                }

                            }
                        }

                    }
                }
                else
                {
                    // Only an unknown service gives this error element; a known service with no
                    // qualifying action, or a null result, returns an empty document.
                    thestatevaluedoc.LoadXml("<error>unable to resolve statevariable</error>");
                }

                return thestatevaluedoc;
            }
        }

        private XmlNode GetServiceStateVariableFromIoTObservation(string statevariable, string paramstring)
        {
            // The same query runs against this device's storage and each embedded device's
            // storage, and the fragments are joined in that order. An empty joined result cannot
            // be parsed and gives null.
            string thesql = StateVariableFromIoTObservationSqlQuery(statevariable, paramstring);
            string currentxmlresult = StateVariableFromIoTObservationCreator(thesql, statevariable);

            if (HasEmbeddedDevices())
            {
                for (int i = 0; i < this.EmbeddedDevices.Length; i++)
                {
                    currentxmlresult += ((IoTResource)EmbeddedDevices[i]).StateVariableFromIoTObservationCreator(thesql,statevariable);
                }
            }

            return ConvertToXmlDocument(currentxmlresult);
        }

        /// <summary>
        /// Creates the observation xml for a state variable from the stored table
        /// </summary>
        /// <param name="sql">SQL query selecting the observations</param>
        /// <param name="statevariable">name of the variable</param>
        /// <returns>a string containing the observations as xml</returns>
        public string StateVariableFromIoTObservationCreator(string sql, string statevariable)
        {
            
            string resultxml = string.Empty;

            // Without a storage manager a single noobservations entry is returned.
            if (m_storagemanager != null)
            {
                
                // retrieves the table from the database
                System.Xml.XmlDocument theTable = m_storagemanager.RetrieveTable(sql);
                if (theTable != null)
                {
                    // gets all the rows in the table
                    XmlNodeList rows = theTable.SelectNodes("//row");
                    // The wrapper is written only when at least one row came back, so an empty
                    // table gives "".
                    if (rows.Count > 0)
                        resultxml = "<IoTStateObservation>";
                    // goes through each row
                    string thevalue;
                    string thetime;
                    foreach (XmlNode row in rows)
                    {
                        thevalue = "";
                        thetime = "";
                        XmlNode thevaluenode = row.SelectSingleNode("Value");
                        XmlNode timenode = row.SelectSingleNode("Time");
                        if (thevaluenode != null)
                        thevalue = thevaluenode.InnerText;
                        if (timenode != null)
                            thetime = timenode.InnerText;

                        // Rows missing either a Value or a Time child are skipped.
                        if (thevaluenode != null && timenode != null)
                        {
                            resultxml += "<IoTObservation>";
                            resultxml = resultxml + "<IoTProperty>" + statevariable + "</IoTProperty>";
                            resultxml = resultxml + "<IoTValue>" + thevalue + "</IoTValue>";
                            resultxml = resultxml + "<IoTTime>" + thetime + "</IoTTime></IoTObservation>";
                        }

                    }
                    if (rows.Count > 0)
                        resultxml += "</IoTStateObservation>";
                }
            }
            else
            {
                resultxml += "<IoTStateObservation>";
                resultxml += "<noobservations/>";
                resultxml += "</IoTStateObservation>";
            }

            return resultxml;
        }

        /// <summary>
        /// Creates an SQL query string
        /// </summary>
        /// <param name="statevariable">name of the variable</param>
        /// <param name="paramstring">query parameters</param>
        /// <returns>a string containing the SQL query</returns>
        private string StateVariableFromIoTObservationSqlQuery(string statevariable, string paramstring)
        {
            
            string sqlquery = "";

            // The variable name is used as the table name, so a name holding anything other than
            // letters, digits and underscores gives an empty query.
            if (!IsSqlIdentifier(statevariable))
                return sqlquery;

            // No filter: Value, Time and the largest Id from the variable's table.
            if (paramstring == "")
                sqlquery = "SELECT Value, Time, Max(Id) FROM " + statevariable+";";


            else
            {
                string[] constraints;
                string[] temp_time;
                string equalSignSeperator = "=";
                
                string time_from;
                string time_to;
                string type_constraint = paramstring;
                string time_constraint = paramstring;
                char[] delim;

                // The filter is keyword=value. "take=5" orders by id descending with a limit of 5;
                // "after=X" and "before=X" compare the time column with X; "between=A,B" selects
                // time BETWEEN A and B. Any other keyword, a filter with more than one '=', or a
                // between value without exactly one comma gives an empty query.
                constraints = type_constraint.Split(equalSignSeperator.ToCharArray());

                if (constraints.Length == 2)
                {

                    time_constraint = constraints[1];
                    if (constraints[0].ToLower() == "take")
                    {
                        int takecount;
                        // The count must parse as an int, so only a number reaches the query text;
                        // otherwise the query stays empty.
                        if (int.TryParse(constraints[1], out takecount))
                            sqlquery = "SELECT * FROM " + statevariable + " ORDER BY id DESC LIMIT " + takecount;
                    }

                    else if (constraints[0].ToLower() == "after")
                        sqlquery = "SELECT * FROM " + statevariable + " WHERE time> '" + EscapeSqlLiteral(constraints[1]) + "'";

                    else if (constraints[0].ToLower() == "before")
                        sqlquery = "SELECT * FROM " + statevariable + " WHERE time< '" + EscapeSqlLiteral(constraints[1]) + "'";

                    else if (constraints[0].ToLower() == "between")
                    {
                        time_constraint = constraints[1];
                        delim = new char[1];
                        delim[0] = ',';
                        temp_time = time_constraint.Split(delim);

                        if (temp_time.Length == 2)
                        {
                            time_from = temp_time[0];
                            time_to = temp_time[1];

                            sqlquery = "SELECT * FROM " + statevariable + " WHERE time BETWEEN '" + EscapeSqlLiteral(time_from) + "' AND '" + EscapeSqlLiteral(time_to) + "'";
                        }
                    }
                }
            }
            return sqlquery;
        }

        /// <summary>
        /// Check that a name can be used as table name in a query
        /// </summary>
        /// <param name="name">table name</param>
        /// <returns>true if the name only holds letters, digits and underscores</returns>
        private static bool IsSqlIdentifier(string name)
        {
            // Null or empty names are rejected. char.IsLetterOrDigit also accepts letters and
            // digits outside ASCII.
            if (string.IsNullOrEmpty(name))
                return false;

            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_')
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Escape a value used inside a quoted SQL literal
        /// </summary>
        /// <param name="value">literal value</param>
        /// <returns>escaped value</returns>
        private static string EscapeSqlLiteral(string value)
        {
            // Doubling each single quote keeps a quote inside the value from ending the SQL string
            // literal: "it's" becomes "it''s".
            return value.Replace("'", "''");
        }


        /// <summary>
        /// Retrieve customfield for variable in scpd document
        /// </summary>
        /// <param name="service">service for which variable should be returned</param>
        /// <param name="statevariable">variable name to return</param>
        /// <returns>xmlnode with variable</returns>
        public XmlNode GetServiceStateVariableValueFromCustomField(string service, string statevariable)
        {
           
            string thevalue="";
            XmlDocument thedoc = new XmlDocument();
            string thestatevalue="";
            string lowerservice = service.ToLower();
            string lowerstatename = statevariable.ToLower();
            // For devicemeta the variable name, compared case-insensitively, picks one description
            // property; an unknown name leaves the value empty.
            if (service == "devicemeta")
            {
                if (lowerstatename == "devicetype")
                    thevalue = DeviceURN;
                if (lowerstatename == "manufacturer")
                    thevalue = Manufacturer;
                if (lowerstatename == "manufacturerurl")
                    thevalue = ManufacturerURL;
                if (lowerstatename == "modelname")
                    thevalue = ModelName;
                if (lowerstatename == "modeldescription")
                    thevalue = ModelDescription;
                if (lowerstatename == "modelnumber")
                    thevalue = ModelNumber;
                if (lowerstatename == "presentationurl")
                    thevalue = PresentationURL;
                if (lowerstatename == "friendlyname")
                    thevalue = FriendlyName;
                if (lowerstatename == "serialnumber")
                    thevalue = SerialNumber;
                if (lowerstatename == "udn")
                    thevalue = UniqueDeviceName;
            }
            else
            {
                // Other services read custom fields: iotservice from the IoT namespace,
                // iotobservation from IoTObservation, anything else from a namespace named after
                // the service as given.
                if (lowerservice == "iotservice")
                    thevalue = GetCustomFieldFromDescription(statevariable, "IoT");
                else if (lowerservice == "iotobservation")
                    thevalue = GetCustomFieldFromDescription(statevariable, "IoTObservation");
                else
                    thevalue = GetCustomFieldFromDescription(statevariable, service);
            }
            // &, < and > are escaped before wrapping, so a value such as "a<b" still gives
            // well-formed XML; a null value gives the "unable to resolve" element.
            if (thevalue != null)
            {
                thevalue = thevalue.Replace("&", "&amp;");
                thevalue = thevalue.Replace("<","&lt;");
                thevalue = thevalue.Replace(">", "&gt;");
                thestatevalue = "<stateVariable><name>" + statevariable + "</name>";
                thestatevalue = thestatevalue + "<value>" + thevalue + "</value></stateVariable>";
            }
            else
                thestatevalue = "<stateVariable>unable to resolve statevariable</stateVariable>";
            thedoc.LoadXml(thestatevalue);

            return thedoc;
        }
        
        /// <summary>
        /// Set state variable value for a service
        /// </summary>
        /// <param name="service">name of service</param>
        /// <param name="statevariable">name of state variable</param>
        /// <param name="value">value</param>
        public void SetServiceStateVariableValue(string service, string statevariable, string value)
        {
            string lowerservice = service.ToLower();
            string lowerstatename = statevariable.ToLower();
            // devicemeta names set the matching description property; unknown names do nothing.
            if (lowerservice == "devicemeta")
            {
                if (lowerstatename == "devicetype")
                    DeviceURN = value;
                if (lowerstatename == "manufacturer")
                    Manufacturer = value;
                if (lowerstatename == "manufacturerurl")
                    ManufacturerURL = value;
                if (lowerstatename == "modelname")
                    ModelName = value;
                if (lowerstatename == "modeldescription")
                    ModelDescription = value;
                if (lowerstatename == "modelnumber")
                    ModelNumber = value;
                if (lowerstatename == "presentationurl")
                    PresentationURL = value;
                if (lowerstatename == "friendlyname")
                    FriendlyName = value;
                if (lowerstatename == "serialnumber")
                    SerialNumber = value;
                if (lowerstatename == "udn")
                    UniqueDeviceName = value;
            }
            else if (lowerservice == "iot")
            {
                // set custom field in description
                SetServiceStateVariableValueInCustomField(service, statevariable, value);
            }
            else
            {
                // execute method on this device
                // parse device service xml to see whether there is a method
                // that takes the state value as its only argument

                XmlNodeList actionlist = GetActionListForStateVariable(service, statevariable);

                // An action qualifies when its only argument is an in argument related to the
                // variable; it is run with "argname=value". Every qualifying action is run, and
                // the results are not returned.
                if (actionlist != null)
                {

                    foreach (XmlNode action in actionlist)
                    {
                        XmlNodeList inargs = action.SelectNodes(".//*[name()='argument']");
                        if (inargs != null)
                        {
                            if (inargs.Count == 1)
                            {
                                // execute action
                                XmlNodeList inargnodes = action.SelectNodes(".//*[name()='argument'][*[name()='relatedStateVariable' and .='" + statevariable + "'] and *[name()='direction' and .='in']]");
                                if (inargnodes != null)
                                {
                                    if (inargnodes.Count == 1)
                                    {
                                        XmlNode methodnamenode = action.SelectSingleNode(".//*[name()='name']");

                                        if (methodnamenode != null)
                                        {
                                            String methodname = methodnamenode.InnerText;
                                            String serviceid = GetUPnPServiceID(service);
                                            XmlNode argnamenode = inargnodes[0].SelectSingleNode("*[name()='name']");

                                            string argname="";
                                            if (argnamenode!=null)
                                                argname=argnamenode.InnerText;

                                            this.ExecuteInternalMethod(serviceid, methodname, argname+"="+value);
                                        }
                                    }
                                }

                            }
                        }

                    }
                }

            }


        }

        /// <summary>
        /// Set custom field becuse statevariable is declared in custom scpd file
        /// </summary>
        /// <param name="service">service</param>
        /// <param name="statevariable">variable name</param>
        /// <param name="value">variable value</param>
        public void SetServiceStateVariableValueInCustomField(string service, string statevariable, string value)
        {
            // devicemeta maps to the empty namespace; other service names are used as the
            // namespace as given.
            if (service == "devicemeta")
                service = "";
            AddCustomFieldInDescription(statevariable, value, service);
        }
        
        /// <summary>
        /// Retrieve action element from service scpd for a statevariable, which can be used to know which methods to use to ask about and/or set a variable value
        /// </summary>
        /// <param name="service">service name</param>
        /// <param name="statevariable">statevariable</param>
        /// <returns>xmlnodelist with actions which includes the variable</returns>
        public XmlNodeList GetActionListForStateVariable(string service, string statevariable)
        {
            XmlDocument thedoc;
            XmlNodeList actionlist=null;

            thedoc=GetUPnPServiceXML(service);

            if (thedoc != null)
            {
                // Selects every action that has an element named relatedStateVariable with exactly
                // this text, for in and out arguments alike; null when the service is unknown.
                actionlist = thedoc.SelectNodes("//*[name()='action'][.//*[name()='relatedStateVariable' and .='" + statevariable + "']]");
            }

            return actionlist;

        }

        /// <summary>
        /// Get service UPnP ID
        /// </summary>
        /// <param name="servicename">service name</param>
        /// <returns>service id</returns>
        public string GetUPnPServiceID(string servicename)
        {
            string theserviceid = "";

            // "iot" becomes "IoT", which can match only the generic "urn:upnp-org:serviceid:1"
            // test, because every other test compares against lowercased ids.
            string thelowername = servicename.ToLower();
            if (thelowername == "iot")
                thelowername = "IoT";

            foreach (UPnPService service in this.Services)
            { 
            
                // Other names are tried as schemas-upnp-org or upnp-org ids with "service:1"
                // appended, then as the whole id, then as a upnp-org id: "location" matches
                // "urn:schemas-upnp-org:locationservice:1". The first service matching any test
                // wins, and "" is returned when none does.
                if (service.ServiceID.ToLower() == "urn:schemas-upnp-org:" + thelowername + "service:1"
                        || service.ServiceID.ToLower() == "urn:upnp-org:serviceid:" + thelowername + "service:1")
                    {
                        return service.ServiceID;
                    }
                if (service.ServiceID.ToLower() == "urn:upnp-org:serviceid:1"
                    && thelowername == "IoT")
                {
                        return service.ServiceID;
                }
                if (thelowername == service.ServiceID.ToLower())
                {
                        return service.ServiceID;
                }
                if (service.ServiceID.ToLower() == "urn:upnp-org:serviceid:" + thelowername)
                {
                        return service.ServiceID;
                }
            }


            return theserviceid;

        }

        /// <summary>
        /// Get service endpoint
        /// </summary>
        /// <param name="servicename">service endpoint</param>
        /// <returns>servicexml</returns>
        public XmlDocument GetUPnPServiceXML(string servicename)
        {
            // Same name rules as GetUPnPServiceID; returns the parsed SCPD of the first match, or
            // null.
            string thelowername = servicename.ToLower();
            if (thelowername == "iot")
                thelowername = "IoT";
            
            foreach (UPnPService service in this.Services)
            {
                if (service.ServiceID.ToLower() == "urn:schemas-upnp-org:" + thelowername + "service:1"
                            || service.ServiceID.ToLower() == "urn:upnp-org:serviceid:" + thelowername + "service:1")
                {
                    return GetXmlFromBytes(service.GetSCPDXml());
                }
                if (service.ServiceID.ToLower() == "urn:upnp-org:serviceid:1"
                    && thelowername == "IoT")
                {
                    return GetXmlFromBytes(service.GetSCPDXml());
                }
                if (service.ServiceID.ToLower() == "urn:upnp-org:serviceid:" + thelowername)
                {
                    return GetXmlFromBytes(service.GetSCPDXml());
                }
                if (service.ServiceID.ToLower() == thelowername)
                {
                    return GetXmlFromBytes(service.GetSCPDXml());
                }
            }          

            return null;
        }

        /// <summary>
        /// Create post processing
        /// </summary>
        /// <param name="MethodData">method name</param>
        /// <param name="XML">post data</param>
        /// <returns>response</returns>
        public virtual HTTPMessage IoTPost(string MethodData, String XML, String SOAPACTION, HTTPSession WebSession)
        {

            // The body is appended as a query string: a POST to
            // "/services/location/actions/SetCurrentPosition" with body "currentposition=X" runs
            // like the GET with "?currentposition=X". The local endpoint passed on is null.
            if (XML != "")
                MethodData = MethodData + "?" + XML;

            
            return IoTGet(MethodData, null);
        }

        /// <summary>
        /// Decide if scpd should be included in IoTdevice creation
        /// </summary>
        /// <param name="filter">fiter to apply</param>
        /// <param name="servicepos">pos in services list (this.services)</param>
        /// <returns>true if service should be used in creation</returns>
        public virtual bool IncludeServiceSCPD(string filter, int servicepos)
        {
            // Case-sensitive substring test of each comma-separated filter against the service
            // URN; the first hit includes the service.
            bool inclusionresult = false;
            
            char[] delim = new char[1];
            delim[0] = ',';
            string[] filters = filter.Split(delim);
            string servicename = Services[servicepos].ServiceURN;
            for (int i = 0; i < filters.Length; i++ )
            {
               if ( servicename.Contains(filters[i]) )
               {
                   inclusionresult = true;
                   break;
               }
            }         
            return inclusionresult;
       }

        /// <summary>
        /// Execute internal method
        /// </summary>
        /// <param name="serviceid">service urn</param>
        /// <param name="method">method name</param>
        /// <param name="arglist">list of arguments for method</param>
        /// <returns></returns>
        public virtual object ExecuteInternalMethod(string serviceid, string method, string arglist)
        {

            UPnPService theservice;

            // tokenize the argument list which is in the form "name=value;name=value;"
            // and create UPnPArguments
            char[] tokenseparator = new char[1];
            tokenseparator[0] = ';';
            // Parts are split on '=' and everything after the first '=' is joined back, so
            // "target=a=b;n=2" gives target "a=b" and n "2". Parts without '=' are dropped.
            string[] argarray = arglist.Split(tokenseparator);
            int numberofargs = argarray.Length;
            ArrayList tokenargs;
            tokenseparator[0] = '=';

            // create the arguments list
            tokenargs = new ArrayList();
            for (int i = 0; i < numberofargs; i++)
            {
                UPnPArgument theArgument;
                string theargname="";
                string theargvalue="";
                string[] namevaluepairs = argarray[i].Split(tokenseparator);
                if (namevaluepairs.Length >= 2)
                {
                    theargname = namevaluepairs[0];
                    int numberofresultvalues = namevaluepairs.Length;
                    for (int j = 1; j < numberofresultvalues; j++)
                    {
                        theargvalue += namevaluepairs[j];
                        if (j + 1 < numberofresultvalues)
                            theargvalue += "=";
                    }
                    // argument should not have =, but this 
                    // allows the starting connector
                    // to be stored in iot http uri
                    theArgument = new UPnPArgument(theargname, theargvalue);
                    tokenargs.Add(theArgument);
                }
            }


            // The service is looked up by id and invoked through IoTInvokeLocal, whose result is
            // returned unchanged.
            theservice = GetService(serviceid);
            return theservice.IoTInvokeLocal(method, ref tokenargs);
        }
        
        /* *************** events ***************/

        // authentication and authorization for http calls

        /// <summary>
        /// Check authentication
        /// </summary>
        /// <param name="msg">http request</param>
        /// <param name="WebSession">client http session info</param>
        public override void HandleWebRequest(HTTPMessage msg, HTTPSession WebSession)
        {
            // Every HTTP request is authenticated first; only a request the authenticator lets
            // through reaches the base handler.
            IoTResourceApplication.Authentication.BasicHTTPAuthentication thecurrentauth = new IoTResourceApplication.Authentication.BasicHTTPAuthentication();
            IoTResourceApplication.Authentication.AuthenticationResponse theresponse = thecurrentauth.AuthenticatePublicUser(msg, WebSession);

            if (theresponse.ShouldCallBaseClass)
                base.HandleWebRequest(msg, WebSession);
            else
            {
                // A rejected request gets the authenticator's code, with its message as both
                // status text and body.
                HTTPMessage thecurrenthttpresponse = new HTTPMessage();
                thecurrenthttpresponse.StatusCode = theresponse.ResponseCode;
                thecurrenthttpresponse.StatusData = thecurrenthttpresponse.StringBuffer = theresponse.ResponseMessage;
                WebSession.Send(thecurrenthttpresponse);

                // Clears any invoker entry stored under this thread's hash code, since no action
                // runs for the rejected request.
                InvokerInfo.Remove(System.Threading.Thread.CurrentThread.GetHashCode());
            }
        }


        /// <summary>
        /// Return log variables to caller
        /// </summary>
        /// <returns>log variables string array</returns>
        public string[] GetLogVariables()
        {
            // Returns the stored array itself, or null when no log variables are set.
            return this.m_logvariables;


        }

        /// <summary>
        /// Check if embedded device has logvariables
        /// </summary>
        /// <returns>if there are embedded devices with logvariables</returns>
        private bool CheckEmbeddedLogVariables()
        {
            // True as soon as one embedded device has a non-null list, even an empty one. Every
            // embedded device must be an IoTResource for the cast.
            if (HasEmbeddedDevices())
            {
                // need to loop through all embedded devices 
                for (int i = 0; i < this.EmbeddedDevices.GetLength(0); i++)
                {
                    if (null != ((IoTResource)EmbeddedDevices[i]).GetLogVariables())
                        return true;
                }

                return false;
            }
            else
                return false;


        }

        /// <summary>
        /// Check if device has embedded devices
        /// </summary>
        /// <returns>if the device has embedded devices</returns>
        private bool HasEmbeddedDevices()
        {
            // Embedded devices are counted directly on this device only.
            if (this.EmbeddedDevices.GetLength(0) > 0)
                return true;
            else
                return false;

        }
		
        /// <summary>
        /// Convert xml string to xml document
        /// </summary>
        /// <param name="xmlStr"> source xml in string </param>
        /// <returns> destination xml document </returns>
        private XmlDocument ConvertToXmlDocument(string xmlStr)
        {
            // convert the xml string to xml object
            try
            {
                // Any parse failure, including an empty string, returns null.
                XmlDocument destXmlDoc = new XmlDocument();
                destXmlDoc.LoadXml(xmlStr);
                return destXmlDoc;
            }

            // returns null if the conversion fails
            catch (Exception)
            {
                return null;
            }
        }
        /* *************** note ***************/
        /* *** 
         * This part contains the default implementation of the 
         * stubs implemented by the preferably synchronous methods in services.
         * This part can be used either to test an individual device or during initial development
         * of a device. In order to use the default implementation, single inherited devices
         * need to call AddServices for the basic services otherwise all the services must be enabled
         * falling back to the default implementation.
         * *** ******************/
        
        /* *************** LocationService ***************/


        /// <summary>
        /// GetCurrentPosition(out string currentposition)
        /// </summary>
        /// <returns>current posistion</returns>
		public virtual string LocationService_GetCurrentPosition()
		{
            // Each location stub logs the call and reads or writes one custom field in the
            // "IoTlocation" namespace; these are the fields MemoryService_ReloadState restores.
            OutputToConsole("LocationService_GetCurrentPosition()");
			return GetCustomFieldFromDescription("position", "IoTlocation"); 
		}


        /// <summary>
        /// GetLocationModel(out string locationModel)
        /// </summary>
        /// <returns>location model</returns>
		public virtual string LocationService_GetLocationModel()
		{
            OutputToConsole("LocationService_GetLocationModel()");
			return GetCustomFieldFromDescription("locationmodel", "IoTlocation"); 
		}


        /// <summary>
        /// GetLocationProperty(string key)
        /// </summary>
        /// <param name="key">location property key</param>
        /// <returns>property value</returns>
		public virtual string LocationService_GetLocationProperty(string key)
		{
			// Calling ToString on a null key throws before the lookup.
			OutputToConsole("LocationService_GetLocationProperty("+key.ToString()+")");
            return GetCustomFieldFromDescription(key, "IoTlocation"); 
		}


        /// <summary>
        /// SetCurrentPosition(string currentposition)
        /// </summary>
        /// <param name="currentposition">current posiition</param>
		public virtual void LocationService_SetCurrentPosition(string currentposition)
		{
			OutputToConsole("LocationService_SetCurrentPosition("+currentposition.ToString()+")");

            // Stored under "position", the same field LocationService_GetCurrentPosition reads.
            AddCustomFieldInDescription("position", currentposition, "IoTlocation"); 
		}


        /// <summary>
        /// SetLocationModel(string locationModel)
        /// </summary>
        /// <param name="locationmodel">location model</param>
		public virtual void LocationService_SetLocationModel(string locationmodel)
		{
			OutputToConsole("LocationService_SetLocationModel("+locationmodel.ToString()+")");

            AddCustomFieldInDescription("locationmodel", locationmodel, "IoTlocation"); 
		}


        /// <summary>
        /// SetLocationProperty(string locationProperty, string value)
        /// </summary>
        /// <param name="locationproperty">locationproperty</param>
        /// <param name="value">value</param>
		public virtual void LocationService_SetLocationProperty(string locationproperty, string value)
		{
			OutputToConsole("LocationService_SetLocationProperty("+locationproperty.ToString()+value.ToString()+")");

            // Any property name can be written, so custom location properties share the
            // IoTlocation namespace with "position" and "locationmodel".
            AddCustomFieldInDescription(locationproperty, value, "IoTlocation"); 
		}


    /* *************** IoTService ***************/


        /// <summary>
        /// GetDiscoveryInfo()
        /// </summary>
        /// <returns>discovery information</returns>
		public virtual string IoTService_GetDiscoveryInfo()
		{
			OutputToConsole("IoTService_GetDiscoveryInfo()");
			// Reads the "discoveryinfo" custom field.
			return GetCustomFieldFromDescription("discoveryinfo","IoT"); 
		}

        /// <summary>
        /// ResolveDevice(string UDN, string resolvemessage)
        /// </summary>
        /// <param name="UDN">target device</param>
        /// <param name="resolvemessage">message</param>
		public virtual void IoTService_ResolveDevice(string UDN, string resolvemessage)
		{
			OutputToConsole("IoTService_ResolveDevice_IoTdevice()");
            // Delegates to the overridable ResolveDevice.
            ResolveDevice(UDN, resolvemessage); 
		}

        /// <summary>
        /// DiscoverDevices()
        /// </summary>
		public virtual void IoTService_DiscoverDevices()
		{
            OutputToConsole("IoTService_DiscoverDevices()");
            // Delegates to the overridable DiscoverDevices.
            DiscoverDevices(); 
		}

        /// <summary>
        /// CreateWS()
        /// </summary>
		public virtual string IoTService_CreateWS()
		{
			OutputToConsole("IoTService_CreateWS()");
            // Returns whatever CreateWS returns, which is "" by default.
            return CreateWS(); 
		}

        /// <summary>
        /// GetErrorMessage()
        /// </summary>
        /// <returns>error message</returns>
		public virtual string IoTService_GetErrorMessage()
		{
			OutputToConsole("IoTService_GetErrorMessage()");
			return m_errormessage; 
		}

        /// <summary>
        /// GetHasError()
        /// </summary>
        /// <returns></returns>
		public virtual bool IoTService_GetHasError()
		{
			OutputToConsole("IoTService_GetHasError()");
			// True whenever the stored message is non-empty.
			return (m_errormessage!=""); 
		}

        /// <summary>
        /// GetIoTID()
        /// </summary>
        /// <returns>IoTID</returns>
		public virtual string IoTService_GetIoTID()
		{
			OutputToConsole("IoTService_GetIoTID()");
			return m_IoTid; 
		}

        /// <summary>
        /// GetStatus()
        /// </summary>
        /// <returns>status</returns>
		public virtual string IoTService_GetStatus()
		{
			OutputToConsole("IoTService_GetStatus()");
			return m_status; 
		}

        /// <summary>
        /// SetIoTID(string IoTID)
        /// </summary>
        /// <param name="IoTID">IoTId</param>
		public virtual void IoTService_SetIoTID(string IoTID)
		{
			OutputToConsole("IoTService_SetIoTID("+IoTID.ToString()+")");
			// Sets the field and publishes it as "IoTid"; m_IoTid is what IoTService_GetIoTID
			// returns.
			m_IoTid = IoTID;
            this.AddCustomFieldInDescription("IoTid", m_IoTid, "IoT");

		}

        /// <summary>
        /// SetProperty(string Property, string Value)
        /// </summary>
        /// <param name="Property">Property</param>
        /// <param name="Value">Value</param>
        public virtual void IoTService_SetProperty(string Property, string Value)
        {
            OutputToConsole("IoTService_SetProperty(" + Property.ToString() + Value.ToString() + ")");
            // A new error message is appended to an existing one with ';': existing "A" and new
            // "B" store "A;B" in both the field and m_errormessage.
            if (Property == "errormessage")
            {
                if (m_errormessage != "")
                    Value = m_errormessage + ";" + Value;
            }

            // The custom field is always written first; the property names checked below also
            // update their backing fields.
            this.AddCustomFieldInDescription(Property, Value, "IoT");


            // "status" goes through IoTService_SetStatus, which writes the same custom field again
            // and logs.
            if (Property == "status")
                IoTService_SetStatus(Value);
            else if (Property == "IoTid")
                m_IoTid = Value;

            else if (Property == "DACEndpoint")
                m_DACEndpoint = Value;
            else if (Property == "WSEndpoint")
                m_wsendpoint = Value;
            else if (Property == "errormessage")
                m_errormessage = Value;
            else if (Property == "gateway")
                m_gateway = Value;
        }

        /// <summary>
        /// GetProperty(string Property)
        /// </summary>
        /// <param name="Property">Property</param>
        /// <returns>property value</returns>
        public virtual string IoTService_GetProperty(string Property)
        {
            OutputToConsole("IoTService_GetProperty(" + Property.ToString() + ")");
            return this.GetCustomFieldFromDescription(Property, "IoT");
        }


        /// <summary>
        /// SetStatus(string Status)
        /// </summary>
        /// <param name="Status">status</param>
		public virtual void IoTService_SetStatus(string Status)
		{
			// Called from both constructors, so every device starts with a status field.
			OutputToConsole("IoTService_SetStatus("+Status.ToString()+")");
			m_status = Status;
            this.AddCustomFieldInDescription("status", m_status, "IoT");
		}

        /// <summary>
        /// GetDACEndpoint()
        /// </summary>
        /// <returns>DAC endpoint</returns>
		public virtual string IoTService_GetDACEndpoint()
		{
			OutputToConsole("IoTService_GetDACEndpoint()");
			return m_DACEndpoint; 
		}

        /// <summary>
        /// SetDACEndpoint(string endpoint)
        /// </summary>
        /// <param name="endpoint">endpoint</param>
		public virtual void IoTService_SetDACEndpoint(string endpoint)
		{
			OutputToConsole("IoTService_SetDACEndpoint("+endpoint+")");
			// Stored in the field and published as "DACEndpoint".
			m_DACEndpoint = endpoint; 
            this.AddCustomFieldInDescription("DACEndpoint", m_DACEndpoint, "IoT");
		}

        /// <summary>
        /// GetWSEndpoint()
        /// </summary>
        /// <returns>web service endpoint</returns>
		public virtual string IoTService_GetWSEndpoint()
		{
			OutputToConsole("IoTService_GetWSEndpoint()");
            // Empty until InitiateWebService has hosted the device web service.
            if (m_wsendpoint != "")
                return m_wsendpoint;
            else
                return "";//can't set a new wsendpoint since the soap server is not initialized, 
                        // the web serivce endppoint is inited when the first method is invoked.
		}

        /// <summary>
        /// GetIoTWSEndpoint()
        /// </summary>
        /// <returns>web service endpoint</returns>
        public virtual string IoTService_GetIoTWSEndpoint()
        {
            OutputToConsole("IoTService_GetIoTWSEndpoint()");
            
            // Null until InitiateIoTWSWebService has run.
            return m_IoTwsendpoint;
            
        }

        /// <summary>
        /// GetWSDL()
        /// </summary>
        /// <returns>WSDL</returns>
		public virtual string IoTService_GetWSDL()
		{
			OutputToConsole("IoTService_GetWSDL()");
            // An empty m_wsdl gives the fixed "no endpoint available" text.
            if ( m_wsdl != "")
                return m_wsdl;
            else
                return "no endpoint available";
		}

        /// <summary>
        /// Stop()
        /// </summary>
        public virtual void IoTService_Stop()
        {
			OutputToConsole("IoTService_Stop()");
            // Only the device web service is stopped here; the IoT web service keeps running until
            // IoTService_StopIoTWS. Stop then saves state and marks the device stopped.
            if ( m_webservice != null)
                IoTDeviceWSHost.StopService(m_webservice);

			Stop(); 
		}

        /// <summary>
        /// StopWS()
        /// </summary>
		public virtual void IoTService_StopWS()
		{
			OutputToConsole("IoTService_StopWS()");
            // Does nothing when no device web service was hosted.
            if (m_webservice != null)
                IoTDeviceWSHost.StopService(m_webservice);
		}

        /// <summary>
        /// StopIoTWS()
        /// </summary>
        public virtual void IoTService_StopIoTWS()
        {
            OutputToConsole("IoTService_StopIoTWS()");
            // Does nothing when the IoT web service was never started.
            if (m_IoTwebservice != null)
                IoTDeviceWSHost.StopService(m_IoTwebservice);
        }

        /// <summary>
        /// GetSecurityInfo()
        /// </summary>
        /// <returns>security info endpoint</returns>
		public virtual string IoTService_GetSecurityInfo()
		{
			OutputToConsole("IoTService_GetSecurityInfo()");
            return this.GetCustomFieldFromDescription("securityinfo", "IoT"); 
		}

    
    
    /* *************** MemoryService ***************/


        /// <summary>
        /// GetLogModel(string key)
        /// </summary>
        /// <param name="key">device key</param>
        /// <returns>log model</returns>
		public virtual string MemoryService_GetLogModel(string key)
		{
			OutputToConsole("MemoryService_GetLogModel("+key.ToString()+")");
            string logmodel;
            // Unknown keys give "".
            if (m_logmodels.TryGetValue(key, out logmodel))
                return logmodel;
			return "";
		}

        /// <summary>
        /// LogProperty(string key, string property, int interval)
        /// </summary>
        /// <param name="key">property key</param>
        /// <param name="property">property</param>
        /// <param name="interval">interval in msec</param>
		public virtual void MemoryService_LogProperty(string key, string property, int interval)
		{
			// Appends every comma-separated property to the log variables without removing
			// duplicates: existing ["temp"] and "hum,pres" give ["temp","hum","pres"]. With no
			// list yet the property string becomes the list.
			OutputToConsole("MemoryService_LogProperty("+key.ToString()+property.ToString()+interval.ToString()+")");
			//default implementation
            // add property to variables to be logged
            //add to existing
            if (m_logvariables == null)
                {
                SetLogVariables(property);
                }
            else
            {
                // tokenseparator allows multiple variables to be logged
                char[] tokenseparator = new char[1];
                tokenseparator[0] = ',';
                string[] newproperties = property.Split(tokenseparator);

                int numberoflogproperties = 0;
                numberoflogproperties = m_logvariables.GetLength(0);
                numberoflogproperties += newproperties.GetLength(0);

                string[] newlogproperties = new string[numberoflogproperties];

                m_logvariables.CopyTo(newlogproperties, 0);
                newproperties.CopyTo(newlogproperties, m_logvariables.GetLength(0));

                m_logvariables = newlogproperties;
                
                // Makes sure observations of the new variables have a storage manager to be
                // written to.
                if (this.m_storagemanager == null)
                {
                    m_storagemanager = DeviceStorageManager.GetDeviceStorageManager(FriendlyName);
                }

           }


        }

        /// <summary>
        /// ReloadState(string key)
        /// </summary>
        /// <param name="key">device key</param>
        public virtual void MemoryService_ReloadState(string key)
        {
            OutputToConsole("MemoryService_ReloadState(" + key.ToString() + ")");
            //implement restart of saved device state
            if (this.m_storagemanager == null)
            {
                m_storagemanager = DeviceStorageManager.GetDeviceStorageManager(FriendlyName);
            }

            XmlDocument thewholeXML = null;
            try
            {
                // Reads the snapshot that MemoryService_SaveState stored under key through
                // SaveToStatus, in the same namespace derived from the runtime type.
                thewholeXML = m_storagemanager.RetrieveTable(key,"http://iot.vendor.example/" + this.GetType().ToString() + "/status");
            }

            catch (Exception e)
            {
                ReportError("Retrieve status exception:" + e.Message);
            }

            if (thewholeXML != null)
            {

                // Prefixes for the namespaces of the stored description's custom fields.
                XmlNamespaceManager iotnsMgrDocVariables = new XmlNamespaceManager(thewholeXML.NameTable);
                iotnsMgrDocVariables.AddNamespace("IoT", "IoT");
                iotnsMgrDocVariables.AddNamespace("IoTlocation", "IoTlocation");

                XmlNodeList theDocVariables = thewholeXML.SelectNodes("//IoT:*", iotnsMgrDocVariables);
                XmlNodeList thelocationDocVariables = thewholeXML.SelectNodes("//IoTlocation:*", iotnsMgrDocVariables);

                string thevar;
                string thevalue;
                // Only IoTlocation elements are written back, as custom fields with their local
                // names and text.
                foreach (XmlNode thedocvar in thelocationDocVariables)
                {
                    thevar = thedocvar.LocalName;
                    thevalue = thedocvar.InnerText;
                    AddCustomFieldInDescription(thevar, thevalue, "IoTlocation");
                }
            }

        }

        /// <summary>
        /// RetrieveEventLog(string From, string To)
        /// </summary>
        /// <param name="From">from time</param>
        /// <param name="To">to time</param>
        /// <returns>string with the event log xml</returns>
		public virtual string MemoryService_RetrieveEventLog(string From, string To)
		{
			OutputToConsole("MemoryService_RetrieveEventLog("+From.ToString()+To.ToString()+")");

            if (this.m_storagemanager == null)
            {
                m_storagemanager = DeviceStorageManager.GetDeviceStorageManager(FriendlyName);
            }

            XmlDocument thewholeXML = null;
            string theEventLog = "";
            try
            {
                // The whole stored event log is returned as XML text; From and To are logged, and
                // a failure gives "".
                thewholeXML = m_storagemanager.RetrieveEventLog();
            }

            catch (Exception e)
            {
                ReportError("Retrieve event log exception:" + e.Message);
            }

            if (thewholeXML != null)
                theEventLog = thewholeXML.OuterXml;
                

			return theEventLog;
		}

        /// <summary>
        /// RetrieveModelLog(string key)
        /// </summary>
        /// <param name="key">device uniquekey</param>
		public virtual void MemoryService_RetrieveModelLog(string key)
		{
			// Only logs the call.
			OutputToConsole("MemoryService_RetrieveModelLog("+key.ToString()+")");
		}

        /// <summary>
        /// RetrievePropertyLog(string key, string From, string To)
        /// </summary>
        /// <param name="key">device uniquekey</param>
        /// <param name="From">from time</param>
        /// <param name="To">to time</param>
        /// <returns>statevariablelog</returns>
		public virtual string MemoryService_RetrievePropertyLog(string key, string From, string To)
		{
			OutputToConsole("MemoryService_RetrievePropertyLog("+key.ToString()+From.ToString()+To.ToString()+")");

            if (this.m_storagemanager == null)
            {
                m_storagemanager = DeviceStorageManager.GetDeviceStorageManager(FriendlyName);
            }

            XmlDocument thewholeXML = null;
            string theVariableLog = "";
            try
            {
                // Reads the history that SaveToVarTable writes for log variables, in the
                // "/properties" namespace of the runtime type.
                thewholeXML = m_storagemanager.RetrieveTable(key,"http://iot.vendor.example/" + this.GetType().ToString() + "/properties");
            }

            catch (Exception e)
            {
                ReportError("Retrieve property log exception:" + e.Message);
            }

            if (thewholeXML != null)
                theVariableLog = thewholeXML.OuterXml;


			return theVariableLog;
		}

        /// <summary>
        /// SaveState(string key)
        /// </summary>
        /// <param name="key">device key</param>
		public virtual void MemoryService_SaveState(string key)
		{
			OutputToConsole("MemoryService_SaveState("+key.ToString()+")");
            //store static values as sensible default e.g. description
            if (this.m_storagemanager == null)
            {
                m_storagemanager = DeviceStorageManager.GetDeviceStorageManager(FriendlyName);
            }

            // The full root device description is stored as text under the key, so a later
            // MemoryService_ReloadState with the same key can find it.
            XmlDocument thedoc = GetIoTDeviceXml();
            this.SaveToStatus(key, thedoc.OuterXml);

        }

        /// <summary>
        /// SetLogModel(string key, string logmodel)
        /// </summary>
        /// <param name="key">device key</param>
        /// <param name="logmodel">the logmodel</param>
		public virtual void MemoryService_SetLogModel(string key, string logmodel)
		{
			OutputToConsole("MemoryService_SetLogModel("+key.ToString()+logmodel.ToString()+")");
            // Replaces any model already stored under the key.
            m_logmodels[key] = logmodel;
		}

        /// <summary>
        /// StartModelLog(string key)
        /// </summary>
        /// <param name="key">device key</param>
		public virtual void MemoryService_StartModelLog(string key)
		{
			OutputToConsole("MemoryService_StartModelLog("+key.ToString()+")");
            string logmodel;
            // Starts logging every property in the key's model; an unknown key does nothing.
            if (m_logmodels.TryGetValue(key, out logmodel))
                MemoryService_LogProperty(key, logmodel, 0);
		}

        /// <summary>
        /// StopModelLog(string key)
        /// </summary>
        /// <param name="key"> device key</param>
		public virtual void MemoryService_StopModelLog(string key)
		{
			OutputToConsole("MemoryService_StopModelLog("+key.ToString()+")");
            string logmodel;
            // Removes the first occurrence of each model property from the log variables, so a
            // model started twice needs two stops to clear both copies. An unknown key or a null
            // list does nothing.
            if (m_logmodels.TryGetValue(key, out logmodel) && m_logvariables != null)
            {
                List<string> logvariables = new List<string>(m_logvariables);
                foreach (string property in logmodel.Split(','))
                    logvariables.Remove(property);
                m_logvariables = logvariables.ToArray();
            }
		}

        /// <summary>
        /// Add the rule service of device.
        /// </summary>
        public virtual void AddRuleService()
        {
            // The rule service's actions are bound to the RuleService_ methods below.
            Intel.Sample.DvRuleService ruleservice = new Intel.Sample.DvRuleService();

            ruleservice.External_EvaluateRules = new Intel.Sample.DvRuleService.Delegate_EvaluateRules(
               RuleService_EvaluateRules);

            ruleservice.External_GetExtensionObjects = new Intel.Sample.DvRuleService.Delegate_GetExtensionObjects(
               RuleService_GetExtensionObjects);

            ruleservice.External_GetRuleSet = new Intel.Sample.DvRuleService.Delegate_GetRuleSet(
            RuleService_GetRuleSet);

            ruleservice.External_SetRuleSet = new Intel.Sample.DvRuleService.Delegate_SetRuleSet(
               RuleService_SetRuleSet);

            AddService(ruleservice);

            // The argument list, transform and namespace list are created again on each call, and
            // extensions are registered afterwards so that they land in the new list.
            xsltArgumentList = new XsltArgumentList();
            rulesFile = new XslCompiledTransform();
            xsltNamespaceUri = new List<string>();
            AddXsltExtensions();
        }

        public virtual void AddXsltExtensions()
        {
            // Registers three extension objects under fixed namespaces. An override can add more
            // through AddXsltExtensionObject, which throws ArgumentException when a namespace is
            // registered twice.
            AddXsltExtensionObject("urn:EM", new IoT.XslWrapper.EventManagerExtension(this));
            AddXsltExtensionObject("urn:TimerExtension", new IoT.XslWrapper.TimerExtension(this));
            AddXsltExtensionObject("urn:RESTExtension", new IoT.XslWrapper.RESTExtenstion());
        }

        /// <summary>
        /// Add extension to xlst processing 
        /// </summary>
        /// <param name="namespaceUri">namespace</param>
        /// <param name="extension">the extension</param>
        public void AddXsltExtensionObject(string namespaceUri, Object extension)
        {
            // Both lists must change together, because GetExtensionObjects looks up each recorded
            // namespace in the argument list.
            xsltArgumentList.AddExtensionObject(namespaceUri, extension);
            xsltNamespaceUri.Add(namespaceUri);
        }

        public virtual string EvaluateData(string data)
        {
            String sessionResult = string.Empty;
            try
            {
                // Uses the rules file named after the device; when it is missing nothing is
                // evaluated and "" is returned.
                if (LoadRulesFile())
                {
                    XmlDocument tempdoc = new XmlDocument();
                    tempdoc.LoadXml(data);
                    // A failed transform gives null, so reading OuterXml throws, the catch reports
                    // it, and the result stays empty.
                    XmlDocument theResult = EvaluateRules(tempdoc);
                    sessionResult = theResult.OuterXml;
                }
            }
            catch(Exception e)
            {
                ReportError("Exception in EvaluateData: " + e.Message);
            }

            return sessionResult;
        }


        /// <summary>
        /// Evaluate the session xml according to uploaded rule set using Xslt
        /// <param name="sessionXML">contains the status information about one resource</param>
        /// <returns>result set</returns>
        /// </summary>
        private XmlDocument EvaluateRules(XmlDocument sessionXML)
        {
            if (null == rulesFile)
                return null;
            
            try
            {
                System.Console.WriteLine(FriendlyName + " | EvaluateRules | ...");
                MemoryStream resultStream = new MemoryStream();
                // The rule stylesheet gets the registered extension objects. Its output must be a
                // well-formed document, because it is parsed again into an XmlDocument.
                rulesFile.Transform(sessionXML, xsltArgumentList, resultStream);

                XmlDocument resultXmlDoc = new XmlDocument(); //Create DOM Document from transform result
                // Rewinds the stream, since Transform leaves its position at the end.
                resultStream.Seek(0, SeekOrigin.Begin);
                resultXmlDoc.Load(resultStream);
               
                return resultXmlDoc;
            }
            catch (XsltCompileException e)
            {
                // XsltCompileException derives from XsltException, so its catch must come first.
                // Each kind is reported with its own prefix, and all of them end with null.
                ReportError("XsltCompileException in EvaluateRules: " + e.Message);
            }
            catch (XsltException e)
            {
                ReportError("XsltException in EvaluateRule: " + e.Message);
            }
            catch(XmlException e)
            {
                ReportError("XmlException in EvaluateRules: " + e.Message);
            }
            catch(Exception e)
            {
                ReportError("Exception in EvaluateRules: " + e.Message);
            }

            return null;
        }


        /// <summary>
        /// Load and compile the rule file for the device. The rules file is a Xslt document
        /// named after the device and stored in the folder given by the RuleFilePath setting,
        /// e.g. (..\hydrashared\devicename.xslt).
        /// </summary>
        /// <returns>Success or fail</returns>
        private bool LoadRulesFile()
        {
            bool result = false;

            try
            {
                // The file is the RuleFilePath setting, a directory separator and the friendly
                // name with ".xslt": setting "rules" and name "Lamp" give rules/Lamp.xslt where
                // the separator is '/'.
                string path = ConfigurationManager.AppSettings["RuleFilePath"];
                string ruleFileName = path + Path.DirectorySeparatorChar + FriendlyName + ".xslt";

                // An existing file replaces whatever rules were loaded before, including a set
                // from RuleService_SetRuleSet. When the file is missing the current transform is
                // kept and false is returned.
                if (System.IO.File.Exists(ruleFileName))
                {
                    rulesFile = new XslCompiledTransform();
                    rulesFile.Load(ruleFileName);
                    result = true;
                }
            }
            catch (Exception e)
            {
                ReportError("Exception in LoadRulesFile: " + e.Message);
            }

            return result;
        }


        public void LoadRulesFile(string rules)
        {
            System.Console.WriteLine(FriendlyName + " | LoadRulesFile");
            try
            {
                // AddRuleService normally created the transform already, so the debug flag only
                // applies when this runs before it.
                if (null == rulesFile)
                    rulesFile = new XslCompiledTransform(xsltDebug);

                // m_ruleset changes only after the text compiled, so RuleService_GetRuleSet never
                // returns text that failed to load.
                rulesFile.Load(XmlReader.Create(new StringReader(rules)));
                m_ruleset = rules;
            }
            catch(Exception e)
            {
                ReportError("Exception in LoadRulesFile: " + e.Message);
            }
        }

        /// <summary>
        /// Get xslt extension objects and their methods
        /// </summary>
        /// <returns>xml representation of the objects</returns>
        private string GetExtensionObjects()
        {
            object extension = null;
            MethodInfo[] methods = null;
            string result = "<ExtensionObjects>";

            // One Extension element per registered namespace, with its type name and URI. Under
            // Methods every public method that IncludeMethod keeps is listed with a ReturnParam
            // for non-void methods and one InParameter per parameter.
            for (int i = 0; i < xsltNamespaceUri.Count; i++)
            {
                extension = xsltArgumentList.GetExtensionObject(xsltNamespaceUri[i]);
                methods = extension.GetType().GetMethods();
                result = result + "<Extension name=\"" + extension.GetType().ToString() + "\" namespaceUri=\"" + xsltNamespaceUri[i] + "\">";
                result += "<Methods>";
                for (int j = 0; j < methods.Length; j++)
                {
                    if (IncludeMethod(methods[j]))
                    {
                        ReturnParameter(methods[j]);
                        result = result + "<Method name=\"" + methods[j].Name + "\">";
                        result += "<Parameters>";
                        result += ReturnParameter(methods[j]);
                        for (int k = 0; k < methods[j].GetParameters().Length; k++)
                        {
                            result = result + "<InParameter name=\"" + methods[j].GetParameters()[k].Name + "\" type=\"" + methods[j].GetParameters()[k].ParameterType.ToString() + "\"/>";
                        }
                        result += "</Parameters>";
                        result += "</Method>";
                    }
                }
                result += "</Methods>";
                result += "</Extension>";
            }
           
            result += "</ExtensionObjects>";
            return result;
        }


        /// <summary>
        /// Returns the xml representation of returned data of the method.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <returns>xml representation of the returned type</returns>
        private string ReturnParameter(MethodInfo method)
        {
            // Void methods get no ReturnParam entry.
            if (method.ReturnParameter.ParameterType.ToString() == "System.Void")
                return string.Empty;

            return "<ReturnParam type=\"" + method.ReturnParameter.ParameterType.ToString() + "\"/>";
        }


        /// <summary>
        /// Determines whether to include method in the result.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <returns>boolean true or false</returns>
        private bool IncludeMethod(MethodInfo method)
        {
            // Property accessors and the members every object has are left out, so only the
            // extension's own public methods are listed.
            if (method.Name.StartsWith("get_") || method.Name.StartsWith("set_"))
                return false;

            if (method.Name == "GetType")
                return false;

            if (method.Name == "GetHashCode")
                return false;

            if (method.Name == "ToString")
                return false;

            if (method.Name == "Equals")
                return false;

            if (!method.IsPublic)
                return false;

            return true;
        }

        /// <summary>
        /// Evaluate rules.
        /// </summary>
        /// <param name="IoTEvent">The io T event in form of an xml string</param>
        public virtual void RuleService_EvaluateRules(string IoTEvent)
        {
            System.Console.WriteLine(FriendlyName + " | RuleService_EvaluateRules");
            // The result of LoadRulesFile is ignored: without a file the rules loaded earlier are
            // used. The transform's output document is discarded.
            LoadRulesFile();

            XmlDocument tempdoc = new XmlDocument();
            // Event text that is not well-formed XML throws XmlException out of this method.
            tempdoc.LoadXml(IoTEvent);
            
            EvaluateRules(tempdoc);
        }

        /// <summary>
        /// Gets the extension objects.
        /// </summary>
        /// <returns>returns the extension objects as string</returns>
        public string RuleService_GetExtensionObjects()
        {
            System.Console.WriteLine(FriendlyName + " | RuleService_GetExtensionObjects()");
            // Lists the extension objects and methods that rule stylesheets can call.
            return GetExtensionObjects();
        }

        /// <summary>
        /// Gets the ruleset.
        /// </summary>
        /// <returns>Returns the ruleset as a string</returns>
        public virtual string RuleService_GetRuleSet()
        {
            // rulesFile exists once AddRuleService has run, so this usually returns m_ruleset,
            // which stays "" until a rule set text has compiled.
            if (null == rulesFile)
                return string.Empty;
            else
                return m_ruleset;
        }

        /// <summary>
        /// Sets the ruleset.
        /// </summary>
        /// <param name="ruleset">The new rule set whitch the device should run.</param>
        public virtual void RuleService_SetRuleSet(string ruleset)
        {
            System.Console.WriteLine(FriendlyName + " | RuleService_SetRuleSet()");
            try
            {
                // LoadRulesFile(string) catches its own failures, so this catch only sees what is
                // thrown outside it.
                LoadRulesFile(ruleset);
            }
            catch (Exception e)
            {
                ReportError("Exception in RuleService_SetRuleSet: " + e.Message);
            }
        }
    }
}
