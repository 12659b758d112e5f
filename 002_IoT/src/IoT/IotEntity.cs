/*
 * Models an IoT entity as an XML-serializable object whose properties each hold a list of state
 * observations, and converts it to and from XML text. All output goes through XmlSerializer:
 * ToString builds the XML string, and ToXDocument and ToXmlDocument parse that same string again,
 * so all three give the same markup. AddObservation, AddProperty and SetId return the entity so
 * calls can be chained. They share AddPropertyThen, which finds or creates a property by id. The
 * static GetEntityWithObservation factories build a new entity and add its first observation in
 * one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Runtime.Serialization;
using System.Xml.Schema;


namespace IoT
{
    [Serializable()]
    [XmlType(Namespace = "http://melvara.org/IoTEntity/1.0")]
    [DataContract(Name = "IoTEntity", Namespace = "http://melvara.org/IoTEntity/1.0")]
    [XmlRootAttribute("IoTEntity", Namespace = "http://melvara.org/IoTEntity/1.0", IsNullable = false)]
    public class IotEntity
    {
        /// <summary>
        /// Maps the empty prefix to the entity namespace, so XmlSerializer writes it as the default
        /// xmlns instead of a generated prefix; the constructor fills it.
        /// </summary>
        [XmlNamespaceDeclarations]
        public System.Xml.Serialization.XmlSerializerNamespaces _xsns;

        public override string ToString() {
            System.IO.StringWriter writer = new System.IO.StringWriter();
            // Uses the runtime type, so a derived class serializes with its own members and root.
            XmlSerializer serializer = new XmlSerializer(GetType());
            serializer.Serialize(writer, this);
            return writer.ToString();
        }

        public XDocument ToXDocument() {
            // Parses the XML string produced by ToString rather than walking the object.
            return XDocument.Parse(ToString(), LoadOptions.SetBaseUri);
        }

        public XmlDocument ToXmlDocument() {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(ToString());
            return doc;
        }

        public static IotEntity DeserializeXml(XmlElement xmlElement) {
            // Only the element's outer markup is used, so the element must itself be an IoTEntity
            // root in the entity namespace for the cast in DeserializeXmlString to succeed.
            return DeserializeXmlString(xmlElement.OuterXml);
        }

        public static IotEntity DeserializeXmlString(string eventXmlString) {
            IotEntity result = null;
            XmlSerializer serializer = new XmlSerializer(typeof(IotEntity));
            using (TextReader reader = new StringReader(eventXmlString))
            {
                result = (IotEntity)serializer.Deserialize(reader);
            };
         
            return result;
        }

        /// <summary>
        /// Add an observations, will create IoTEntity and Propety if they do not exist.
        /// </summary>
        /// <param name="propertyId">property id</param>
        /// <param name="value">value</param>
        /// <returns>IotEntity itself</returns>
        public IotEntity AddObservation(String propertyId, String value, String timestamp, String observationTimestamp) {
            // Reuses a property with the same id or appends a new one. For example, two calls for
            // "temp" give one property holding two observations, because observations are appended
            // with no duplicate check.
            var property =  AddPropertyThen(propertyId);
            if (null == property.Observations) { property.Observations = new List<IotStateObservation>(); }
            IotStateObservation ob = new IotStateObservation{ Value = value, PhenomenonTime = timestamp, ResultTime = observationTimestamp };
            property.Observations.Add(ob);
            return this;
        }

        public IotEntity AddObservation(String propertyId, String value) {
            // Both times get the same local clock reading, formatted with the current culture's
            // default DateTime format, so the text varies from machine to machine.
            string obtime_now = DateTime.Now.ToString();
            return AddObservation(propertyId, value, obtime_now, obtime_now);
        }

        private IotProperty AddPropertyThen(string propertyId) {
            IotProperty cnxProperty;
            if (null == Properties) { Properties = new List<IotProperty>(); };
            // A new property is built first and kept only if no existing property has the same id.
            // The match uses string.Equals, so ids that differ only in case count as distinct
            // properties.
            cnxProperty = new IotProperty {Id = propertyId};
            if (Properties.Where(x => x.Id.Equals(propertyId)).Any()) {
                cnxProperty = Properties.Where(x => x.Id.Equals(propertyId)).FirstOrDefault();
            }
            else { Properties.Add(cnxProperty); }
            return cnxProperty;
        }

        public static IotEntity GetEntityWithObservation(String entityId, String propertyId, String value) {
            string now = DateTime.Now.ToString();
            return GetEntityWithObservation(entityId, propertyId, value, now, now);
        }

        public static IotEntity GetEntityWithObservation(String entityId, String propertyId, String value, String timestamp, String observationTimestamp) {
            // The entity id becomes Pid, which is written as the about attribute.
            return new IotEntity { Pid = entityId }.AddObservation(propertyId, value, timestamp, observationTimestamp);
        }

        public static T DeserializeXmlString<T>(string xmlString) {
            var result = default(T);
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (TextReader reader = new StringReader(xmlString)) {
                result = (T)serializer.Deserialize(reader);
            };
            return result;
        }

        public static T DeserializeXmlStream<T>(Stream xmlStream) {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            // The stream is read but not disposed, so the caller keeps ownership of it.
            return (T)serializer.Deserialize(xmlStream);
        }

        /// <summary>
        /// Adding a Property to IotEntity, If the property already exist not update will be made.
        /// </summary>
        /// <param name="propertyId">unique ID within the context of an IoTEntity</param>
        public IotEntity AddProperty(string propertyId) {
            AddPropertyThen(propertyId);
            return this;
        }

        /// <summary>
        /// Setting the entity ID.
        /// </summary>
        /// <param name="pid">Context id</param>
        public IotEntity SetId(string pid) {
            Pid = pid; 
            return this;
        }

        #region [Constructor]
        /// <summary>
        /// Runs for every instance, including those created by XmlSerializer while deserializing.
        /// </summary>
        public IotEntity() {
            _xsns = new XmlSerializerNamespaces();
            _xsns.Add(String.Empty, "http://melvara.org/IoTEntity/1.0");
        }

        /// <summary>
        /// Starts with a fixed prefix list, which is written as the prefix attribute unless it is
        /// replaced.
        /// </summary>
        [DataMember(Name = "Prefix")]
        [System.Xml.Serialization.XmlAttribute(AttributeName = "prefix")]
        public string prefix = "sampleontologies:http://ns.sample.example/ontologies xs:XMLSchema";
        
        #endregion [Constructor]
        
        /// <summary>
        /// Context ID.
        /// </summary>
        [DataMember(Name="About")]
        [System.Xml.Serialization.XmlAttribute(AttributeName = "about")]
        public string Pid { get; set; }

        /// <summary>
        /// Context Type.
        /// </summary>
        [XmlAttribute(AttributeName = "typeof")]
        [DataMember(Name = "TypeOf")]
        public List<string> TypeOf { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Name", IsNullable = false)]
        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "Description", IsNullable = false)]
        [DataMember(Name = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// List of context properties
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "IoTProperty", IsNullable = false)]
        [DataMember(Name = "Properties")]
        public List<IotProperty> Properties { get; set; }

        /// <summary>
        /// Written as repeated Meta elements directly under the entity, with no wrapper element;
        /// the same holds for the IoTProperty elements above.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "Meta", IsNullable = false)]
        [DataMember(Name = "Meta")]
        public List<Meta> Metas { get; set; }
    }
}
