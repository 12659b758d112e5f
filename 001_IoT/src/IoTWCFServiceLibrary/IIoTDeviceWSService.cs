/*
 * Defines the WCF operations a resource's device service answers: getters for its id, status,
 * named properties, error state, discovery info, device xml and DAC endpoint, setters for id,
 * status and properties, and calls that start and stop it.
 */
using System.ServiceModel;

namespace IoTWCFServiceLibrary
{
    /// <summary>
    /// The contract exposed by IoTDeviceWS, the IoT web service every resource has.
    /// </summary>
    [ServiceContract]
    public interface IIoTDeviceWSService
    {
        // no parameters in a get/query
        [OperationContract]
        string GetIoTID();

        [OperationContract]
        string GetStatus();

        [OperationContract]
        string GetProperty(string Property);

        [OperationContract]
        bool GetHasError();

        [OperationContract]
        string GetErrorMessage();

        [OperationContract]
        string GetPhysicalDiscoveryInfo();

        [OperationContract]
        string GetIoTDeviceXML();

        [OperationContract]
        string GetDACEndpoint();

        [OperationContract]
        void SetIoTID(string IoTID);

        [OperationContract]
        void SetStatus(string Status);

        /// <summary>
        /// Takes the same property name string that GetProperty reads.
        /// </summary>
        [OperationContract]
        void SetProperty(string Property, string Value);

        [OperationContract]
        void StartDevice();

        [OperationContract]
        void StopDevice();
    }
}
