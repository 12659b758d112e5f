/*
 * Carries device event filters (device id, state, date window, order and count) as plain
 * auto-properties with no defaults, so After and Before start at DateTime.MinValue.
 */
using System;
using IoT;

namespace IoT
{
    public class EventQuery
    {
        public string DeviceId { get; set; }
        public string State { get; set; }
        public bool OrderByAscending { get; set; }
        public int Take { get; set; }
        public DateTime After { get; set; }
        public DateTime Before { get; set; }

        public class States
        {
            public const string RECIEVED = "RECIEVED";
            public const string PROCESSED = "PROCESSED";
            public const string OUTGOING = "OUTGOING";
            public const string SENT = "SENT";
        }
    }
}
