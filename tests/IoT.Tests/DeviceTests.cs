/*
 * Checks a single virtual meter: the UPnP description and SOAP control it serves over HTTP, how it
 * switches under its energy profile and policy, and the events it sends to a stub event manager.
 * Each test builds a fresh meter through NewMeter, which writes the profile and policy files and
 * loads them. Tests that talk over HTTP call StartDevice first and Stop in a finally block, so the
 * device's server ends even when an assertion fails. Instead of waiting, several tests set
 * m_activetime back in time to stand for a run that has already lasted some seconds.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using Xunit;
using static IoT.Tests.ServiceIds;

namespace IoT.Tests
{
    /// <summary>
    /// A virtual meter as the program makes it: its UPnP description and control, and its
    /// switching under an energy profile and policy, with events to the event manager.
    /// </summary>
    public class DeviceTests : TempFolder
    {
        const string MeterUrn = "urn:schemas-upnp-org:IoTdevice:meterdevice:1";

        /// <summary>
        /// The {0} slot takes an optional minimumruntime element. The running mode has a maximum
        /// and a minimum effect, while standby has only a maximum.
        /// </summary>
        const string Profile = "<energyprofile><mode name=\"running\"><maxeffect>60</maxeffect><mineffect>40</mineffect></mode>"
            + "<mode name=\"standby\"><maxeffect>2</maxeffect></mode>{0}</energyprofile>";

        /// <summary>A meter made as VirtualMeterDeviceDiscoveryManager makes one, with profile and policy files.</summary>
        VirtualMeterDevice.VirtualMeterDevice NewMeter(string minimumruntime = "", int maxnumberons = 5)
        {
            var meter = new VirtualMeterDevice.VirtualMeterDevice("1", "meter1", "SyraLio", MeterUrn);
            meter.SetPhysicalResourceManager(new PhysicalResourceManager.PhysicalResourceManager());
            meter.AddServices();
            // An empty minimumruntime leaves the element out, so the profile sets no minimum run
            // time. A value of "60" gives <minimumruntime>60</minimumruntime>.
            File.WriteAllText("profile.xml", string.Format(Profile, minimumruntime == "" ? "" : "<minimumruntime>" + minimumruntime + "</minimumruntime>"));
            File.WriteAllText("policy.xml", "<energypolicy><maxnumberons>" + maxnumberons + "</maxnumberons></energypolicy>");
            // The files are written by relative name but loaded through a path under Folder, so
            // this relies on the working directory being Folder. The profile is loaded before the
            // policy.
            meter.EnergyService_SetEnergyProfileFromURL(Path.Combine(Folder, "profile.xml"));
            meter.EnergyService_SetDeviceEnergyPolicyFromURL(Path.Combine(Folder, "policy.xml"));
            return meter;
        }

        static string Field(IoTResource device, string name)
        {
            // Custom fields of the description sit under a namespace; the switch and energy fields
            // these tests read are in "IoT".
            return device.GetCustomFieldFromDescription(name, "IoT");
        }

        [Fact]
        public void DescriptionListsServicesAndCustomFields()
        {
            var meter = NewMeter();
            meter.StartDevice();
            try
            {
                var url = new UPnPDeviceUrl(meter);
                // The field is added after the device has started, and the test still expects it
                // in the description fetched afterwards.
                meter.AddCustomFieldInDescription("colour", "blue", "IoT");
                var description = new XmlDocument();
                description.LoadXml(Web.Get(url, "/"));
                var ns = new XmlNamespaceManager(description.NameTable);
                // The description's elements are in the UPnP device namespace and the custom field
                // in "IoT". XPath needs a prefix for each, because an unprefixed name matches only
                // elements in no namespace.
                ns.AddNamespace("d", "urn:schemas-upnp-org:device-1-0");
                ns.AddNamespace("IoT", "IoT");

                Assert.Equal("meter1", description.SelectSingleNode("//d:device/d:friendlyName", ns).InnerText);
                Assert.Equal("blue", description.SelectSingleNode("//d:device/IoT:colour", ns).InnerText);
                XmlNode location = description.SelectSingleNode("//d:service[d:serviceId='" + LocationServiceId + "']", ns);
                Assert.Equal(LocationServiceType, location.SelectSingleNode("d:serviceType", ns).InnerText);
                // The control URL is relative and built from the service id, as
                // _<serviceId>_control.
                Assert.Equal("_" + LocationServiceId + "_control", location.SelectSingleNode("d:controlURL", ns).InnerText);
                Assert.NotNull(description.SelectSingleNode("//d:service[d:serviceId='" + EnergyServiceId + "']", ns));

                // the SCPD it names lists the actions with their arguments
                string scpd = Web.Get(url, location.SelectSingleNode("d:SCPDURL", ns).InnerText);
                // Checking both an action name and an argument name shows that the SCPD carries
                // argument lists and not only action names.
                Assert.Contains("<name>SetLocationProperty</name>", scpd);
                Assert.Contains("<name>locationproperty</name>", scpd);
            }
            finally { meter.Stop(); }
        }

        [Fact]
        public void UnknownActionOrMissingArgumentGivesSoapFault()
        {
            var meter = NewMeter();
            meter.StartDevice();
            try
            {
                var url = new UPnPDeviceUrl(meter);
                // An action the service lacks is answered with a fault carrying error code 401,
                // the UPnP code for an invalid action.
                SoapFault fault = Assert.Throws<SoapFault>(() => Web.Soap(url, LocationServiceId, LocationServiceType, "Fly"));
                Assert.Contains("<errorCode>401</errorCode>", fault.Message);

                // With only one name-value pair, the call is refused with 402. The empty room
                // field asserted below shows that a refused call writes nothing.
                fault = Assert.Throws<SoapFault>(() => Web.Soap(url, LocationServiceId, LocationServiceType, "SetLocationProperty", "locationproperty", "room"));
                Assert.Contains("<errorCode>402</errorCode>", fault.Message);
                Assert.Equal("", meter.GetCustomFieldFromDescription("room", "IoTlocation"));
            }
            finally { meter.Stop(); }
        }

        [Fact]
        public void TurnOnBooksRunningPowerAndTurnOffAddsTheRunsEnergy()
        {
            var meter = NewMeter();
            meter.SwitchServices_TurnOn();
            Assert.Equal("on", meter.SwitchServices_GetSwitchStatus());
            Assert.Equal("running", Field(meter, "energymode"));
            // Turning on books the running mode's maxeffect, 60, as the current power.
            Assert.Equal("60", Field(meter, "currentpowerconsumption"));
            Assert.NotEqual("", Field(meter, "activesince"));

            meter.m_activetime = DateTime.Now.AddSeconds(-10).ToString(); // a run of 10 seconds
            meter.SwitchServices_TurnOff();
            Assert.Equal("off", meter.SwitchServices_GetSwitchStatus());
            Assert.Equal("standby", Field(meter, "energymode"));
            Assert.Equal("0", Field(meter, "currentpowerconsumption"));
            // Energy is power times run time, 60 × 10 = 600. The upper bound, 660 = 60 × 11,
            // allows up to one extra second between the backdating and TurnOff.
            Assert.InRange(meter.m_totalenergyconsumption, 600, 660);
            Assert.Equal(meter.m_totalenergyconsumption.ToString(), Field(meter, "totalenergyconsumption"));
            // The start time is cleared once the run's energy has been booked.
            Assert.Equal("", meter.m_activetime);
        }

        [Fact]
        public void EnergyActionsAnswerOverSoapFromTheProfileMode()
        {
            var meter = NewMeter();
            meter.StartDevice();
            try
            {
                var url = new UPnPDeviceUrl(meter);
                meter.SwitchServices_TurnOn();
                // The answers follow the current mode: 60 and 40 while running, then 2 and empty
                // in standby, whose profile mode has no mineffect.
                Assert.Equal("60", Web.Out(Web.Soap(url, EnergyServiceId, EnergyServiceType, "GetMaxEffect"), "maxeffect"));
                Assert.Equal("40", Web.Out(Web.Soap(url, EnergyServiceId, EnergyServiceType, "GetMinEffect"), "mineffect"));
                meter.SwitchServices_TurnOff();
                Assert.Equal("2", Web.Out(Web.Soap(url, EnergyServiceId, EnergyServiceType, "GetMaxEffect"), "maxeffect"));
                Assert.Equal("", Web.Out(Web.Soap(url, EnergyServiceId, EnergyServiceType, "GetMinEffect"), "mineffect"));
            }
            finally { meter.Stop(); }
        }

        [Fact]
        public void TurnOnOfAMeterAlreadyOnKeepsItsRun()
        {
            var meter = NewMeter();
            meter.SwitchServices_TurnOn();
            meter.m_activetime = DateTime.Now.AddSeconds(-10).ToString(); // on for 10 seconds
            meter.SwitchServices_TurnOn(); // as a follower above its threshold does each tick
            // A count still at 1 shows that a repeated TurnOn is not counted as a new switch-on.
            Assert.Equal(1, meter.m_numberons);

            meter.SwitchServices_TurnOff();
            // Still about 600: had the second TurnOn restarted the run, TurnOff would have booked
            // close to nothing.
            Assert.InRange(meter.m_totalenergyconsumption, 600, 660);
        }

        [Fact]
        public void TurnOnRefusedOnceThePolicysSwitchOnsAreUsed()
        {
            var meter = NewMeter(maxnumberons: 2);
            meter.SwitchServices_TurnOn();
            meter.SwitchServices_TurnOff();
            meter.SwitchServices_TurnOn();
            meter.SwitchServices_TurnOff();
            meter.SwitchServices_TurnOn();
            // With a limit of 2, the third TurnOn is refused, so the meter stays off and the count
            // stays at 2.
            Assert.Equal("off", meter.SwitchServices_GetSwitchStatus());
            Assert.Equal(2, meter.m_numberons);

            meter.NewDay(); // a new day allows switching on again
            meter.SwitchServices_TurnOn();
            Assert.Equal("on", meter.SwitchServices_GetSwitchStatus());
        }

        [Fact]
        public void PolicyCheckLeavesOnAMeterWithinItsSwitchOns()
        {
            var meter = NewMeter(maxnumberons: 1);
            meter.m_energypolicyenforcement = true;
            meter.SwitchServices_TurnOn();
            // A count equal to the limit is not a violation, so 1 switch-on against a limit of 1
            // leaves the meter on. The orchestration tests show 1 switch-on against a limit of 0
            // switching it off.
            meter.CheckEnergyPolicyViolation(); // as each minute does
            Assert.Equal("on", meter.SwitchServices_GetSwitchStatus());
        }

        [Fact]
        public void TurnOffRefusedBeforeTheMinimumRunTime()
        {
            var meter = NewMeter(minimumruntime: "60");
            meter.SwitchServices_TurnOn();
            // This is refused because the run has lasted about 0 of the profile's 60 seconds, so
            // the meter also stays in running mode.
            meter.SwitchServices_TurnOff();
            Assert.Equal("on", meter.SwitchServices_GetSwitchStatus());
            Assert.Equal("running", Field(meter, "energymode"));

            // A start 62 seconds back passes the 60 second minimum with two seconds to spare.
            meter.m_activetime = DateTime.Now.AddSeconds(-62).ToString();
            meter.SwitchServices_TurnOff();
            Assert.Equal("off", meter.SwitchServices_GetSwitchStatus());
        }

        [Fact]
        public void SwitchChangeReachesTheEventManager()
        {
            int port = Web.FreePort();
            var events = new EventManagerStub.EventManagerServer();
            events.Start("http://127.0.0.1:" + port + "/Service/");
            try
            {
                var meter = NewMeter();
                // The stub listens on a free local port; the meter is given the same address
                // without the trailing slash.
                meter.SetEventManagerUrl("http://127.0.0.1:" + port + "/Service");
                meter.SetEventVariables("switchstatus");
                meter.IoTService_SetProperty("IoTidStaticWS", "ws-1"); // events go out once the device has its id
                meter.SwitchServices_TurnOn();

                // Other variables may send events too, so the wait picks out the event for
                // switchstatus. If none arrives within ten seconds, the null answer fails the next
                // assertion.
                var e = events.WaitForEvent(x => x.Get("IoTVariable") == "switchstatus", TimeSpan.FromSeconds(10));
                Assert.NotNull(e);
                Assert.Equal("deviceStateChanged", e.Topic);
                Assert.Equal("on", e.Get("IoTVariableValue"));
                Assert.Equal(MeterUrn, e.Get("DeviceURN"));
            }
            finally { events.Stop(); }
        }
    }
}
