/*
 * Contract for a device's storage. It saves variable changes and events, optionally with an
 * explicit timestamp, and returns raw tables or the event log as XmlDocument. It also stores and
 * queries typed entities and events. DeviceStorageManager returns a Sqlite implementation of it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Channels;
using StorageManager;

namespace IoT
{
    public interface ILocalStorageManager
    {
        XmlDocument RetrieveTable(string propertyName, string ns);
        XmlDocument RetrieveTable(string query);
        void SaveToVariableChanged(string name, string nspace, string value);
        void SaveToVariableChangedWithTime(string name, string nspace, string value, DateTime timestamp);
        void SaveEventWithTime(string localEventState, string subscription, string eventContent, DateTime timestamp);
        void SaveEvent(string localEventState, string subscription, string eventContent);
        void SaveToVarTable(string variablename, string value, DateTime theTime);
        XmlDocument RetrieveEventLog();
        List<IotEntity> Query(DeviceQuery query);
        void Store(IotEntity state);
        void StoreEvent(IotEventItem eventItem);
        List<IotEventItem> QueryEvent(EventQuery query);
        /// <summary>
        /// The ScalarResult argument chooses the aggregate (count, max, min, average) computed over
        /// the matching observations.
        /// </summary>
        double ScalarQuery(DeviceQuery observationQuery, ScalarResult scalar);

        /// <summary>
        /// Switches which storage id later calls act on.
        /// </summary>
        void SetStorageId(string id);
    }
}
