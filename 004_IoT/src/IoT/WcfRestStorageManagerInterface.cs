using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;

namespace IoT
{
    /// <summary>
    /// Alternative REST interface to the LinkSmart IoT Storage Manager.
    /// </summary>
    [ServiceKnownType(typeof(IotEntity))]
    [ServiceKnownType(typeof(IotProperty))]
    [ServiceKnownType(typeof(IotStateObservation))]
    [ServiceKnownType(typeof(IoT.Meta))]
    [ServiceContract(Namespace = "http://linksmart.org/IoTEntity/1.0")]
    public interface WcfRestStorageManagerInterface
    {

        //Meta functionality

        [WebGet(UriTemplate = "IoTClasses")]
        Message GetClassCollection();




        //Entity functionality
        [WebGet(UriTemplate = "IotEntities")]
        Message GetInstanceCollection();

        /// <summary>
        /// Takes a raw Message, so WCF does not deserialize the body and the implementation must
        /// parse it.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "IotEntities")]
        Message CreateInstance(Message instance);

        /// <summary>
        /// The {deviceid} segment of the URI is bound by name to the deviceid parameter.
        /// </summary>
        [WebGet(UriTemplate = "IotEntities/{deviceid}")]
        Message GetInstance(string deviceid);

        /// <summary>
        /// Uses the same URI as GetInstance. Only the HTTP method selects deletion.
        /// </summary>
        [WebInvoke(Method = "DELETE", UriTemplate = "IotEntities/{deviceid}")]
        Message DeleteInstance(string deviceid);

        /// <summary>
        /// POST to an existing id. Here, unlike CreateInstance, WCF deserializes the body into an
        /// IotEntity.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "IotEntities/{deviceid}")]
        Message UpdateInstance(string deviceid, IotEntity instance);

        //IoT Property

        [WebGet(UriTemplate = "IotEntities/{deviceid}/properties")]
        Message GetPropertyCollection(string deviceid);

        /// <summary>
        /// Both template variables map by name to the two string parameters.
        /// </summary>
        [WebGet(UriTemplate = "IotEntities/{deviceid}/properties/{propertyid}")]
        Message GetProperty(string deviceid, string propertyid);

        /// <summary>
        /// Shares its URI with GetProperty and is told apart by the DELETE method.
        /// </summary>
        [WebInvoke(Method = "DELETE", UriTemplate = "IotEntities/{deviceid}/properties/{propertyid}")]
        Message DeleteProperty(string deviceid, string propertyid);

        /// <summary>
        /// Returns the full observation list for one property of one device.
        /// </summary>
        [WebGet(UriTemplate = "IotEntities/{deviceid}/properties/{propertyid}/observations")]
        Message GetObservations(string deviceid, string propertyid);

        /// <summary>
        /// The literal "latest" segment makes this a separate, more specific route than the
        /// observations collection.
        /// </summary>
        [WebGet(UriTemplate = "IotEntities/{deviceid}/properties/{propertyid}/observations/latest")]
        Message GetLatestObservation(string deviceid, string propertyid);

        /// <summary>
        /// The body is deserialized as a single IotStateObservation and added under the device and
        /// property named in the URI.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "IotEntities/{deviceid}/properties/{propertyid}/observations")]
        Message AddObservation(string deviceid, string propertyid, IoT.IotStateObservation observation);

        /// <summary>
        /// Returns a typed IotEventItem, not a Message, so WCF serializes the reply itself.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "IotEntities/{deviceid}/events")]
        IotEventItem SaveEvent(string deviceid, IotEventItem eventItem);

        /// <summary>
        /// Same URI as SaveEvent, reached by GET, and returns the device's events as a typed list.
        /// </summary>
        [WebGet(UriTemplate = "IotEntities/{deviceid}/events")]
        List<IotEventItem> GetEvents(string deviceid);
    }
}
