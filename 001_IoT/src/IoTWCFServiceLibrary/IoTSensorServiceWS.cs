/*
 * Adapts an IoTSensor to its WCF sensor contract: each operation calls the matching
 * SensorService_* handler on the wrapped sensor, the same handlers the UPnP sensor service uses,
 * so both transports return the same values. IoTSensor.InitiateSensorWSWebService creates it and
 * hands it to the host.
 */
using System;
using System.Linq;

namespace IoTWCFServiceLibrary
{
    using System.ServiceModel;
    using IoT;

    /// <summary>
    /// One instance serves every call to the sensor it wraps.
    /// </summary>
    [ServiceBehavior(InstanceContextMode=InstanceContextMode.Single, IncludeExceptionDetailInFaults=true)]
    public class IoTSensorServiceWS : IIoTSensorDevice_SensorServiceWSService
    {
        private IoTSensor m_sensordevice;

        public IoTSensorServiceWS(IoTSensor theDevice)
        {
            m_sensordevice = theDevice;
        }

        #region IIoTSensorDevice_SensorServiceWSService Members

        public string GetIoTProperty()
        {
            return m_sensordevice.SensorService_GetIoTProperty();
        }

        public string GetMaxObservation()
        {
            return m_sensordevice.SensorService_GetMaxObservation();
        }

        public string GetMinObservation()
        {
            return m_sensordevice.SensorService_GetMinObservation();
        }

        public string GetObservation()
        {
            return m_sensordevice.SensorService_GetObservation();
        }

        public string GetObservationValue()
        {
            // Returns the sensor's stored description field rather than fixed text.
            return m_sensordevice.SensorService_GetObservationValue();
        }

        public string GetReportingThreshold()
        {
            return m_sensordevice.SensorService_GetReportingThreshold();
        }

        public void SetReportingThreshold(string reportingThreshold)
        {
            m_sensordevice.SensorService_SetReportingThreshold(reportingThreshold);
        }

        #endregion
    }
}
