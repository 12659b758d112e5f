/*
 * Carries one event message, with its topic, content, device id and timestamp, as data contract
 * members. Every value is a string, so the timestamp is never parsed here.
 */
using System.Runtime.Serialization;

namespace IoT
{
    [DataContract]
    public class IotEventItem
    {
        private string _topic;
        private string _content;
        private string _deviceId;
        private string _timestamp;

        [DataMember]
        public string Topic
        {
            get { return _topic; }
            set { _topic = value; }
        }

        [DataMember]
        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        [DataMember]
        public string DeviceId
        {
            get { return _deviceId; }
            set { _deviceId = value; }
        }

        [DataMember]
        public string Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        /// <summary>
        /// A public field rather than a property, yet its DataMember attribute still puts it in the
        /// serialized contract.
        /// </summary>
        [DataMember]
        public string State;
    }
}
