using System.Linq;
using System.Runtime.Serialization;

namespace TypeLibrary.MelvaRa.EU
{
    /// <summary>
    /// Fields act as optional filters; ContextLike has no DataMember and is never sent over the
    /// wire.
    /// </summary>
    [DataContractAttribute()]
    public class ContextQuery
    {
        /// <summary>
        /// load latest value for given propery
        /// </summary>
        [DataMember()]
        public string ObservablePropertyId { get; set; }
        [DataMember()]
        public string ObservablePropertyType { get; set; }

        /// <summary>
        /// load context of given type
        /// </summary>
        [DataMember()]
        public string ContextType { get; set; }

        /// <summary>
        /// any/all context originated from a source
        /// </summary>
        [DataMember()]
        public string SourceId { get; set; }

        /// <summary>
        /// any/all context for this EPC.
        /// </summary>
        [DataMember()]
        public string ContextId { get; set; }

        [DataMember()]
        public string ParentContextId { get; set; }

        /// <summary>
        /// An int, so an unset value arrives as zero.
        /// </summary>
        [DataMember()]
        public int SubContextLevelToBeIncluded { get; set; }

        [DataMember()]
        public string ChildContext { get; set; }

        /// <summary>
        /// Not a data member, so only in-process callers see it.
        /// </summary>
        public string ContextLike { get; set; }
    }
}
