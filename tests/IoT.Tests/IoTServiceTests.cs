using System.Xml;
using Xunit;

namespace IoT.Tests
{
    public class IoTServiceTests : TempFolder
    {
        const string IoTServiceId = "urn:upnp-org:serviceId:1";
        const string IoTServiceType = "urn:schemas-upnp-org:IoTservice::1";

        [Fact]
        public void PropertySetOverSoapIsReadBack()
        {
            var meter = new VirtualMeterDevice.VirtualMeterDevice("1", "meter1", "SyraLio", "urn:schemas-upnp-org:IoTdevice:meterdevice:1");
            meter.AddServices();
            meter.StartDevice();
            try
            {
                var url = new UPnPDeviceUrl(meter);
                Web.Soap(url, IoTServiceId, IoTServiceType, "SetProperty", "property", "colour", "value", "blue");
                XmlDocument answer = Web.Soap(url, IoTServiceId, IoTServiceType, "GetProperty", "property", "colour");
                Assert.Equal("blue", Web.Out(answer, "propertyvalue"));
            }
            finally { meter.Stop(); }
        }
    }
}
