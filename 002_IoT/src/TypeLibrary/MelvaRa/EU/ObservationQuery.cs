/*
 * Describes an observation search as a flat data contract. Start and end times are strings, each
 * with its own flag saying whether that bound is inclusive, and calendar and time-of-day fields
 * sit beside the property, source and context identifiers.
 */
using System.Runtime.Serialization;


namespace TypeLibrary.MelvaRa.EU
{
    [DataContract]
    public class ObservationQuery
    {
        [DataMember]
        public string Starttime { get; set; }

        [DataMember]
        public string Endtime { get; set; }

        [DataMember]
        public bool IsStarttimeIncusive { get; set; }

        [DataMember]
        public bool IsEndtimeIncusive { get; set; }

        [DataMember]
        public int WeekDay { get; set; }

        [DataMember]
        public int Month { get; set; }

        [DataMember]
        public int Year { get; set; }

        [DataMember]
        public string StartTimeOfDay { get; set; }

        [DataMember]
        public string EndTimeOfDay { get; set; }

        [DataMember]
        public string ObservablePropertyId { get; set; }

        [DataMember]
        public string ObservablePropertyType { get; set; }

        [DataMember]
        public string SourceId { get; set; }

        [DataMember]
        public string ContextId { get; set; }

        /// <summary>
        /// A public field, not a property, but still serialized through its DataMember attribute;
        /// like the other int members it is 0 until set.
        /// </summary>
        [DataMember]
        public int SubContextLevelToBeIncluded;

        [DataMember]
        public int ResultsCount { get; set; }

        [DataMember]
        public bool ShouldReturnOnlyLatestValues { get; set; }

        [DataMember]
        public bool ShouldExcludeEarlierVersions { get; set; }
    }
}
