/*
 * Holds the per-property storage settings: an array of storage windows plus three values that
 * switch on and bound compacting on small changes. Each property only reads and writes its private
 * field with no checks, so a null window array or negative limits are kept as given.
 */
using IoT;
using System.Runtime.Serialization;

namespace IoT
{
    [DataContract]
    public class IotPropertyConfiguration
    {
        private StorageWindow[] storageWindows;
        private bool useCompactingOnSmallChanges;
        private double compactingOnSmallChangesMaxDifference;
        private long compactingOnSmallChangesMaxIntervalInSeconds;

        /// <summary>
        /// Only members marked DataMember are serialized by DataContractSerializer, so the private
        /// fields travel through these properties.
        /// </summary>
        [DataMember]
        public StorageWindow[] StorageWindows
        {
            get { return storageWindows; }
            set { storageWindows = value; }
        }

        [DataMember]
        public bool UseCompactingOnSmallChanges
        {
            get { return useCompactingOnSmallChanges; }
            set { useCompactingOnSmallChanges = value; }
        }

        [DataMember]
        public double CompactingOnSmallChangesMaxDifference
        {
            get { return compactingOnSmallChangesMaxDifference; }
            set { compactingOnSmallChangesMaxDifference = value; }
        }

        [DataMember]
        public long CompactingOnSmallChangesMaxIntervalInSeconds
        {
            get { return compactingOnSmallChangesMaxIntervalInSeconds; }
            set { compactingOnSmallChangesMaxIntervalInSeconds = value; }
        }
    }
}
