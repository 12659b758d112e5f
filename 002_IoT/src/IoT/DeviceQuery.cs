/*
 * Holds the filter, paging and ordering settings of a device query as a mutable object that can go
 * through the data contract serializer, the XML serializer or serialization as a [Serializable]
 * type. The constructor opens a wide date window. ForEntity, ForProperty and TakeMax each set one
 * criterion and return the same instance, so their calls chain. AddReference instead grows the
 * TypeOf list. Members without an XmlElement attribute are still written by the XML serializer,
 * under their property names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;
using TypeLibrary.MelvaRa.EU;

namespace IoT
{
    [Serializable(), DataContract]
    public class DeviceQuery
    {
        private string _id;
        private string _wildId;
        private IotProperty _property;
        private bool _orderByAscending;
        private int _take;
        private DateTime _after;
        private DateTime _before;
        private List<string> _references;
        private int _skip;
        private string _near;
        private DateTime? _resultTime;
        private bool _useLatestResult;
        private DateTime? _phenomenonTime;

        /// <summary>
        /// Without these defaults After and Before would both be DateTime.MinValue, an empty
        /// window. Here a query built on any day covers the same calendar date twenty years back to
        /// twenty years ahead, both at midnight.
        /// </summary>
        public DeviceQuery()
        {
            After = DateTime.Today.AddYears(-20);
            Before = DateTime.Today.AddYears(20);
            Property = null;
        }

        [DataMember]
        [XmlElement(ElementName = "DeviceId", IsNullable = false)]
        public string DeviceId
        {
            get { return _id; }
            set { _id = value; }
        }

        [DataMember]
        [XmlElement(ElementName = "DeviceIdLike", IsNullable = false)]
        public string DeviceIdLike
        {
            get { return _wildId; }
            set { _wildId = value; }
        }

        [DataMember]
        [XmlElement(ElementName = "Property", IsNullable = false)]
        public IotProperty Property
        {
            get { return _property; }
            set { _property = value; }
        }


        [DataMember]
        public bool OrderByAscending
        {
            get { return _orderByAscending; }
            set { _orderByAscending = value; }
        }

        /// <summary>
        /// The constructor does not set this, so it stays 0 until TakeMax or the setter assigns it;
        /// Skip below likewise starts at 0.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "Take", IsNullable = false)]
        public int Take
        {
            get { return _take; }
            set { _take = value; }
        }

        [DataMember]
        [XmlElement(ElementName = "After", IsNullable = false)]
        public DateTime After
        {
            get { return _after; }
            set { _after = value; }
        }

        [XmlElement(ElementName = "Before", IsNullable = false)]
        [DataMember]
        public DateTime Before
        {
            get { return _before; }
            set { _before = value; }
        }

        public DeviceQuery ForEntity(string id)
        {
            DeviceId = id;
            return this;
        }

        [DataMember]
        public List<string> TypeOf
        {
            get { return _references; }
            set { _references = value; }
        }

        /// <summary>
        /// Replaces any earlier Property with a new IotProperty that has only the given Id set, so
        /// other values on the previous property are lost.
        /// </summary>
        public DeviceQuery ForProperty(string propertyid)
        {
            Property = new IotProperty {Id = propertyid};
            return this;
        }


        public DeviceQuery TakeMax(int take)
        {
            Take = take;
            return this;
        }


        /// <summary>
        /// TypeOf starts null, so the list is created on first use. Duplicate references are kept.
        /// Unlike ForEntity this returns void and cannot be chained.
        /// </summary>
        public void AddReference(string reference)
        {
            TypeOf = TypeOf ?? new List<string>();
            TypeOf.Add(reference);
        }

        [XmlElement(ElementName = "Skip", IsNullable = false)]
        [DataMember]
        public int Skip
        {
            get { return _skip; }
            set { _skip = value; }
        }

        [DataMember]
        public string Near
        {
            get { return _near; }
            set { _near = value; }
        }

        /// <summary>
        /// Null until set, unlike After and Before, which always hold a value; PhenomenonTime below
        /// behaves the same.
        /// </summary>
        [DataMember]
        public DateTime? ResultTime
        {
            get { return _resultTime; }
            set { _resultTime = value; }
        }

        [DataMember]
        public bool UseLatestResultTime
        {
            get { return _useLatestResult; }
            set { _useLatestResult = value; }
        }

        [DataMember]
        public DateTime? PhenomenonTime
        {
            get { return _phenomenonTime; }
            set { _phenomenonTime = value; }
        }
    }
}
