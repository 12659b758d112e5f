/*
 * WCF service contract exposing entity and event store and query, plus entity deletion, to remote
 * callers.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace IoT
{
    [ServiceContract]
    [XmlSerializerFormat]
    public interface IRemoteStorageManager
    {
        [OperationContract]
        List<IotEntity> Query(DeviceQuery query);

        [OperationContract]
        void Store(IotEntity state);

        [OperationContract]
        void StoreEvent(IotEventItem eventItem);

        [OperationContract]
        List<IotEventItem> QueryEvent(EventQuery query);


        [OperationContract]
        void Delete(IotEntity state);

    }
}
