using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace IoT
{
    // this class is required to get round the list<Entity> output of the REST api
    // to create IoTEntityCollection datacontext you need to select this class for xml serialization
    [Serializable()]
    [XmlType("ArrayOfIoTEntity", Namespace="http://melvara.org/IoTEntity/1.0")]
    [XmlRoot("ArrayOfIoTEntity", Namespace = "http://melvara.org/IoTEntity/1.0", IsNullable = false)]
    [DataContract(Name = "ArrayOfIoTEntity", Namespace = "http://melvara.org/IoTEntity/1.0")]
    public class ArrayOfIoTEntity
    {

        /// <summary>
        /// Each item is written as a repeated IoTEntity element with no wrapping list element.
        /// </summary>
        [XmlElement("IoTEntity")]
        [DataMember(Name="IoTEntity")]
        public List<IotEntity> TheList { get; set; }

        /// <summary>
        /// Read-only in effect; the empty setter discards values. Throws if TheList is null.
        /// </summary>
        [XmlIgnore]
        public int Count { get { return TheList.Count;} set { } }

        public ArrayOfIoTEntity() {
            TheList = new List<IotEntity>();
        }

        /// <summary>
        /// TheList is always null here, so the check creates it; a null argument makes AddRange
        /// throw. Items are copied into a new list.
        /// </summary>
        public ArrayOfIoTEntity(List<IotEntity> list) {
            if (null==TheList) { TheList = new List<IotEntity>(); }
            TheList.Clear();
            TheList.AddRange(list);
        }
    }
}
