/*
 * Chooses an aggregate for a result; NoScalar = 0 is what an unset field holds.
 */
using System.Runtime.Serialization;
using TypeLibrary.MelvaRa.EU;

namespace IoT
{
    [DataContract]
    public enum ScalarResult
    {
        [EnumMember]
        NoScalar = 0,
        [EnumMember]
        Count = 1,
        [EnumMember]
        Max = 2,
        [EnumMember]
        Min = 3,
        [EnumMember]
        Average = 4
    }
}
