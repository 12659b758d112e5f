using System.Xml;
using Xunit;
using static IoT.Tests.ServiceIds;

namespace IoT.Tests
{
    public class IoTServiceTests : TempFolder
    {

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
