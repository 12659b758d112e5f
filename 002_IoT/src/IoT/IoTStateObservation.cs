/*
 * Describes one state observation as three strings: a value plus phenomenon and result times. Both
 * the XML serializer and the data contract serializer are given the same namespace. The Order
 * values fix the serialized element sequence as Value, PhenomenonTime, ResultTime.
 */
using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace IoT
{
    [Serializable]
    [XmlType(Namespace = "http://linksmart.org/IoTEntity/1.0")]
    [DataContract(Name = "IoTStateObservation", Namespace = "http://linksmart.org/IoTEntity/1.0")]
    [XmlRoot("IoTStateObservation", Namespace = "http://linksmart.org/IoTEntity/1.0", IsNullable = false)]
    public class IotStateObservation
    {
        [XmlElement(ElementName = "Value", IsNullable = false)]
        [DataMember(Order = 0)]
        public string Value { set; get; }

        [XmlElement(ElementName = "PhenomenonTime", IsNullable = false)]
        [DataMember(Order = 1)]
        public string PhenomenonTime { set; get; }

        [XmlElement(ElementName = "ResultTime", IsNullable = false)]
        [DataMember(Order = 2)]
        public string ResultTime { set; get; }
    }
}
