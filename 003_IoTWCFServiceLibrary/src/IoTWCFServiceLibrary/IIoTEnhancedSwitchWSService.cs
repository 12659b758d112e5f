using System.ServiceModel;

namespace IoTWCFServiceLibrary
{
    /// <summary>
    /// A switch contract with Flash, which the meter contract below does not have.
    /// </summary>
    [ServiceContract]
    public interface IIoTEnhancedSwitchWSService
    {
        [OperationContract]
        void TurnOn();

        [OperationContract]
        void TurnOff();

        /// <summary>
        /// The parameter gives how many times to flash.
        /// </summary>
        [OperationContract]
        void Flash(short number); // flash a number of times

        // no parameters in a get/query
        [OperationContract]
        string GetSwitchStatus();

        [OperationContract]
        string GetCurrentEnergyConsumption();


    }

    
}
