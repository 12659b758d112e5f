/*
 * Operations for time-series data. They store observations for a whole entity or for one property
 * id, and delete observations that match a query. They also store properties and read or write
 * each property's configuration by id.
 */
using System.ServiceModel;

namespace IoT
{
    public interface ITimeSeries
    {

        [OperationContract]
        void StoreObservations(IotEntity state);

        [OperationContract]
        void StorePropertyObservations(string propertyId, IotStateObservation[] observations);

        /// <summary>
        /// The query type comes from the StorageManager namespace, not IoT.
        /// </summary>
        [OperationContract]
        void DeleteObservations(StorageManager.IoTStateObservationsQuery query);

        [OperationContract]
        IotProperty StoreProperty(IotProperty property);

        [OperationContract]
        void SetPropertyConfiguration(string propertyId, IotPropertyConfiguration propertyConfiguration);

        [OperationContract]
        IotPropertyConfiguration GetPropertyConfiguration(string propertyId);

    }
}
