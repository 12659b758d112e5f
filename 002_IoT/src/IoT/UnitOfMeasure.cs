/*
 * Describes a unit of measure as an XML element whose typeof attribute names the unit type and
 * whose text holds the unit value.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace IoT
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://melvara.org/IoTEntity/1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "UnitOfMeasurement", Namespace = "http://melvara.org/IoTEntity/1.0")]
    [XmlRoot("UnitOfMeasurement", Namespace = "http://melvara.org/IoTEntity/1.0", IsNullable = false)]
    public class UnitOfMeasure
    {
        /// <summary>
        /// Starts as an empty string rather than null, so XmlSerializer writes the typeof attribute
        /// even when it is never set.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "typeof")]
        [DataMember]
        public string property = "";

        [System.Xml.Serialization.XmlText]
        [DataMember]
        public string TypeId;
    }
}
