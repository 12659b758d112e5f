using System.Xml;
using Xunit;

namespace IoT.Tests
{
    public class StorageTests : TempFolder
    {
        [Fact]
        public void VariableChangeIsSavedAndReadBack()
        {
            ILocalStorageManager storage = DeviceStorageManager.GetDeviceStorageManager("meter/1");
            storage.SaveToVariableChanged("switchstatus", "urn:test:status", "on");

            XmlDocument table = storage.RetrieveTable("switchstatus", "urn:test:status");

            XmlNode row = table.SelectSingleNode("/devicetable/row");
            Assert.NotNull(row);
            Assert.Equal("on", row.SelectSingleNode("Value").InnerText);
            Assert.Equal("meter/1", row.SelectSingleNode("DeviceName").InnerText);
        }
    }
}
