namespace VirtualMeterDevice
{
    using System;
    using System.Net.Sockets;
    using System.Threading;

    using OpenSource.UPnP;
    using IoT;

    using IoTWCFServiceLibrary;


    public class VirtualMeterDevice : MeterDevice.MeterDevice
    {
        public int m_virtualmeterid;
        /// <summary>
        /// Milliseconds.
        /// </summary>
        public int m_sleepvalue = 5000;


        public VirtualMeterDevice(string IoTID, string name, string vendor, string deviceURN)
            : base(IoTID, name, vendor, deviceURN)
        {
            Manufacturer = "SyraLio";
            ManufacturerURL = "http://www.syralio.example";
            ModelName = "VirtualMeter";
            ModelDescription = "Remote meter";
            ModelNumber = "X1";
            HasPresentation = true;
            PresentationURL = "services";
            DeviceURN = deviceURN;
            m_propertynamespace = "IoT";
        }

        /// <summary>
        /// Finalizer calls Stop, which also runs on the finalizer thread if the device is collected
        /// without being stopped.
        /// </summary>
        ~VirtualMeterDevice()
        {
            Stop();
        }

        public void SetVirtualMeterId(int id)
        {
            m_virtualmeterid = id;
        }

        public override void Start()
        {
            OutputToConsole(FriendlyName + " Starting");
            StartDevice();

            // Enforcement is off at start, but this call still creates the per-minute timer.
            SetEnergyPolicyEnforcement("no");

            // Create switchservice________________________________________________________________
            AddCustomFieldInDescription("switchstatus", "off", m_propertynamespace);
            // 60000 ms, once a minute.
            StartTimer(60000);
        }

        public override void Stop()
        {
            base.Stop();
        }

        public override string CreateWS()
        {
            OutputToConsole("IoTService_CreateWS_MeterDevice");
            MeterDeviceWS meterDeviceWS = new MeterDeviceWS(this);
            // The meter id in the path keeps each meter's web service endpoint distinct, for
            // example "3/MeterDeviceWS".
            InitiateWebService(meterDeviceWS, "IoTWCFServiceLibrary.IIoTMeterDeviceWSService", m_virtualmeterid.ToString() + "/MeterDeviceWS");
            return m_wsendpoint;
        }

        /// <summary>
        /// Energy for the last run is added to the total before the power and active time are
        /// cleared, because the calculation needs both.
        /// </summary>
        public override void SwitchServices_TurnOff()
        {
            OutputToConsole("SwitchServices_TurnOff()");
            if (ValidateAction("SwitchServices", "TurnOff"))
            {
                AddCustomFieldInDescription("switchstatus", "off", "IoT");

                // Calculate and store the energy consumption of the last run___________________________
                m_totalenergyconsumption = CalculateEnergyConsumption(m_currentpowerconsumption, m_activetime) + m_totalenergyconsumption;

                AddCustomFieldInDescription("totalenergyconsumption", m_totalenergyconsumption.ToString(), m_propertynamespace);

                // Set the policy to standby____________________________________________________________
                AddCustomFieldInDescription("energymode", "standby", m_propertynamespace);
                // The running power is cleared after the consumption is booked; resetting it first
                // would record zero energy for the run.
                m_currentpowerconsumption = 0;

                // Update the appropriate fields as necessary
                AddCustomFieldInDescription("currentpowerconsumption", "0", m_propertynamespace);

                // turn the switch off
                DeviceOff();

                // make sure that the time the device becomes inactive is empty
                m_activetime = "";
   
                AddCustomFieldInDescription("inactivesince", DateTime.Now.ToString(), m_propertynamespace);
                AddCustomFieldInDescription("activesince", "", m_propertynamespace);
            }
        }

        public override void SwitchServices_TurnOn()
        {
            OutputToConsole("SwitchServices_TurnOn()");
            // A device already on keeps its run: it is not counted again nor its start time reset.
            if (SwitchServices_GetSwitchStatus() != "on" && ValidateAction("SwitchServices", "TurnOn"))
            {
                AddCustomFieldInDescription("switchstatus", "on", m_propertynamespace);

                // Set the "running" power mode to the current policy. If the policy is empty
                // then we set it to the maxpowerconsumption
                string runningprofile = "";

                // Falls back to m_maxpowerconsumption when there is no profile or it gives no
                // "running" value. A non-numeric value makes Convert.ToInt32 throw.
                if (m_energyprofile != null)
                    runningprofile = m_energyprofile.GetMaxEffect("running");

                if (runningprofile != "")
                    m_currentpowerconsumption = System.Convert.ToInt32(runningprofile);
                else
                    m_currentpowerconsumption = m_maxpowerconsumption;

                AddCustomFieldInDescription("energymode", "running", m_propertynamespace);
                AddCustomFieldInDescription("currentpowerconsumption", m_currentpowerconsumption.ToString(), m_propertynamespace);

                // Remember the time the device became active
                m_activetime = DateTime.Now.ToString();
                AddCustomFieldInDescription("activesince", m_activetime, m_propertynamespace);
                AddCustomFieldInDescription("inactivesince", "", m_propertynamespace);

                DeviceOn();
            }
        }

        // check the policy to see if its okay to turn the device on or off

        public override bool ValidateAction(string service, string action)
        {
            bool success = false;

            success = base.ValidateAction(service, action);
            // The base check must pass first; the policy check only narrows it.
            if (success && (service == "SwitchServices") && (action == "TurnOn"))
            {
                success = AllowTurnOn();
            }
            else if (success && (service == "SwitchServices") && (action == "TurnOff"))
            {
                success = AllowTurnOff();
            }
            return success;
        }

        /// <summary>
        /// Checks to see if its okay to turn the device on with respect to the energy policy
        /// </summary>
        /// <returns></returns>
        public override bool AllowTurnOn()
        {
            if (m_energypolicy != null)
            {
                // m_numberons + 1 tests whether the next switch-on would still be within the
                // policy.
                return m_energypolicy.CheckNumberOnsAllowed(m_numberons + 1);
            }
            else
                return true;
        }

        /// <summary>
        /// Checks to see if its okay to turn the device off with respect to the energy policy
        /// </summary>
        /// <returns></returns>
        public override bool AllowTurnOff()
        {
            if (m_energypolicy != null && m_energyprofile != null)
            {
                // get minimum operating time for device from m_energyprofile 
                string minimumruntimestr = m_energyprofile.GetMinimumRunTime();

                if (minimumruntimestr != "" && SwitchServices_GetSwitchStatus() == "on")
                {
                    // get number of seconds device has been on
                    int minimumruntime = System.Convert.ToInt32(minimumruntimestr);
                    // In seconds, compared with the elapsed seconds. Example: "10" allows
                    // turn-off only after more than 10 seconds on.
                    return minimumruntime < CalculateSecondsElapsed(m_activetime);
                }
                else
                    return true;
            }
            else
                return true;
        }

        /// <summary>
        /// Check the policy to see if its running a policy violation at the moment
        /// This defines what should happen if a violation is found, i.e.
        /// if the policy doesnt allow the switch to be on but it is on (probably because we couldnt
        /// contact the switch when the policy initially kicks in) then we turn the switch off,
        /// </summary>
        public override void CheckEnergyPolicyViolation()
        {
            if (m_energypolicyenforcement == true)
            {
                // "unknown at start" counts as on, so an unconfirmed switch is turned off if the
                // policy forbids on.
                if (SwitchServices_GetSwitchStatus() == "on" || SwitchServices_GetSwitchStatus() == "unknown at start")
                {
                    // The switch-on that made the device "on" is already counted, so the count
                    // itself must be within the policy; "unknown at start" would be the next one.
                    int numberons = SwitchServices_GetSwitchStatus() == "on" ? m_numberons : m_numberons + 1;
                    if (m_energypolicy != null && !m_energypolicy.CheckNumberOnsAllowed(numberons))
                        SwitchServices_TurnOff();
                }
                else if (SwitchServices_GetSwitchStatus() == "off")
                {
                    if (!ValidateAction("SwitchServices", "TurnOff"))
                        SwitchServices_TurnOn();
                }
            }
        }


        public override void SetEnergyPolicyEnforcement(string enforcement)
        {
            if (enforcement == "yes")
            {
                m_energypolicyenforcement = true;
            }
            else
                m_energypolicyenforcement = false;

            // Each call makes a new timer, first due after 60 s and then every 60 s; an earlier
            // timer is disposed first, so only one runs.
            if (m_minutetimer != null)
                m_minutetimer.Dispose();
            m_minutetimer = new System.Threading.Timer(new TimerCallback(Minute_Tick));
            m_minutetimer.Change(60000, 60000);
        }


        /// <summary>
        /// Define what should happen every minute - check the energy policy for violations
        /// This is really important because sometimes the smart switch cant be contacted when 
        /// the orchestration software has been running offline so this catches the fact that
        /// (say) an on/off policy is actually in place and switches the device off
        /// </summary>
        /// <param name="obj"></param>
        private void Minute_Tick(object obj)
        {
            // check if the date has passed
            if (DateTime.Now.Date != m_currentdate)
            {
                // The date is checked before the policy so day-based limits use the new day.
                NewDay();
            }

            CheckEnergyPolicyViolation();
        }

    }
}
