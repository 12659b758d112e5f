/*
 * Provides a wrapper that serializes a list of state observations under an
 * ArrayOfIoTStateObservation root. An equality comparer treats two observations as equal when both
 * of their timestamps match.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace IoT
{
    [System.Serializable]
    [DataContract(Name = "ArrayOfIoTStateObservation", Namespace = "http://melvara.org/IoTEntity/1.0")]
    [XmlRoot("ArrayOfIoTStateObservation", Namespace = "http://melvara.org/IoTEntity/1.0", IsNullable = false)]
    [XmlType("ArrayOfIoTStateObservation", Namespace = "http://melvara.org/IoTEntity/1.0")]
    public class ArrayOfIoTStateObservation
    {
        [XmlElement("IoTStateObservation")]
        [DataMember(Name = "IoTStateObservation")]
        public List<IotStateObservation> TheList {get; set;}
        
        public ArrayOfIoTStateObservation() {
            TheList = new List<IotStateObservation>();
        }

        public ArrayOfIoTStateObservation(List<IotStateObservation> list) {
            if (null == TheList) { TheList = new List<IotStateObservation>(); }
            TheList.Clear();
            TheList.AddRange(list);
        }
    }

    public class IotStateObservationComparer : IEqualityComparer<IotStateObservation>
    {
        /// <summary>
        /// Value is ignored, so two readings with identical times but different values count as
        /// equal.
        /// </summary>
        public bool Equals(IotStateObservation x, IotStateObservation y) {
            return x.ResultTime.Equals(y.ResultTime) && x.PhenomenonTime.Equals(y.PhenomenonTime);
        }

        public int GetHashCode(IotStateObservation obj) {
            // Hashes the concatenated times, so pairs that are equal always hash alike. Different
            // pairs such as "ab"+"c" and "a"+"bc" can collide, which only affects lookup speed.
            return (obj.PhenomenonTime + obj.ResultTime).GetHashCode();
        }
    }
}
