/*
 * Models a UPnP energy meter device built on IoTDevice, exposing a switch service whose state is
 * kept in the description field "switchstatus" and gated by energy policy and energy profile
 * checks. On each tick the device enforces the policy and may copy another device's latest stored
 * reading into its own on/off state. It then derives consumption from the energy profile, stores
 * it and publishes it. An XML orchestration scheme, loaded from a URL and reloaded on each new
 * day, supplies timed and weekday-filtered actions that OrchestrateDevice runs in document order,
 * and it may name a device to synchronise with. CreateWS publishes the device over WCF through
 * MeterDeviceWS.
 */
using System;
using OpenSource.UPnP;
using IoT;
using System.Xml;
using System.Configuration;

namespace MeterDevice
{
    public class MeterDevice : IoT.IoTDevice 
    {
        /// <summary>
        /// Forms the first segment of the web service path in CreateWS; with the default 0 the path
        /// is "0/MeterDeviceWS".
        /// </summary>
        public int m_deviceid = 0;
        public int m_sleepvalue= 5000;
        /// <summary>
        /// Worked case: an average effect of 1500 in the current mode with a capacity of 0.5
        /// reports 750.
        /// </summary>
        public double m_currentenergycapacity = 1; // this is the capacity used to change the action sequence of the device
        /// <summary>
        /// Stays null until LoadOrchestrationScheme runs, and OrchestrateDevice does nothing while
        /// it is null. After a failed load it is an empty document rather than null.
        /// </summary>
        public XmlDocument m_orchestrationscheme = null;
        public string m_orchestrationurl = "";
        /// <summary>
        /// Passed with every consumption update in DeviceTick.
        /// </summary>
        public string m_gatewayHID = global::MeterDevice.Properties.Settings.Default.gatewayHID;
        /// <summary>
        /// An empty value turns synchronisation off in DeviceTick. A scheme that names a
        /// synchronise device fills it, and later loads only overwrite it and never clear it.
        /// </summary>
        public string m_syncdevice = "";
        /// <summary>
        /// Kept as text and parsed as a double on every synchronisation; it becomes "0" when the
        /// scheme gives a device but no threshold.
        /// </summary>
        public string m_syncthreshold = "";
        /// <summary>
        /// "&gt;" switches on above the threshold; any other value reverses the mapping. It keeps
        /// its previous value when a loaded scheme has no rule attribute.
        /// </summary>
        public string m_syncrule = ">";


        // constructor
        public MeterDevice(string IoTID, string name, string vendor, string deviceURN)
            : base(IoTID, name, vendor, deviceURN)
        {
            Manufacturer = vendor;
            ManufacturerURL = "http://www.devicemaker.example";
            ModelName = "";
            ModelDescription = "";
            ModelNumber = "X1";
            FriendlyName = name;
            DeviceURN = deviceURN;

            // The switch service is registered only for this exact device URN, so any other URN
            // yields a device with no switch service and no logged variables.
            if (deviceURN == "urn:schemas-upnp-org:IoTdevice:meterdevice:1")
            {
                Intel.Sample.DvSwitchServices switchservice = new Intel.Sample.DvSwitchServices();

                // These delegates route incoming UPnP switch actions into this class's methods, so
                // remote calls pass through the same ValidateAction checks as local ones.
                switchservice.External_GetSwitchStatus = new Intel.Sample.DvSwitchServices.Delegate_GetSwitchStatus(SwitchServices_GetSwitchStatus);
                switchservice.External_SetSwitchStatus = new Intel.Sample.DvSwitchServices.Delegate_SetSwitchStatus(SwitchService_SetSwitchStatus);
                switchservice.External_TurnOff = new Intel.Sample.DvSwitchServices.Delegate_TurnOff(SwitchServices_TurnOff);
                switchservice.External_TurnOn = new Intel.Sample.DvSwitchServices.Delegate_TurnOn(SwitchServices_TurnOn);
                // Flash is removed from the UPnP service, so the device advertises only the
                // actions wired up above.
                switchservice.GetUPnPService().RemoveMethod("Flash");

                AddService(switchservice);

                // Names the two description variables that are logged for this device.
                SetLogVariables("currentconsumption,switchstatus");
            }
        }

        // Externally callable methos

        public override void Start()
        {
            StartDevice();
            // initial field 
            AddCustomFieldInDescription("switchstatus", "unknown at start", "IoT");
        }

        // over ride the default starttimer in the iotdevice
        public override void StartTimer(int mseconds)
        {
            // load the energy profile
            if (global::MeterDevice.Properties.Settings.Default.addmissingreadingmodel != "none")
            {
                // The energy profile is loaded here only when a missing-reading model is
                // configured, and before the timer starts, so the first tick already sees it.
                EnergyService_SetEnergyProfileFromURL(m_energyprofileurl);
                AddMissingReadings(global::MeterDevice.Properties.Settings.Default.addmissingreadingmodel);
            }
            // start timer
            m_timer = new System.Threading.Timer(Timer_Tick);
            m_timer.Change(mseconds, mseconds);      // mseconds before the first event, then every mseconds
        }

        public override void  Stop()
        {
 	        base.Stop();
        }

        /// <summary>
        /// Order matters here. The policy check and the database synchronisation may flip the
        /// switch first, so the consumption computed afterwards matches the corrected status.
        /// </summary>
        public override void DeviceTick(Object obj)
        {
            
            // Any exception is reported instead of thrown, so one failed tick does not stop later
            // ticks.
            try
            {
                CheckEnergyPolicyViolation();

                MeterDataStorageManager storagemanager = new MeterDataStorageManager(FriendlyName);
                storagemanager.SetIoTDevice(this);

                // check if there is a synchronisation with database
                if (m_syncdevice != "")
                {
                    SynchStatusWithDB(m_syncdevice, m_syncthreshold);
                }
 
                // save consumption to table
                string currentconsumption = EnergyService_GetCurrentUsage();

                // When no energy profile is loaded, the value saved and published here is the text
                // "<noenergyprofile/>" rather than a number.
                m_storagemanager.SaveToVariableChanged("currentconsumption", "IoT", currentconsumption);
                
                OutputToConsole("Updating consumption:"+currentconsumption+","+FriendlyName); // for testing only!

                // Use new more flexible function e.g. to indicate a special case where gateway is id=1
                storagemanager.UpDateConsumption(currentconsumption, FriendlyName, m_gatewayHID, DateTime.Now);
                
                // Republishing the reading in the description keeps it readable through the
                // description fields as well as storage.
                AddCustomFieldInDescription("currentconsumption", currentconsumption, "IoT");
                
            }
            catch (Exception ex)
            {
                ReportError("Device Tick error:" + ex.Message);
            }
        }

        // synchronise the device 
        public void SynchStatusWithDB(string db,string threshold)
        {
            // The db argument is not read; the storage manager is always opened on m_syncdevice.
            // Parse failures in the reading or the threshold land in the catch and leave the
            // switch unchanged.
            try
            {
                MeterDataStorageManager storagemanager = new MeterDataStorageManager(m_syncdevice);
                storagemanager.SetStorageId(m_syncdevice);
                storagemanager.SetIoTDevice(this);

                // set the database to follow 

                XmlDocument xmldoc = storagemanager.RetrieveTable("select max(id),value, time from currentconsumption");
                if (xmldoc != null)
                {

                    // Only the first Value element of the returned table is used as the reading.
                    XmlNode node = xmldoc.SelectSingleNode("//Value");
                    if (node != null)
                    {
                        string readingstr = node.InnerText;
                        double reading = Convert.ToDouble(readingstr);
                        double thresholdval = Convert.ToDouble(threshold);
                        // Worked case: with threshold "100" and a reading of 150, rule ">"
                        // switches on and any other rule switches off. A reading equal to the
                        // threshold counts as not above it.
                        if (m_syncrule == ">")
                        {
                            if (reading > thresholdval)
                                SwitchServices_TurnOn();
                            else
                                SwitchServices_TurnOff();
                        }
                        else
                        {
                            if (reading > thresholdval)
                                SwitchServices_TurnOff();
                            else
                                SwitchServices_TurnOn();
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                ReportError("Exception when synching orchestration with database:" + ex.Message);
            }

        }

        /// <summary>
        /// Wraps this device in MeterDeviceWS and registers it under the contract name at
        /// "&lt;deviceid&gt;/MeterDeviceWS". The method then returns the base class's m_wsendpoint
        /// as it stands after that registration.
        /// </summary>
        public override string CreateWS()  
        {
            Console.WriteLine("IoTService_CreateWS_BasicSwitch");
            IoTWCFServiceLibrary.MeterDeviceWS thews = new IoTWCFServiceLibrary.MeterDeviceWS(this);
            InitiateWebService(thews,  "IoTWCFServiceLibrary.IIoTMeterDeviceWSService",m_deviceid.ToString()+"/MeterDeviceWS");
            return m_wsendpoint;
        }

        // external operations

        // Basic Switch services

        public virtual string SwitchServices_GetSwitchStatus()
        {
            Console.WriteLine("SwitchServices_GetSwitchStatus()");
            // The value is whatever was last written to "switchstatus"; this class writes "on",
            // "off" or, at Start, "unknown at start".
            return GetCustomFieldFromDescription("switchstatus", "IoT");
        }

        public void SwitchService_SetSwitchStatus(string status)
        {
            Console.WriteLine("SwitchService_SetSwitchStatus(" + status.ToString() + ")");
            // Only "on" and "off" trigger a switch, and both pass through policy validation. The
            // raw value is written to "status" in every case, even when the switch was refused or
            // the value was unrecognised.
            if (status == "on")
                SwitchServices_TurnOn();
            else if (status == "off")
                SwitchServices_TurnOff();
            AddCustomFieldInDescription("status", status.ToString(), "IoT");
        }

        public virtual void SwitchServices_TurnOff()
        {
            Console.WriteLine("SwitchServices_TurnOff()");
            // When validation refuses the action the status field is left as it was and no error
            // is raised, so a caller only sees the refusal by reading the status again.
            if (ValidateAction("SwitchServices", "TurnOff"))
            {
                AddCustomFieldInDescription("switchstatus", "off", "IoT");
            }
        }

        public virtual void SwitchServices_TurnOn()
        {
            Console.WriteLine("SwitchServices_TurnOn()");
            if (ValidateAction("SwitchServices", "TurnOn"))
            {
                AddCustomFieldInDescription("switchstatus", "on", "IoT");
            }
        }

        // check the energy policy before switching
        public override bool ValidateAction(string service, string action)
        {
            // The base class decides first. The energy policy checks below can only narrow an
            // approval, never grant one the base refused.
            bool allowed = false;
            allowed = base.ValidateAction(service, action);
            if (allowed && (service == "SwitchServices" && action == "TurnOn"))
                allowed = AllowTurnOn();
            else if (allowed && (service == "SwitchServices" && action == "TurnOff"))
                allowed = AllowTurnOff();
            return allowed;
        }

        public virtual bool AllowTurnOn()
        {
            if (m_energypolicy != null)
            {
                // Asks whether one more switch-on would stay within the policy; without a policy,
                // switching on is always allowed.
                return m_energypolicy.CheckNumberOnsAllowed(m_numberons + 1);
            }
            else
                return true;
        }

        public virtual bool AllowTurnOff()
        {
            // Switching off is limited only when a policy and a profile are both present, the
            // profile gives a minimum run time, and the switch is currently "on".
            if (m_energypolicy != null && m_energyprofile != null)
            {
                string minimumruntimestr = m_energyprofile.GetMinimumRunTime();
                if (minimumruntimestr != "" && SwitchServices_GetSwitchStatus() == "on")
                {
                    int minimumruntime = Convert.ToInt32(minimumruntimestr);
                    // Worked case: with a minimum run time of 600 and an elapsed value of 300 the
                    // switch-off is refused. It is still refused at exactly 600, because the
                    // comparison is strict.
                    return minimumruntime < CalculateSecondsElapsed(m_activetime);
                }
                else
                    return true;
            }
            else
                return true;
        }

        public override void CheckEnergyPolicyViolation()
        {
            // "unknown at start" is treated like "on", so the first ticks after Start switch off a
            // device whose turn-on the policy would refuse.
            if (SwitchServices_GetSwitchStatus() == "on" || SwitchServices_GetSwitchStatus() == "unknown at start")
            {
                if (!ValidateAction("SwitchServices", "TurnOn"))
                    SwitchServices_TurnOff();
            }
            else if (SwitchServices_GetSwitchStatus() == "off")
            {
                // Turning back on here enforces minimum run time: a device found off before its
                // minimum has passed is switched on again, which itself is subject to AllowTurnOn.
                if (!ValidateAction("SwitchServices", "TurnOff"))
                    SwitchServices_TurnOn();
            }
        }

        public virtual void LoadOrchestrationScheme(string url)
        {
            try
            {
                OutputToConsole(FriendlyName + " Loading Orchestration");
                // The URL is stored before loading, so NewDay retries it even when this load
                // fails.
                m_orchestrationurl = url;
                m_orchestrationscheme = new XmlDocument(); // initiale xml document
                m_orchestrationscheme.Load(url); // load from url
                // The full scheme is mirrored into the description so its current contents,
                // including later "done" marks, can be read remotely.
                AddCustomFieldInDescription("orchestrationscheme",m_orchestrationscheme.OuterXml, "IoT"); // add new service too

                // Synchronisation is configured only when a synchronise/device element exists. The
                // threshold's rule is read from a "rule" attribute on the threshold element.
                XmlNode syncnode=m_orchestrationscheme.SelectSingleNode("//synchronise/device");
                if (syncnode != null)
                {
                    m_syncdevice = syncnode.InnerText;
                    XmlNode thresholdnode = m_orchestrationscheme.SelectSingleNode("//synchronise/threshold");
                    if (thresholdnode != null)
                        m_syncthreshold = thresholdnode.InnerText;
                    else
                        m_syncthreshold = "0";
                    XmlNode rulenode = m_orchestrationscheme.SelectSingleNode("//synchronise/threshold/@rule");
                    if (rulenode != null)
                    {
                        m_syncrule = rulenode.InnerText;
                    }
                }
                
                

            }
            catch (Exception ex)
            {
                ReportError("Exception loading orchestration scheme:" + ex.Message);
            }
        }

        

        // the main operation that will create timers etc and perform the orchestration actions as they occur
        public virtual void OrchestrateDevice()
        {
            // Runs on the calling thread and sleeps until each action's time in turn, so a scheme
            // spanning the day blocks that thread for the whole day. Actions execute strictly in
            // document order, so an earlier-listed later action delays the ones after it.
            if (m_orchestrationscheme != null)
            {
                // name() matches the qualified name, so only unprefixed "action" elements are
                // found anywhere in the scheme.
                XmlNodeList actions = m_orchestrationscheme.SelectNodes("//*[name()='action']");
                foreach (XmlNode action in actions)  // we already know these are actions in orchestration
                {
                    if (ValidAction(action))
                    {
                        int timetoaction = CalculateMillisecondsToAction(action);
                        // A time of 0 comes from actions without a time, which run at once. A time
                        // of -1 comes from past times and from unparsable ones alike, and both
                        // take the else branch.
                        if (timetoaction > -1)
                        {

                            AddCustomFieldInDescription("sleepingmilliseconds", timetoaction.ToString(),"IoT");
                            AddCustomFieldInDescription("sleepingstarts", DateTime.Now.ToString(), "IoT");

                            // only sleep and execute for positive values...some actions could just be in the past....
                            if (timetoaction > 0)
                                System.Threading.Thread.Sleep(timetoaction);

                            // check that they are not done...we need to remember which actions that have run due to dynamic editing of the orchestration scheme.
                            if (action.Attributes.GetNamedItem("done") == null)
                            {
                                ExecuteAction(action);
                                try
                                {
                                    XmlAttribute doneattr = m_orchestrationscheme.CreateAttribute("done");
                                    doneattr.Value = "yes";
                                    action.Attributes.SetNamedItem(doneattr);
                                    // also set that in variable
                                    AddCustomFieldInDescription("orchestrationscheme", m_orchestrationscheme.OuterXml, "IoT");
                                }
                                catch (Exception ex)
                                {
                                    ReportError("Exception in updating orchestration scheme:" + ex.Message);
                                }
                            }

                            
                            

                        }
                        else
                        {
                            // execute commands in the past...("speed up reruns")
                            if (action.Attributes.GetNamedItem("done") == null)
                            {
                                // Any setting other than exactly "no", including a missing one,
                                // runs past actions that are not yet done.
                                string execoldactions = ConfigurationSettings.AppSettings["runoldactionsatstartup"];
                                if (execoldactions != "no")
                                {
                                    ExecuteAction(action);
                                    try
                                    {
                                        XmlAttribute doneattr = m_orchestrationscheme.CreateAttribute("done");
                                        doneattr.Value = "yes";
                                        action.Attributes.SetNamedItem(doneattr);
                                        // also set that in variable
                                        AddCustomFieldInDescription("orchestrationscheme", m_orchestrationscheme.OuterXml, "IoT");
                                    }
                                    catch (Exception ex)
                                    {
                                        ReportError("Exception in updating orchestration scheme:" + ex.Message);
                                    }
                                }
                            }
                            
                        }
                    }

                }
            }
        }

        // to calculate time to an action in milliseconds from current date
        public virtual int CalculateMillisecondsToAction(XmlNode theAction)
        {
            // Worked case: an action time 90.4 seconds ahead rounds to 90 and returns 90000.
            // Anything beyond about 24 days overflows the int conversion and ends up as -1 through
            // the catch.
            try
            {
                if (theAction.Attributes["time"] == null)
                    return 0;
                string timestr = theAction.Attributes["time"].InnerText;
                if (timestr == null || timestr == "")
                    return 0; 
                DateTime nowtime = DateTime.Now;
                DateTime actiontime= DateTime.Parse(timestr);
                // An action time equal to now is not treated as past and yields 0.
                if (nowtime > actiontime)
                {
                    // the action may already have occured, then return -1
                    return -1;
                }
                TimeSpan tsp = actiontime - nowtime;
                return (Convert.ToInt32(tsp.TotalSeconds)) * 1000;
            }
            catch (Exception ex)
            {
                ReportError("Exception calculating milliseconds to action:" + ex.Message);
                return -1;
            }
        }
        /// <summary>
        /// A missing, empty or "all" weekdays attribute matches every day. Otherwise a
        /// case-sensitive substring test is used, so "monday,friday" matches on Mondays and Fridays
        /// but "Monday" never matches.
        /// </summary>
        public virtual bool ValidAction(XmlNode theAction)
        {
            XmlNode weekdaysnode = null;
            weekdaysnode=theAction.Attributes.GetNamedItem("weekdays");
            if ((weekdaysnode == null)||(weekdaysnode.Value=="")||(weekdaysnode.Value=="all"))
                return true;
            else
            {
                string weekdaysstr = weekdaysnode.Value;
                // lower case
                string dayofweek = GetDayOfWeekNow();
                return weekdaysstr.Contains(dayofweek);
                                
            }     
        }

        public string GetDayOfWeekNow()
        {
            return GetDayOfWeek(DateTime.Now);
        }

        /// <summary>
        /// Returns lowercase English names to match the weekdays attribute tested in ValidAction.
        /// The default case is reached only for values outside the seven DayOfWeek members.
        /// </summary>
        public string GetDayOfWeek(DateTime currentTime)
        {
            // lowercase
            switch (currentTime.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    return "monday";
               
                case DayOfWeek.Tuesday:
                    return "tuesday";
                      
                case DayOfWeek.Wednesday:
                    return "wednesday";
                   
                case DayOfWeek.Thursday:
                    return "thursday";
                   
                case DayOfWeek.Friday:
                    return "friday";
                    
                case DayOfWeek.Saturday:
                    return "saturday";
                    
                case DayOfWeek.Sunday:
                    return "sunday";
                default:
                    return "unknown";
            }
        }

        public string GetParameterString(XmlNode theAction)
        {
            string paramvalstr = "";
            // Only direct child elements named "parameter", each with direct "name" and "value"
            // children, are collected.
            XmlNodeList parameters = theAction.SelectNodes("*[name()='parameter']");
            foreach (XmlNode param in parameters)
            {
                XmlNode namenode = param.SelectSingleNode("*[name()='name']");
                XmlNode valuenode = param.SelectSingleNode("*[name()='value']");
                string name = "";
                string value = "";
                if ((namenode != null) && (valuenode != null))
                {
                    name = namenode.InnerText;
                    value = valuenode.InnerText;
                    // Builds "name=value" pairs joined by semicolons, as ExecuteInternalMethod
                    // splits them, e.g. "level=3;mode=eco"; parameters missing a name or a value
                    // are skipped.
                    if (paramvalstr == "")
                        paramvalstr = name + "=" + value;
                    else
                        paramvalstr = paramvalstr + ";" + name + "=" + value;
                }
            }
            return paramvalstr;
        }

        public virtual void ExecuteAction(XmlNode theAction)
        {
            // call in the parent
            try
            {
                // extract the service
                XmlNode servicenode = null;
                // The service text is matched as a substring of each registered service's URN, and
                // the first match supplies the service ID. With no match, or no method element,
                // the action is silently skipped.
                servicenode = theAction.SelectSingleNode("*[name()='service']");
                if (servicenode != null)
                {
                    string servicestr = servicenode.InnerText;
                    string servicename = "";
                    string methodstr = "";
                    // retrieve service ID for this service....
                    foreach (UPnPService s in Services)
                    {
                        if (s.ServiceURN.Contains(servicestr))
                        {
                            servicename = s.ServiceID;
                            break;
                        }
                    }
                    // get the method name
                    if (servicename != "")
                    {
                        XmlNode methodnode = null;
                        methodnode = theAction.SelectSingleNode("*[name()='method']");
                        if (methodnode!=null)
                            methodstr = methodnode.InnerText;
                    }
                    // extract parameters
                    if (methodstr != "")
                    {
                        string parameterstr = GetParameterString(theAction);
                        // The call receives the service ID, not the URN, together with the
                        // "name=value;..." string built from the action's parameters.
                        ExecuteInternalMethod(servicename, methodstr, parameterstr);
                    }
                }
            }
            catch (Exception ex)
            {
                ReportError("Exception executing action:" + ex.Message);
            }


        }

        // for dealing with energy management policies etc

        public override void NewDay()
        {
            // do same things as in parent class (reset measured run-time etc) 
            base.NewDay();
            // we should also read the new (perhaps same) orchestration scheme from webserver
            if (m_orchestrationurl != "")
            {
                // The scheme, the energy profile and the orchestration are refreshed only for
                // devices that have loaded an orchestration URL. OrchestrateDevice then blocks
                // this call while it waits for the day's actions.
                LoadOrchestrationScheme(m_orchestrationurl);
                EnergyService_SetEnergyProfileFromURL(m_energyprofileurl);
                OrchestrateDevice();
            }
        }

       
        /// <summary>
        /// Sets the factor that EnergyService_GetCurrentUsage multiplies the profile's average
        /// effect by, and publishes it in the description.
        /// </summary>
        public void SetEnergyCapacity(double capacity)
        {
            m_currentenergycapacity = capacity;
            AddCustomFieldInDescription("currentenergycapacity", capacity.ToString(), "IoT");
        }

        // Energy services
        public override string EnergyService_GetCurrentUsage()
        {
            OutputToConsole("EnergyService_GetCurrentUsage()");
            if (m_energyprofile != null)
            {
                // get current mode 
                string currentmode = GetCustomFieldFromDescription("energymode", "IoT");
                
                // An explicit "energymode" field takes precedence. Without one, "on" maps to
                // "running" and every other status, including "unknown at start", maps to
                // "stopped".
                if ((currentmode == "")||(currentmode == null))
                {
                    if (GetCustomFieldFromDescription("switchstatus", "IoT") == "off")
                        currentmode = "stopped";
                   else if (GetCustomFieldFromDescription("switchstatus", "IoT") == "on")
                        currentmode = "running";
                   else // this includes unknown at start
                        currentmode = "stopped";
                }

                string currentconsumptionstr = m_energyprofile.GetAverageEffect(currentmode);
                double currentconsumption = 0;
                // A mode for which the profile has no average effect gives 0 consumption rather
                // than an error.
                if ((currentconsumptionstr!="")&&(currentconsumptionstr!=null))
                    currentconsumption = Convert.ToDouble(currentconsumptionstr);

                double resultconsumption = m_currentenergycapacity * currentconsumption; // apply the capacity ratio wanted by user

                // Math.Round with no mode argument rounds halves to even, so 2.5 reports "2" and
                // 3.5 reports "4".
                return Math.Round(resultconsumption,0).ToString();
            }
            else
                return "<noenergyprofile/>";
        }

        public virtual void AddMissingReadings(string fillinmodel)
        {
            try
            {
            }
            catch (Exception ex)
            {
                ReportError("Exception when addng missing readings:" + ex.Message);
            }
        }

        // to look up recurrent values
        public string LookUpDayRecurrentValue(DateTime timevalue)
        {
            DateTime yestertime = timevalue.Date.AddDays(-1);
            String yesterstr = yestertime.ToShortDateString();
            return "";
        }


    }
    

}
