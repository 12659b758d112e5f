/*
 * Defines the serializable property of an IoT entity, which carries descriptive fields, a unit of
 * measure, metadata and a list of state observations. A wrapper class puts a list of properties
 * under one ArrayOfIoTProperty root. Both XmlSerializer and DataContractSerializer attributes are
 * present, so names are given separately for each serializer. Cache settings and Nspace are
 * excluded from both serializations and exist only in memory.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace IoT
{
    /// <summary>
    /// Makes a property list serialize as repeated IoTProperty elements under a named root in the
    /// entity namespace.
    /// </summary>
    [System.Serializable]
    [XmlType("ArrayOfIoTProperty", Namespace = "http://melvara.org/IoTEntity/1.0")]
    [DataContract(Name = "ArrayOfIoTProperty", Namespace = "http://melvara.org/IoTEntity/1.0")]
    [XmlRoot("ArrayOfIoTProperty", Namespace = "http://melvara.org/IoTEntity/1.0", IsNullable = false)]
    public class ArrayOfIoTProperty
    {
        [XmlElement("IoTProperty")]
        [DataMember(Name = "IoTProperty")]
        public List<IotProperty> TheList { get; set; }

        public ArrayOfIoTProperty() {
            TheList = new List<IotProperty>();
        }

        /// <summary>
        /// TheList is always null at this point, so a fresh list is created and the references from
        /// list are copied into it. The argument list itself is not kept, and a null argument makes
        /// AddRange throw.
        /// </summary>
        public ArrayOfIoTProperty(List<IotProperty> list) {
            if (null == TheList) { TheList = new List<IotProperty>(); }
            TheList.Clear();
            TheList.AddRange(list);
        }
    }

    [System.Serializable]
    [XmlType(Namespace = "http://melvara.org/IoTEntity/1.0")]
    [DataContract(Name = "IoTProperty", Namespace = "http://melvara.org/IoTEntity/1.0")]
    [XmlRoot("IoTProperty", Namespace = "http://melvara.org/IoTEntity/1.0", IsNullable = false)]
    public class IotProperty
    {
        [System.Xml.Serialization.XmlAttribute(AttributeName = "about")]
        [DataMember(Name="About")]
        public string Id { get; set; }

        /// <summary>
        /// XmlSerializer writes a List&lt;string&gt; attribute as one space-separated value, for
        /// example typeof="a b".
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "typeof")]
        [DataMember(Name = "TypeOf")]
        public List<string> TypeOf { get; set; }

        [DataMember(Name="Prefix")]
        [System.Xml.Serialization.XmlAttribute(AttributeName = "prefix")]
        public string prefix = "sampleontologies:http://ns.sample.example/ontologies xs:XMLSchema";

        [System.Xml.Serialization.XmlAttribute(AttributeName = "datatype")]
        [DataMember(Name = "DataType")]
        public string DataType { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Name", IsNullable = false)]
        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Description", IsNullable = false)]
        [DataMember(Name = "Description")]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "UnitOfMeasurement", IsNullable = false)]
        [DataMember(Name = "UnitOfMeasurement")]
        public UnitOfMeasure UnitOfMeasure { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Meta", IsNullable = false)]
        [DataMember(Name = "Meta")]
        public List<Meta> Meta { get; set; }

        [DataMember(Name = "IoTStateObservation")]
        [System.Xml.Serialization.XmlElement(ElementName = "IoTStateObservation", IsNullable = false)]
        public List<IotStateObservation> Observations { get; set; }

        /// <summary>
        /// Never serialized. Each constructor call gives it a fresh CacheControl with the default
        /// directives, so a deserialized property also gets those defaults.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public CacheControl CacheControl { get; set; }

        [IgnoreDataMember]
        [XmlIgnore]
        public string Nspace { get; set; }
            
            
        /// <summary>
        /// Declares the entity namespace as the default, so child elements are written without a
        /// prefix.
        /// </summary>
        [XmlNamespaceDeclarations]
        public System.Xml.Serialization.XmlSerializerNamespaces _xsns;

        #region [Constructor]
        public IotProperty() {
            CacheControl = new CacheControl();
            _xsns = new XmlSerializerNamespaces();
            _xsns.Add(String.Empty, "http://melvara.org/IoTEntity/1.0");
        } 
        #endregion [Constructor]

        /// <summary>
        /// Appends without checking for a duplicate time. The list is created on first use, so this
        /// also works on a deserialized property that had no observations.
        /// </summary>
        public IotProperty AddObservation(string value, string timestamp, string observationTimestamp) {
            if (null == Observations) { Observations = new List<IotStateObservation>(); };
            IotStateObservation ob = new IotStateObservation{ Value = value, PhenomenonTime = timestamp, ResultTime = observationTimestamp }; 
            Observations.Add(ob);
            return this;
        }
    }
}
