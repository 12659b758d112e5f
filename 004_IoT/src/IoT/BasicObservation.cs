/*
 * Plain data-contract record pairing an observation's PID, Name and string Value with its
 * Timestamp; every property is serialized.
 */
using System;
using System.Runtime.Serialization;

namespace IoT
{
[DataContract()]
public class BasicObservation
    {
        [DataMember]
        public string PID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public DateTime Timestamp { get; set; }
    }

}
