/*
 * Runs the program's discovery manager against orchestration scheme files written into the test
 * folder. It checks that the manager starts one meter per scheme, serves each meter's description,
 * and stops or shuts down all of them. StartManager writes the files, starts the manager, runs
 * discovery and records every meter found in m_meters. Dispose then ends those meters' timers
 * whether or not the test stopped them, and each test stops the manager in a finally block through
 * Stop.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using Xunit;

namespace IoT.Tests
{
    /// <summary>
    /// The discovery manager as main.cs builds it, over schemes in the test's folder (the tests'
    /// App.config sets orchestrationdirectory "."; backslash paths need MONO_IOMAP=all).
    /// </summary>
    public class DiscoveryManagerTests : TempFolder
    {
        /// <summary>The program's manager, with its resources in view.</summary>
        class Manager : VirtualMeterDeviceDiscoveryManager
        {
            public Manager() : base("17", "VirtualMeterDeviceDiscoveryManager", "SyraLio", "urn:schemas-upnp-org:IoTdiscoverymanager:discoverymanager:1") { }
            /// <summary>
            /// Returns a copy, so a list that a test holds stays as it was when the manager later
            /// adds or removes meters.
            /// </summary>
            public List<IoTResource> Resources { get { return new List<IoTResource>(m_resources); } }
        }

        /// <summary>
        /// Mono reads applicationSettings from the entry assembly's config, and the test host has
        /// none: the program's settings are taken from the tests' App.config here.
        /// </summary>
        static DiscoveryManagerTests()
        {
            // The settings class is found by name through reflection. Default is a static
            // property, hence GetValue(null).
            Type type = typeof(VirtualMeterDeviceDiscoveryManager).Assembly.GetType("VirtualMeterDevice.Properties.Settings");
            var settings = (ApplicationSettingsBase)type.GetProperty("Default").GetValue(null);
            var section = (ClientSettingsSection)ConfigurationManager.GetSection("applicationSettings/" + type.FullName);
            // Each setting's value is the inner text of its XML value element. It is written into
            // the live settings object the program reads.
            foreach (SettingElement setting in section.Settings)
                settings[setting.Name] = setting.Value.ValueXml.InnerText;
        }

        /// <summary>
        /// Every meter found by StartManager is kept here, so Dispose can still reach the meters
        /// after the manager has dropped them from its own list.
        /// </summary>
        readonly List<IoTResource> m_meters = new List<IoTResource>();

        Manager StartManager(params string[] schemes)
        {
            Directory.CreateDirectory("OrchestrationSchemes");
            foreach (string name in schemes)
                File.WriteAllText(Path.Combine("OrchestrationSchemes", name + ".xml"), "<orchestration/>");
            var manager = new Manager();
            // The gateway is set before discovery, and the first test expects each discovered
            // meter to report it.
            manager.SetGateway("testgateway");
            manager.AddServices();
            manager.Start();
            manager.DiscoverDevices();
            // The snapshot is taken right after discovery, before any stop empties the manager's
            // list.
            m_meters.AddRange(manager.Resources);
            return manager;
        }

        static void Stop(Manager manager)
        {
            // Stops the meters before the manager's own device. Tests that already stopped their
            // resources call this again on an empty list.
            manager.StopResources("");
            manager.StopDevice();
        }

        /// <summary>Stopping a meter leaves its timers running: they end here, before they tick into later tests.</summary>
        public override void Dispose()
        {
            foreach (IoTResource meter in m_meters)
            {
                if (meter.m_timer != null) meter.m_timer.Dispose();
                if (meter.m_minutetimer != null) meter.m_minutetimer.Dispose();
            }
            base.Dispose();
        }

        [Fact]
        public void DiscoverDevicesStartsAMeterPerSchemeAndStopResourcesStopsThem()
        {
            Manager manager = StartManager("meterA", "meterB");
            try
            {
                List<IoTResource> meters = manager.Resources;
                // The names are sorted before comparing, since nothing here fixes the order in
                // which meters are discovered.
                Assert.Equal(new[] { "meterA", "meterB" }, meters.Select(m => m.FriendlyName).OrderBy(n => n));
                var urls = new List<UPnPDeviceUrl>();
                foreach (IoTResource meter in meters)
                {
                    var url = new UPnPDeviceUrl(meter);
                    urls.Add(url);
                    Assert.Contains("<friendlyName>" + meter.FriendlyName + "</friendlyName>", Web.Get(url, "/"));
                    Assert.Equal("testgateway", meter.GetGateway());
                }

                manager.StopResources("");
                Assert.Empty(manager.Resources);
                foreach (UPnPDeviceUrl url in urls)
                {
                    string answer;
                    // Each meter's server is gone after StopResources, so a plain GET to its URL
                    // fails with WebException.
                    Assert.Throws<WebException>(() => Web.Send("GET", url.Url, null, out answer));
                }
            }
            finally { Stop(manager); }
        }

        [Fact]
        public void FolderWithoutSchemesGivesNoMeter()
        {
            Manager manager = StartManager();
            try
            {
                Assert.Empty(manager.Resources);
                // An empty scheme folder still lets discovery complete.
                Assert.Equal("discoverycompleted", manager.GetCustomFieldFromDescription("discoverystatus", "IoT"));
            }
            finally { Stop(manager); }
        }

        [Fact]
        public void ShutDownSavesStateThatANewMeterReloads()
        {
            Manager manager = StartManager("meterA");
            try
            {
                IoTResource meter = manager.Resources[0];
                meter.LocationService_SetLocationProperty("room", "kitchen");
                manager.ShutDownDevices("");
                Assert.Empty(manager.Resources);
                // A null BaseURL shows that the meter's server was shut down, not only dropped
                // from the manager's list.
                Assert.Null(meter.BaseURL);
            }
            finally { Stop(manager); }

            // This runs after the manager has stopped. A new meter with the same name reads the
            // saved room back on construction, without being started.
            var again = new VirtualMeterDevice.VirtualMeterDevice("1", "meterA", "SyraLio", "urn:schemas-upnp-org:IoTdevice:meterdevice:1");
            Assert.Equal("kitchen", again.GetCustomFieldFromDescription("room", "IoTlocation"));
        }
    }

}
