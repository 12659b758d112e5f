using System;
using System.Runtime.Serialization;

namespace StorageManager
{
    [DataContract]
    public enum ScalarResult
    {
        [DataMember]
        NoScalar,
        [DataMember]
        Count,
        [DataMember]
        Max,
        [DataMember]
        Min,
        [DataMember]
        Average
        
    }
}

namespace IoT
{
    /// <summary>
    /// Windows are sized either by element count or by a time span.
    /// </summary>
    public enum WindowTypeEnum { Element, TimeSpan }
}
