/*
 * Defines a context record for DataContractSerializer in the event namespace, with an id, a name,
 * a type, key/value attributes and tags.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TypeLibrary.MelvaRa.EU
{
    [DataContract(Name="Context",  Namespace = "http://events.melvara.org/EpaEvent/1.0")]
    public class Context
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public List<ContextAttribute> Attributes { get; set; }

        /// <summary>
        /// Has no DataMember attribute, so Context's opt-in data contract leaves tags out of
        /// serialized output.
        /// </summary>
        public List<ContextTag> Tags { get; set; }
    }

    public class ContextAttribute
    {
        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Value { get; set; }
    }

    public class ContextTag
    {
        [DataMember]
        public string Tag { get; set; }

        [DataMember]
        public string ModelRef { get; set; }
    }
}
