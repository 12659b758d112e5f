/*
 * WCF service contract for a meter device. It lets a caller switch the device on and off and read
 * back its switch status and current energy consumption as strings.
 */
using System.ServiceModel;

namespace IoTWCFServiceLibrary
{
    [ServiceContract]
    public interface IIoTMeterDeviceWSService
    {
        [OperationContract]
        void TurnOn();

        [OperationContract]
        void TurnOff();

        // no parameters in a get/query
        [OperationContract]
        string GetSwitchStatus();

        [OperationContract]
        string GetCurrentEnergyConsumption();


    }

    
}
