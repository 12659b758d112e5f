using System;
using System.Threading;
using OpenSource.UPnP;

namespace IoT
{
    /// <summary>
    /// IoT device with an energy service: energy profile and policy, the day's number of
    /// switch-ons and the energy used. Effects are in watts, energy in watt-seconds.
    /// </summary>
    public class IoTDevice : IoTResource
    {
        // constructor
        public IoTDevice(string IoTID, string name, string vendor, string deviceURN)
            : base(IoTID, name, vendor, deviceURN)
        {
        }

        /// <summary>
        /// Add the services to the device, including the energy service
        /// </summary>
        public override void AddServices()
        {
            base.AddServices();
            this.AddEnergyService();
        }

        /// <summary>
        /// Add the EnergyService to the device.
        /// </summary>
        public virtual void AddEnergyService()
        {
            // only if the system is configured to be discovered by power services
            if ((m_powerservicediscoverymode != "no")
                 && (m_powerservicediscoverymode != "silent"))
            {
                // create service
                DvEnergyService energy = new DvEnergyService();

                // add delegates
                energy.External_GetAverageEffect = new DvEnergyService.Delegate_GetAverageEffect(
                    EnergyService_GetAverageEffect);

                energy.External_GetCurrentUsage = new DvEnergyService.Delegate_GetCurrentUsage(
                    EnergyService_GetCurrentUsage);

                energy.External_GetDeviceEnergyPolicy = new DvEnergyService.Delegate_GetDeviceEnergyPolicy(
                    EnergyService_GetDeviceEnergyPolicy);

                energy.External_GetEnergyClass = new DvEnergyService.Delegate_GetEnergyClass(
                    EnergyService_GetEnergyClass);

                energy.External_GetEnergyMode = new DvEnergyService.Delegate_GetEnergyMode(
                    EnergyService_GetEnergyMode);

                energy.External_GetEnergyPolicyStatus = new DvEnergyService.Delegate_GetEnergyPolicyStatus(
                    EnergyService_GetEnergyPolicyStatus);

                energy.External_GetEnergyProfile = new DvEnergyService.Delegate_GetEnergyProfile(
                    EnergyService_GetEnergyProfile);

                energy.External_GetMaxEffect = new DvEnergyService.Delegate_GetMaxEffect(
                    EnergyService_GetMaxEffect);

                energy.External_GetMinEffect = new DvEnergyService.Delegate_GetMinEffect(
                    EnergyService_GetMinEffect);

                energy.External_GetRemainingLifeTime = new DvEnergyService.Delegate_GetRemainingLifeTime(
                    EnergyService_GetRemainingLifeTime);

                energy.External_GetTotalUsage = new DvEnergyService.Delegate_GetTotalUsage(
                    EnergyService_GetTotalUsage);

                energy.External_SetDeviceEnergyPolicy = new DvEnergyService.Delegate_SetDeviceEnergyPolicy(
                    EnergyService_SetDeviceEnergyPolicy);

                energy.External_SetDeviceEnergyPolicyFromURL = new DvEnergyService.Delegate_SetDeviceEnergyPolicyFromURL(
                    EnergyService_SetDeviceEnergyPolicyFromURL);

                energy.External_SetEnergyProfile = new DvEnergyService.Delegate_SetEnergyProfile(
                    EnergyService_SetEnergyProfile);

                energy.External_SetEnergyProfileFromURL = new DvEnergyService.Delegate_SetEnergyProfileFromURL(
                    EnergyService_SetEnergyProfileFromURL);

                AddService(energy);
            }
        }

        /// <summary>
        /// Set the physical resource manager that publishes the device's events
        /// </summary>
        /// <param name="themanager">physical resource manager</param>
        public virtual void SetPhysicalResourceManager(PhysicalResourceManager.PhysicalResourceManager themanager)
        {
            m_resourcemanager = themanager;
            m_resourcemanager.SetIoTDevice(this);
        }

        /// <summary>
        /// Check if an action may be performed. The device allows every action; devices with
        /// energy policies narrow it.
        /// </summary>
        /// <param name="service">service name, e.g. SwitchServices</param>
        /// <param name="action">action name, e.g. TurnOn</param>
        /// <returns>true if allowed</returns>
        public virtual bool ValidateAction(string service, string action)
        {
            return true;
        }

        /// <summary>
        /// The device has been turned on: count the switch-on of the day
        /// </summary>
        public virtual void DeviceOn()
        {
            Interlocked.Increment(ref m_numberons);
        }

        /// <summary>
        /// The device has been turned off. Only switch-ons are counted, so nothing is kept.
        /// </summary>
        public virtual void DeviceOff()
        {
        }

        /// <summary>
        /// Seconds elapsed since a time
        /// </summary>
        /// <param name="activetime">time as written by DateTime.Now.ToString(), "" when not active</param>
        /// <returns>whole seconds, 0 when no time is given</returns>
        public virtual int CalculateSecondsElapsed(string activetime)
        {
            if (activetime == null || activetime == "")
                return 0;

            DateTime starttime;
            if (!DateTime.TryParse(activetime, out starttime))
            {
                ReportError("Cannot read active time:" + activetime);
                return 0;
            }

            double seconds = (DateTime.Now - starttime).TotalSeconds;
            if (seconds <= 0)
                return 0;
            if (seconds >= Int32.MaxValue)
                return Int32.MaxValue;
            return (int)seconds;
        }

        /// <summary>
        /// Energy used by running at a power since a time
        /// </summary>
        /// <param name="power">power in watts</param>
        /// <param name="activetime">time the device became active, "" when not active</param>
        /// <returns>energy in watt-seconds</returns>
        public virtual int CalculateEnergyConsumption(int power, string activetime)
        {
            long energy = (long)power * CalculateSecondsElapsed(activetime);
            return ToInt(energy);
        }

        /// <summary>
        /// Energy used so far: the total of the finished runs and the current run
        /// </summary>
        /// <returns>energy in watt-seconds</returns>
        public virtual int CalculateCurrentEnergyConsumption()
        {
            long energy = (long)m_totalenergyconsumption
                + CalculateEnergyConsumption(m_currentpowerconsumption, m_activetime);
            return ToInt(energy);
        }

        private static int ToInt(long value)
        {
            if (value > Int32.MaxValue)
                return Int32.MaxValue;
            if (value < Int32.MinValue)
                return Int32.MinValue;
            return (int)value;
        }

        #region EnergyService

        /// <summary>
        /// Average effect of the current energy mode ("running" when no mode is set)
        /// </summary>
        /// <returns>effect in watts, "" when the profile has none</returns>
        public virtual string EnergyService_GetAverageEffect()
        {
            OutputToConsole("EnergyService_GetAverageEffect()");
            EnergyProfile profile = m_energyprofile;
            if (profile == null)
                return "";
            return profile.GetAverageEffect(GetProfileMode());
        }

        /// <summary>
        /// Current usage of the device
        /// </summary>
        /// <returns>current power in watts</returns>
        public virtual string EnergyService_GetCurrentUsage()
        {
            OutputToConsole("EnergyService_GetCurrentUsage()");
            return m_currentpowerconsumption.ToString();
        }

        /// <summary>
        /// The device's energy policy
        /// </summary>
        /// <returns>policy xml, "" when there is no policy</returns>
        public virtual string EnergyService_GetDeviceEnergyPolicy()
        {
            OutputToConsole("EnergyService_GetDeviceEnergyPolicy()");
            EnergyPolicy policy = m_energypolicy;
            if (policy == null)
                return "";
            return policy.GetXml();
        }

        /// <summary>
        /// The device's energy class, the device property energyclass
        /// </summary>
        /// <returns>energy class, "" when not set</returns>
        public virtual string EnergyService_GetEnergyClass()
        {
            OutputToConsole("EnergyService_GetEnergyClass()");
            return GetCustomFieldFromDescription("energyclass", m_propertynamespace);
        }

        /// <summary>
        /// The device's energy mode, the device property energymode (running, standby...)
        /// </summary>
        /// <returns>energy mode, "" when not set</returns>
        public virtual string EnergyService_GetEnergyMode()
        {
            OutputToConsole("EnergyService_GetEnergyMode()");
            return GetCustomFieldFromDescription("energymode", m_propertynamespace);
        }

        /// <summary>
        /// Whether the energy policy is enforced
        /// </summary>
        /// <returns>yes or no, as given to SetEnergyPolicyEnforcement</returns>
        public virtual string EnergyService_GetEnergyPolicyStatus()
        {
            OutputToConsole("EnergyService_GetEnergyPolicyStatus()");
            if (m_energypolicyenforcement)
                return "yes";
            else
                return "no";
        }

        /// <summary>
        /// The device's energy profile
        /// </summary>
        /// <returns>profile xml, "" when there is no profile</returns>
        public virtual string EnergyService_GetEnergyProfile()
        {
            OutputToConsole("EnergyService_GetEnergyProfile()");
            EnergyProfile profile = m_energyprofile;
            if (profile == null)
                return "";
            return profile.GetXml();
        }

        /// <summary>
        /// Maximum effect of the current energy mode ("running" when no mode is set)
        /// </summary>
        /// <returns>effect in watts, "" when the profile has none</returns>
        public virtual string EnergyService_GetMaxEffect()
        {
            OutputToConsole("EnergyService_GetMaxEffect()");
            EnergyProfile profile = m_energyprofile;
            if (profile == null)
                return "";
            return profile.GetMaxEffect(GetProfileMode());
        }

        /// <summary>
        /// Minimum effect of the current energy mode ("running" when no mode is set)
        /// </summary>
        /// <returns>effect in watts, "" when the profile has none</returns>
        public virtual string EnergyService_GetMinEffect()
        {
            OutputToConsole("EnergyService_GetMinEffect()");
            EnergyProfile profile = m_energyprofile;
            if (profile == null)
                return "";
            return profile.GetMinEffect(GetProfileMode());
        }

        /// <summary>
        /// Remaining life time of the device
        /// </summary>
        /// <returns>remaining life time, "" when not known</returns>
        public virtual string EnergyService_GetRemainingLifeTime()
        {
            OutputToConsole("EnergyService_GetRemainingLifeTime()");
            if (m_remaininglifetime == null)
                return "";
            return m_remaininglifetime;
        }

        /// <summary>
        /// Energy used since the device was created. The device keeps no usage history, so
        /// since is not used.
        /// </summary>
        /// <param name="since">time from which usage is asked</param>
        /// <returns>energy in watt-seconds</returns>
        public virtual string EnergyService_GetTotalUsage(string since)
        {
            OutputToConsole("EnergyService_GetTotalUsage(" + since + ")");
            return CalculateCurrentEnergyConsumption().ToString();
        }

        /// <summary>
        /// Set the energy policy from xml. A policy that can not be read is reported and the
        /// previous policy kept.
        /// </summary>
        /// <param name="deviceEnergyPolicy">policy xml, "" loads nothing</param>
        public virtual void EnergyService_SetDeviceEnergyPolicy(string deviceEnergyPolicy)
        {
            OutputToConsole("EnergyService_SetDeviceEnergyPolicy()");
            if (deviceEnergyPolicy == null || deviceEnergyPolicy == "")
                return;
            try
            {
                m_energypolicy = EnergyPolicy.LoadFromXml(deviceEnergyPolicy);
            }
            catch (Exception ex)
            {
                ReportError("Exception loading energy policy:" + ex.Message);
            }
        }

        /// <summary>
        /// Load the energy policy from a file or url. A policy that can not be loaded is
        /// reported and the previous policy kept.
        /// </summary>
        /// <param name="deviceEnergyPolicyURL">file name or url, "" loads nothing</param>
        public virtual void EnergyService_SetDeviceEnergyPolicyFromURL(string deviceEnergyPolicyURL)
        {
            OutputToConsole("EnergyService_SetDeviceEnergyPolicyFromURL(" + deviceEnergyPolicyURL + ")");
            if (deviceEnergyPolicyURL == null || deviceEnergyPolicyURL == "")
                return;
            try
            {
                m_energypolicy = EnergyPolicy.LoadFromURL(deviceEnergyPolicyURL);
            }
            catch (Exception ex)
            {
                ReportError("Exception loading energy policy:" + ex.Message);
            }
        }

        /// <summary>
        /// Set the energy profile from xml. A profile that can not be read is reported and the
        /// previous profile kept.
        /// </summary>
        /// <param name="energyProfile">profile xml, "" loads nothing</param>
        public virtual void EnergyService_SetEnergyProfile(string energyProfile)
        {
            OutputToConsole("EnergyService_SetEnergyProfile()");
            if (energyProfile == null || energyProfile == "")
                return;
            try
            {
                m_energyprofile = EnergyProfile.LoadFromXml(energyProfile);
            }
            catch (Exception ex)
            {
                ReportError("Exception loading energy profile:" + ex.Message);
            }
        }

        /// <summary>
        /// Load the energy profile from a file or url and remember the url, from which the
        /// profile is reloaded each new day. A profile that can not be loaded is reported and
        /// the previous profile kept.
        /// </summary>
        /// <param name="energyProfileURL">file name or url, "" loads nothing</param>
        public virtual void EnergyService_SetEnergyProfileFromURL(string energyProfileURL)
        {
            OutputToConsole("EnergyService_SetEnergyProfileFromURL(" + energyProfileURL + ")");
            if (energyProfileURL == null || energyProfileURL == "")
                return;
            m_energyprofileurl = energyProfileURL;
            try
            {
                m_energyprofile = EnergyProfile.LoadFromURL(energyProfileURL);
            }
            catch (Exception ex)
            {
                ReportError("Exception loading energy profile:" + ex.Message);
            }
        }

        /// <summary>
        /// Profile mode for the effects: the energy mode, "running" when none is set - internal
        /// </summary>
        private string GetProfileMode()
        {
            string mode = GetCustomFieldFromDescription("energymode", m_propertynamespace);
            if (mode == null || mode == "")
                mode = "running";
            return mode;
        }

        #endregion
    }
}
