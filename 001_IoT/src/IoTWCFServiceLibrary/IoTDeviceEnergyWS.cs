/*
 * Exposes one IoT device's energy readings as a WCF service. Each operation passes straight
 * through to an EnergyService_ method on the device stored in m_IoTdevice and returns its string
 * unchanged. The device is supplied once through the constructor, and no method parses, checks or
 * caches anything.
 */
using System.ServiceModel;
using System;
using System.Linq;
using IoTWCFContract;

namespace IoTWCFServiceLibrary
{
    /// <summary>
    /// Single mode means one service instance answers every client, so all calls share one device.
    /// Exception details from the device are sent back to callers in the fault.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single,
       IncludeExceptionDetailInFaults = true)]
    public class IoTDeviceEnergyWS : IIoTDeviceEnergyWSService
    {
        IoT.IoTDevice m_IoTdevice;

        /// <summary>
        /// A null device is stored as is; each later call then throws, and the caller receives that
        /// as a fault.
        /// </summary>
        public IoTDeviceEnergyWS(IoT.IoTDevice theDevice)
        {
            m_IoTdevice = theDevice;
        }

        public string GetCurrentEffect()
        {
            return m_IoTdevice.EnergyService_GetCurrentUsage();
        }

        public string GetCurrentUsage()
        {
            return m_IoTdevice.EnergyService_GetCurrentUsage();
        }

        /// <summary>
        /// The since text is passed to the device unparsed.
        /// </summary>
        public string GetTotalUsage(string since)
        {
            return m_IoTdevice.EnergyService_GetTotalUsage(since);
        }

        public string GetDeviceEnergyPolicy()
        {
            return m_IoTdevice.EnergyService_GetDeviceEnergyPolicy();
        }

        public string GetEnergyClass()
        {
            return m_IoTdevice.EnergyService_GetEnergyClass();
        }

        public string GetEnergyMode()
        {
            return m_IoTdevice.EnergyService_GetEnergyMode();
        }

        public string GetEnergyPolicyStatus()
        {
            return m_IoTdevice.EnergyService_GetEnergyPolicyStatus();
        }

        public string GetEnergyProfile()
        {
            return m_IoTdevice.EnergyService_GetEnergyProfile();
        }

        public string GetMaxEffect()
        {
            return m_IoTdevice.EnergyService_GetMaxEffect();
        }

        public string GetMinEffect()
        {
            return m_IoTdevice.EnergyService_GetMinEffect();
        }

        public string GetAverageEffect()
        {
            return m_IoTdevice.EnergyService_GetAverageEffect();
        }

        public string GetRemainingLifeTime()
        {
            return m_IoTdevice.EnergyService_GetRemainingLifeTime();
        }

    }
}
