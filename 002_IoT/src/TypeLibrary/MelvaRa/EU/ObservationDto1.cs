/*
 * Carries one observation, keyed by context, observable property and source identifiers, with
 * value, complex value, unit and data type kept as text alongside two DateTime stamps. The class
 * itself has no DataContract attribute; only its members carry DataMember.
 */
using System;
using System.Runtime.Serialization;


namespace TypeLibrary.MelvaRa.EU
{
    public class ObservationDto1
    {
        [DataMember]
        public string ContextPID { get; set; }
        [DataMember]
        public string ObservablePropertyPID { get; set; }
        [DataMember]
        public string SourcePID { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public string ComplexValue { get; set; }
        [DataMember]
        public string Unit { get; set; }
        [DataMember]
        public string DataType { get; set; }
        [DataMember]
        public DateTime Timestamp { get; set; }
        [DataMember]
        public DateTime ObservationTimestamp { get; set; }
    }
}
