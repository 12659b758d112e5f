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
            var meter = new VirtualMeterDevice.VirtualMeterDevice("1", "meter1", "SyraLio", "urn:schemas-upnp-org:IoTdevice:meterdevice:1");
            meter.AddServices();
            meter.StartDevice();
            return meter;
        }

        static XmlDocument Rows(string devicetable)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(devicetable);
            return doc;
        }

        [Fact]
        public void LoggedPropertyIsReadBackFromThePropertyLog()
        {
            var meter = StartMeter();
            try
            {
                var url = new UPnPDeviceUrl(meter);
                string from = DateTime.Now.AddMinutes(-1).ToString("s"), to = DateTime.Now.AddMinutes(1).ToString("s");
                Web.Soap(url, MemoryServiceId, MemoryServiceType, "LogProperty", "key", "meter1", "property", "colour", "interval", "0");
                Web.Soap(url, IoTServiceId, IoTServiceType, "SetProperty", "property", "colour", "value", "blue");
                Web.Soap(url, IoTServiceId, IoTServiceType, "SetProperty", "property", "colour", "value", "green");

                XmlDocument answer = Web.Soap(url, MemoryServiceId, MemoryServiceType, "RetrievePropertyLog", "key", "colour", "From", from, "To", to);

                XmlNodeList values = Rows(Web.Out(answer, "log")).SelectNodes("/devicetable/row/Value");
                Assert.Equal(new[] { "blue", "green" }, values.Cast<XmlNode>().Select(v => v.InnerText));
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
                Web.Soap(url, MemoryServiceId, MemoryServiceType, "SetLogModel", "key", "lamp", "logmodel", "colour,room");
                Assert.Equal("colour,room", Web.Out(Web.Soap(url, MemoryServiceId, MemoryServiceType, "GetLogModel", "key", "lamp"), "logmodel"));

                Web.Soap(url, MemoryServiceId, MemoryServiceType, "StartModelLog", "key", "lamp");
                Web.Soap(url, IoTServiceId, IoTServiceType, "SetProperty", "property", "room", "value", "hall");
                Web.Soap(url, MemoryServiceId, MemoryServiceType, "StopModelLog", "key", "lamp");
                Web.Soap(url, IoTServiceId, IoTServiceType, "SetProperty", "property", "room", "value", "kitchen");

                XmlDocument answer = Web.Soap(url, MemoryServiceId, MemoryServiceType, "RetrievePropertyLog", "key", "room", "From", "", "To", "");
                XmlNodeList values = Rows(Web.Out(answer, "log")).SelectNodes("/devicetable/row/Value");
                Assert.Equal(new[] { "hall" }, values.Cast<XmlNode>().Select(v => v.InnerText));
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
            eventManager.Start("http://127.0.0.1:" + port + "/Service/");
            var meter = StartMeter();
            try
            {
                meter.SetEventManagerUrl("http://127.0.0.1:" + port + "/Service");
                meter.PublishEvent("switchstatus", new[] { "switchstatus" }, new[] { "on" });

                XmlDocument answer = Web.Soap(new UPnPDeviceUrl(meter), MemoryServiceId, MemoryServiceType, "RetrieveEventLog", "From", "", "To", "");

                XmlNode row = Rows(Web.Out(answer, "eventlog")).SelectSingleNode("/devicetable/row");
                Assert.Equal("switchstatus", row.SelectSingleNode("Name").InnerText);
                Assert.Equal("on", row.SelectSingleNode("Value/event/eventpart/value").InnerText);
            }
            finally { meter.Stop(); eventManager.Stop(); }
        }
    }
}
