/*
 * Exercises the memory service of a started meter over SOAP: logging single properties and log
 * models, saving and reloading state, and reading the event log. Values are written through the
 * IoT service's SetProperty or through the meter directly. They are read back with
 * RetrievePropertyLog, ReloadState or RetrieveEventLog, whose answers carry a devicetable XML
 * document as a string that Rows parses. Each test stops its meter in a finally block.
 */
using System;
using System.Linq;
using System.Xml;
using Xunit;
using static IoT.Tests.ServiceIds;

namespace IoT.Tests
{
    public class MemoryServiceTests : TempFolder
    {

        static VirtualMeterDevice.VirtualMeterDevice StartMeter()
        {
            // The meter is built without a physical resource manager or energy profile, which none
            // of these tests calls for.
            var meter = new VirtualMeterDevice.VirtualMeterDevice("1", "meter1", "SyraLio", "urn:schemas-upnp-org:IoTdevice:meterdevice:1");
            meter.AddServices();
            meter.StartDevice();
            return meter;
        }

        static XmlDocument Rows(string devicetable)
        {
            XmlDocument doc = new XmlDocument();
            // The answers carry the table as text inside an output argument, so it is parsed into
            // a document of its own.
            doc.LoadXml(devicetable);
            return doc;
        }

        /// <summary>The values in a key's property log, oldest first.</summary>
        static string[] PropertyLog(UPnPDeviceUrl url, string key, string from = "", string to = "")
        {
            // From and To are passed as given. The tests send either sortable times or empty
            // strings, and with empty strings they still expect the logged rows back.
            XmlDocument answer = Web.Soap(url, MemoryServiceId, MemoryServiceType, "RetrievePropertyLog", "key", key, "From", from, "To", to);
            // Takes the Value of every row in table order, which the tests expect to be oldest
            // first.
            return Rows(Web.Out(answer, "log")).SelectNodes("/devicetable/row/Value").Cast<XmlNode>().Select(v => v.InnerText).ToArray();
        }

        [Fact]
        public void LoggedPropertyIsReadBackFromThePropertyLog()
        {
            var meter = StartMeter();
            try
            {
                var url = new UPnPDeviceUrl(meter);
                // A window from one minute before now to one minute after, in the sortable "s"
                // format, brackets both writes below.
                string from = DateTime.Now.AddMinutes(-1).ToString("s"), to = DateTime.Now.AddMinutes(1).ToString("s");
                // The interval here is 0. The log is later read with the property name colour as
                // its key, not the key meter1 given here.
                Web.Soap(url, MemoryServiceId, MemoryServiceType, "LogProperty", "key", "meter1", "property", "colour", "interval", "0");
                Web.Soap(url, IoTServiceId, IoTServiceType, "SetProperty", "property", "colour", "value", "blue");
                Web.Soap(url, IoTServiceId, IoTServiceType, "SetProperty", "property", "colour", "value", "green");

                Assert.Equal(new[] { "blue", "green" }, PropertyLog(url, "colour", from, to));
            }
            finally { meter.Stop(); }
        }

        [Fact]
        public void StartedLogModelLogsItsPropertiesUntilStopped()
        {
            var meter = StartMeter();
            try
            {
                var url = new UPnPDeviceUrl(meter);
                // A log model is a comma-separated list of properties kept under a key, and
                // GetLogModel returns it unchanged.
                Web.Soap(url, MemoryServiceId, MemoryServiceType, "SetLogModel", "key", "lamp", "logmodel", "colour,room");
                Assert.Equal("colour,room", Web.Out(Web.Soap(url, MemoryServiceId, MemoryServiceType, "GetLogModel", "key", "lamp"), "logmodel"));

                Web.Soap(url, MemoryServiceId, MemoryServiceType, "StartModelLog", "key", "lamp");
                Web.Soap(url, IoTServiceId, IoTServiceType, "SetProperty", "property", "room", "value", "hall");
                Web.Soap(url, MemoryServiceId, MemoryServiceType, "StopModelLog", "key", "lamp");
                // This is written after StopModelLog, so kitchen must be missing from the log and
                // only hall remains.
                Web.Soap(url, IoTServiceId, IoTServiceType, "SetProperty", "property", "room", "value", "kitchen");

                Assert.Equal(new[] { "hall" }, PropertyLog(url, "room"));
            }
            finally { meter.Stop(); }
        }

        [Fact]
        public void SavedStateIsReloaded()
        {
            var meter = StartMeter();
            try
            {
                var url = new UPnPDeviceUrl(meter);
                meter.AddCustomFieldInDescription("room", "kitchen", "IoTlocation");
                // The state saved under evening holds the room kitchen. The later change to hall
                // is undone by ReloadState.
                Web.Soap(url, MemoryServiceId, MemoryServiceType, "SaveState", "key", "evening");
                meter.AddCustomFieldInDescription("room", "hall", "IoTlocation");

                Web.Soap(url, MemoryServiceId, MemoryServiceType, "ReloadState", "key", "evening");

                Assert.Equal("kitchen", meter.GetCustomFieldFromDescription("room", "IoTlocation"));
            }
            finally { meter.Stop(); }
        }

        [Fact]
        public void PublishedEventIsInTheEventLog()
        {
            int port = Web.FreePort();
            var eventManager = new EventManagerStub.EventManagerServer();
            // The stub event manager gives PublishEvent somewhere to send the event.
            eventManager.Start("http://127.0.0.1:" + port + "/Service/");
            var meter = StartMeter();
            try
            {
                meter.SetEventManagerUrl("http://127.0.0.1:" + port + "/Service");
                // Names and values are parallel arrays, so switchstatus pairs with on.
                meter.PublishEvent("switchstatus", new[] { "switchstatus" }, new[] { "on" });

                // With empty From and To bounds, the event published just above is expected as the
                // first row.
                XmlDocument answer = Web.Soap(new UPnPDeviceUrl(meter), MemoryServiceId, MemoryServiceType, "RetrieveEventLog", "From", "", "To", "");

                XmlNode row = Rows(Web.Out(answer, "eventlog")).SelectSingleNode("/devicetable/row");
                Assert.Equal("switchstatus", row.SelectSingleNode("Name").InnerText);
                // The row's Value holds the event as XML, with the published value under
                // event/eventpart/value.
                Assert.Equal("on", row.SelectSingleNode("Value/event/eventpart/value").InnerText);
            }
            finally { meter.Stop(); eventManager.Stop(); }
        }
    }
}
