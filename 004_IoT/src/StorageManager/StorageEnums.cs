/*
 * ScalarResult names the aggregate a scalar query computes, with NoScalar for none. WindowTypeEnum
 * has two window kinds, Element and TimeSpan.
 */
using System;
using System.Runtime.Serialization;

namespace StorageManager
{
    [DataContract]
    public enum ScalarResult
    {
        /// <summary>
        /// Under DataContract, only members marked EnumMember are serializable.
        /// </summary>
        [EnumMember]
        NoScalar,
        [EnumMember]
        Count,
        [EnumMember]
        Max,
        [EnumMember]
        Min,
        [EnumMember]
        Average
        
    }
}

namespace IoT
{
    public enum WindowTypeEnum { Element, TimeSpan }
}
