/*
 * Tests the storage layer. It covers variable changes saved and read back as a devicetable, and
 * entities with property observations stored, queried and deleted in SQLite. It also checks
 * storage windows that trim observations when new ones are stored, building a storage class by
 * name, the meter data store fed by ticks, and publishing to a local stub data server. Queries are
 * built with DeviceQuery by entity and property. They answer entities whose single property lists
 * its observations newest first.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace IoT.Tests
{
    public class StorageTests : TempFolder
    {
        [Theory]
        [InlineData("on")]
        [InlineData("on & <off>")]
        public void VariableChangeIsSavedAndReadBack(string value)
        {
            // The device name holds a slash and comes back unchanged in the DeviceName column.
            ILocalStorageManager storage = DeviceStorageManager.GetDeviceStorageManager("meter/1");
            storage.SaveToVariableChanged("switchstatus", "urn:test:status", value);

            XmlDocument table = storage.RetrieveTable("switchstatus", "urn:test:status");

            XmlNode row = table.SelectSingleNode("/devicetable/row");
            Assert.NotNull(row);
            Assert.Equal(value, row.SelectSingleNode("Value").InnerText);
            Assert.Equal("meter/1", row.SelectSingleNode("DeviceName").InnerText);
        }

        [Fact]
        public void StoredObservationsAreQueried()
        {
            ILocalStorageManager storage = DeviceStorageManager.GetDeviceStorageManager("meter1");
            storage.Store(new IotEntity().SetId("meter1")
                .AddObservation("power", "10", "2024-01-01T10:00:00", "2024-01-01T10:00:00")
                .AddObservation("power", "20", "2024-01-01T11:00:00", "2024-01-01T11:00:00"));

            IotEntity entity = Assert.Single(storage.Query(new DeviceQuery().ForEntity("meter1").ForProperty("power")));
            // Newest first, so 20 comes before 10.
            Assert.Equal(new[] { "20", "10" }, entity.Properties.Single().Observations.Select(o => o.Value));
        }

        [Fact]
        public void StorageWindowOfRowsKeepsTheLatest()
        {
            var storage = new StorageManagerSqliteImplementation("meter1");
            storage.Store(new IotEntity().SetId("meter1").AddObservation("power", "10", "2024-01-01T10:00:00", "2024-01-01T10:00:00"));
            // The window is set after the first store and takes effect on the next store. A window
            // of one element then keeps only 20.
            storage.SetPropertyConfiguration("power", new IotPropertyConfiguration { StorageWindows = new[] { new StorageWindow { Type = WindowTypeEnum.Element, Window = 1 } } });

            storage.Store(new IotEntity().SetId("meter1").AddObservation("power", "20", "2024-01-01T11:00:00", "2024-01-01T11:00:00"));

            IotEntity entity = Assert.Single(storage.Query(new DeviceQuery().ForEntity("meter1").ForProperty("power")));
            Assert.Equal(new[] { "20" }, entity.Properties.Single().Observations.Select(o => o.Value));
        }

        [Fact]
        public void StorageWindowOfTimeDropsOlderObservations()
        {
            // Times are relative to now, so one observation lies outside a one-hour window (two
            // hours old) and one inside it (30 minutes old).
            string old = System.DateTime.Now.AddHours(-2).ToString("yyyy-MM-ddTHH:mm:ss");
            string recent = System.DateTime.Now.AddMinutes(-30).ToString("yyyy-MM-ddTHH:mm:ss");
            var storage = new StorageManagerSqliteImplementation("meter1");
            storage.Store(new IotEntity().SetId("meter1").AddObservation("power", "10", old, old));
            // A time window of 3600 seconds: storing the recent observation drops the one from two
            // hours ago.
            storage.SetPropertyConfiguration("power", new IotPropertyConfiguration { StorageWindows = new[] { new StorageWindow { Type = WindowTypeEnum.TimeSpan, Window = 3600 } } });

            storage.Store(new IotEntity().SetId("meter1").AddObservation("power", "20", recent, recent));

            IotEntity entity = Assert.Single(storage.Query(new DeviceQuery().ForEntity("meter1").ForProperty("power")));
            Assert.Equal(new[] { "20" }, entity.Properties.Single().Observations.Select(o => o.Value));
        }

        [Fact]
        public void BothStorageWindowsAreKept()
        {
            var storage = new StorageManagerSqliteImplementation("meter1");
            storage.Store(new IotEntity().SetId("meter1").AddObservation("power", "10", "2024-01-01T10:00:00", "2024-01-01T10:00:00"));
            storage.SetPropertyConfiguration("power", new IotPropertyConfiguration { StorageWindows = new[] {
                new StorageWindow { Type = WindowTypeEnum.Element, Window = 5 }, new StorageWindow { Type = WindowTypeEnum.TimeSpan, Window = 30 * 24 * 3600 } } });

            // Both windows are kept side by side, with 30 × 24 × 3600 = 2592000 seconds. They are
            // sorted so the check does not depend on the order in which they are returned.
            Assert.Equal(new[] { "Element 5", "TimeSpan 2592000" }, storage.GetPropertyConfiguration("power").StorageWindows.Select(w => w.Type + " " + w.Window).OrderBy(w => w));
        }

        [Fact]
        public void EntitiesSharingAPropertyIdAreKeptApart()
        {
            var storage = new StorageManagerSqliteImplementation("meter1");
            // Two entities with the same property id and namespace are stored through one storage
            // object made for meter1.
            foreach (var reading in new[] { new { Id = "meter1", Value = "10" }, new { Id = "meter2", Value = "20" } })
            {
                IotEntity meter = new IotEntity().SetId(reading.Id).AddObservation("power", reading.Value, "2024-01-01T10:00:00", "2024-01-01T10:00:00");
                meter.Properties.Single().Nspace = "urn:test:properties";
                storage.Store(meter);
            }
            IotEntity first = Assert.Single(storage.Query(new DeviceQuery().ForEntity("meter1").ForProperty("power")));
            Assert.Equal(new[] { "10" }, first.Properties.Single().Observations.Select(o => o.Value));

            // Delete names the entity and the property, and meter2's observation under the same
            // property id must survive.
            storage.Delete(new IotEntity().SetId("meter1").AddProperty("power"));

            Assert.Empty(storage.Query(new DeviceQuery().ForEntity("meter1").ForProperty("power")));
            IotEntity other = Assert.Single(storage.Query(new DeviceQuery().ForEntity("meter2").ForProperty("power")));
            Assert.Equal(new[] { "20" }, other.Properties.Single().Observations.Select(o => o.Value));
        }

        [Fact]
        public void DeletedObservationsAreGone()
        {
            var storage = new StorageManagerSqliteImplementation("meter1");
            // Observations are stored for a property alone, with no entity around them, then
            // deleted by property id only.
            storage.StorePropertyObservations("power", new[] { new IotStateObservation { Value = "10", PhenomenonTime = "2024-01-01T10:00:00" } });

            storage.DeleteObservations(new StorageManager.IoTStateObservationsQuery { PropertyId = "power" });

            Assert.Empty(storage.Query(new DeviceQuery().ForEntity("meter1").ForProperty("power")));
        }

        [Fact]
        public void DeviceStorageManagerOfTheNamedClassIsReturned()
        {
            // Assembly and class are given as names, and the class is SqliteStore at the end of
            // this file.
            ILocalStorageManager storage = StorageManagerFactory.GetDeviceStorageManager("IoT.Tests", "SqliteStore", "meter1");

            Assert.IsType<SqliteStore>(storage);
        }

        [Fact]
        public void ScalarResultOfTheStorageContractSerializes()
        {
            var serializer = new System.Runtime.Serialization.DataContractSerializer(typeof(StorageManager.ScalarResult));
            var stream = new MemoryStream();
            // Max is written as a member of the ScalarResult contract and must read back equal.
            serializer.WriteObject(stream, StorageManager.ScalarResult.Max);
            // Rewinds the stream so ReadObject starts at the beginning of what was written.
            stream.Position = 0;

            Assert.Equal(StorageManager.ScalarResult.Max, serializer.ReadObject(stream));
        }

        [Fact]
        public void QueryOnAnEmptyDatabaseAnswersEmpty()
        {
            ILocalStorageManager storage = DeviceStorageManager.GetDeviceStorageManager("meter1");

            // On a new database, both a query for one entity and a query with no filter answer an
            // empty list rather than failing.
            Assert.Empty(storage.Query(new DeviceQuery().ForEntity("meter1")));
            Assert.Empty(storage.Query(new DeviceQuery()));
        }

        [Fact]
        public void MeterReadingIsStoredEachTick()
        {
            // The profile file is named after the meter. Its running mode has averageeffect 55
            // beside maxeffect 60.
            File.WriteAllText("meter1.xml", "<energyprofile><mode name=\"running\"><maxeffect>60</maxeffect><averageeffect>55</averageeffect></mode></energyprofile>");
            var meter = new VirtualMeterDevice.VirtualMeterDevice("1", "meter1", "SyraLio", "urn:schemas-upnp-org:IoTdevice:meterdevice:1");
            try
            {
                meter.EnergyService_SetEnergyProfileFromURL("meter1.xml");
                meter.SwitchServices_TurnOn();
                // Two ticks while on store two readings of 55, the average effect and not the
                // maximum of 60.
                meter.DeviceTick(null);
                meter.DeviceTick(null);

                var storage = new MeterDataStorageManager("meter1");
                // A separate MeterDataStorageManager tied to the meter reads back what its ticks
                // stored.
                storage.SetIoTDevice(meter);
                Assert.Equal(new double?[] { 55, 55 }, storage.GetMeasurementsFromCache().Select(r => r.Watt));
                // the latest reading, as a meter that follows this one reads it
                XmlDocument latest = storage.RetrieveTable("select max(id),value, time from currentconsumption");
                // max(id) picks the newest row of currentconsumption.
                Assert.Equal("55", latest.SelectSingleNode("//Value").InnerText);
            }
            finally { meter.Stop(); }
        }

        [Fact]
        public void CosmDatapointIsPublishedAndReadBack()
        {
            int port = Web.FreePort();
            var cosm = new CosmStub.CosmServer();
            // A stub server on a free local port receives what the store publishes.
            cosm.Start("http://127.0.0.1:" + port + "/");
            var meter = new VirtualMeterDevice.VirtualMeterDevice("1", "meter1", "SyraLio", "urn:schemas-upnp-org:IoTdevice:meterdevice:1");
            try
            {
                var storage = new CosmStorageManager();
                storage.SetIoTDevice(meter);
                // The base URI carries the path /v2. Feed id and key are set before anything is
                // published.
                storage.SetBaseUri("http://127.0.0.1:" + port + "/v2");
                storage.SetFeedId("meter1");
                storage.SetCosmAPIKey("local");

                // Publish answers true when the POST succeeds.
                Assert.True(storage.Publish("currentconsumption", "55"));

                // The data stream comes back as a time and a value separated by a comma.
                string datapoint = storage.GetDataStream("currentconsumption").Trim();
                Assert.EndsWith(",55", datapoint);
                // stamped in UTC, in ISO form
                System.DateTime time = System.DateTime.ParseExact(datapoint.Split(',')[0], "yyyy-MM-dd'T'HH:mm:ss'Z'", System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal);
                // The stamp must lie no more than 5 seconds ahead of the local UTC clock or 60
                // seconds behind it.
                Assert.InRange((System.DateTime.UtcNow - time).TotalSeconds, -5, 60);

                cosm.Stop(); // the POST finds no server
                // With no server to reach, Publish answers false instead of throwing.
                Assert.False(storage.Publish("currentconsumption", "56"));
            }
            finally { cosm.Stop(); meter.Stop(); }
        }
    }

    /// <summary>
    /// A storage class that StorageManagerFactory builds by assembly and class name.
    /// </summary>
    public class SqliteStore : StorageManagerSqliteImplementation
    {
        /// <summary>
        /// The constructor takes no arguments and gives the base the fixed name unset.
        /// </summary>
        public SqliteStore() : base("unset") { }
    }
}
