using System.ServiceModel;

namespace IoTWCFServiceLibrary
{
    /// <summary>
    /// The contract exposed by DiscoveryManagerWS: the jobs of the discovery manager itself. The
    /// manager's IoT calls are on the IoT web service every resource has.
    /// </summary>
    [ServiceContract]
    public interface IIoTDiscoveryManagerWSService
    {
        [OperationContract]
        void DiscoverDevices();

        // "" for every resource, else an xpath on the resource's device xml
        [OperationContract]
        void StopResources(string xpath);

        // as StopResources, saving each resource's "shutdown" state first
        [OperationContract]
        void ShutDownDevices(string xpath);
    }
}
