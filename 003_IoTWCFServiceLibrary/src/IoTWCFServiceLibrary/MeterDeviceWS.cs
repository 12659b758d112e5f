/*
 * Exposes a MeterDevice as a WCF service. One instance holds the device it was built with and
 * serves every call, and each operation forwards straight to that device's methods. Faults carry
 * exception details back to the caller.
 */
using System;
using System.Linq;
using System.ServiceModel;
using MeterDevice;
using IoT;

namespace IoTWCFServiceLibrary
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class MeterDeviceWS : IIoTMeterDeviceWSService
    {
        
        /// <summary>
        /// Set once in the constructor. Every operation dereferences it, so constructing with null
        /// makes each call fault.
        /// </summary>
        private MeterDevice.MeterDevice m_meterdevice;

        public MeterDeviceWS(MeterDevice.MeterDevice theDevice)
        {
            m_meterdevice = theDevice;
        }
       
       // Implementation

        // Externally callable methos

        // Basic Switch services
        public void TurnOn()
        {
            m_meterdevice.SwitchServices_TurnOn();    // no action on the UPnP interface 
        }
        public void TurnOff()
        {
            m_meterdevice.SwitchServices_TurnOff();    // no action on the UPnP interface 
        }

        public string GetSwitchStatus()
        {
            return m_meterdevice.SwitchServices_GetSwitchStatus();
        }

        // Energy services

        public string GetCurrentEnergyConsumption()
        {
            // Consumption is computed on the device at call time and returned in its text form, so
            // the service keeps no value of its own.
            return m_meterdevice.CalculateCurrentEnergyConsumption().ToString();
        }

    }

}
