/*
 * Runs orchestration schemes on virtual meters: actions timed by weekday and time, the parameters
 * each action gets, energy policy enforcement, and a follower meter switching on another meter's
 * stored reading. Meter writes a scheme to a file and loads it into a started meter, and Action
 * builds one action element of a scheme. The tests call NewDay, DeviceTick and
 * CheckEnergyPolicyViolation directly in place of the meter's timers. Each step therefore runs at
 * once and in the order the test sets.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace IoT.Tests
{
    public class OrchestrationTests : TempFolder
    {
        /// <summary>
        /// DayOfWeek names do not depend on culture, so lowercasing gives weekday words such as
        /// monday for the weekdays attribute.
        /// </summary>
        static readonly string Today = DateTime.Now.DayOfWeek.ToString().ToLower();
        static readonly string Tomorrow = DateTime.Now.AddDays(1).DayOfWeek.ToString().ToLower();

        /// <summary>A meter readied as the discovery manager readies one, its scheme loaded from a file.</summary>
        VirtualMeterDevice.VirtualMeterDevice Meter(int id, string name, string scheme)
        {
            // The steps follow the program's order: id and physical resource manager first, then
            // services, then the scheme, and Start last.
            string file = Path.Combine(Folder, name + ".xml");
            File.WriteAllText(file, scheme);
            var meter = new VirtualMeterDevice.VirtualMeterDevice(id.ToString(), name, "SyraLio", "urn:schemas-upnp-org:IoTdevice:meterdevice:1");
            meter.SetVirtualMeterId(id);
            meter.SetPhysicalResourceManager(new PhysicalResourceManager.PhysicalResourceManager());
            meter.AddServices();
            meter.LoadOrchestrationScheme(file);
            meter.Start();
            return meter;
        }

        static string Action(string attributes, string service, string method, params string[] namesAndValues)
        {
            string parameters = "";
            // Walks the list in name-value pairs. A trailing name with no value is dropped, since
            // i + 1 must stay in range; ("status", "off") gives one parameter element.
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
                parameters += "<parameter><name>" + namesAndValues[i] + "</name><value>" + namesAndValues[i + 1] + "</value></parameter>";
            // Attributes are pasted in as written, so an empty string gives an action with no time
            // or weekdays.
            return "<action " + attributes + "><service>" + service + "</service><method>" + method + "</method>" + parameters + "</action>";
        }

        static string Field(VirtualMeterDevice.VirtualMeterDevice meter, string name)
        {
            return meter.GetCustomFieldFromDescription(name, "IoT");
        }

        [Fact]
        public void PastActionsOfTheSchemeRunWithTheirArguments()
        {
            // Both actions are due at midnight, which has already passed, so NewDay runs them. The
            // first runs on every weekday and the second only today.
            var meter = Meter(1, "meter1", "<orchestration>"
                + Action("time=\"00:00\" weekdays=\"all\"", "switchservice", "TurnOn")
                + Action("time=\"00:00\" weekdays=\"" + Today + "\"", "switchservice", "SetSwitchStatus", "status", "off")
                + "</orchestration>");
            try
            {
                meter.NewDay(); // as the minute timer does on a new day
                // A count of 1 shows that TurnOn ran, and the final off shows SetSwitchStatus ran
                // after it.
                Assert.Equal(1, meter.m_numberons);
                Assert.Equal("off", Field(meter, "switchstatus"));
                // The test expects the status parameter to appear in the description as a field of
                // its own.
                Assert.Equal("off", Field(meter, "status"));
            }
            finally { meter.Stop(); }
        }

        [Fact]
        public void EachActionGetsAllItsOwnParametersAndNoOthers()
        {
            // Both actions use the same parameter names. Each property getting its own value shows
            // that one action's parameters do not leak into the other.
            var meter = Meter(1, "meter1", "<orchestration>"
                + Action("", "IoTservice", "SetProperty", "property", "colour", "value", "blue")
                + Action("", "IoTservice", "SetProperty", "property", "size", "value", "large")
                + "</orchestration>");
            try
            {
                meter.NewDay();
                Assert.Equal("blue", meter.IoTService_GetProperty("colour"));
                Assert.Equal("large", meter.IoTService_GetProperty("size"));
            }
            finally { meter.Stop(); }
        }

        [Fact]
        public void ActionOnAnotherWeekdayDoesNotRun()
        {
            var meter = Meter(1, "meter1", "<orchestration>"
                + Action("weekdays=\"" + Tomorrow + "\"", "switchservice", "TurnOn")
                + "</orchestration>");
            try
            {
                meter.NewDay();
                Assert.Equal("off", Field(meter, "switchstatus"));
            }
            finally { meter.Stop(); }
        }

        [Fact]
        public void FutureActionRunsAtItsTime()
        {
            var meter = Meter(1, "meter1", "<orchestration>"
                + Action("time=\"" + DateTime.Now.AddSeconds(3).ToString("HH:mm:ss") + "\"", "switchservice", "TurnOn")
                + "</orchestration>");
            try
            {
                Stopwatch watch = Stopwatch.StartNew();
                meter.NewDay();
                // The test expects NewDay to return only after the action has run. The 1500 ms
                // bound lies below the shortest possible wait of two seconds.
                Assert.True(watch.ElapsedMilliseconds > 1500, "ran after " + watch.ElapsedMilliseconds + " ms");
                Assert.Equal("on", Field(meter, "switchstatus"));
            }
            finally { meter.Stop(); }
        }

        [Fact]
        public void EnforcementSwitchesOffAMeterItsPolicyForbidsOn()
        {
            var meter = Meter(1, "meter1", "<orchestration/>");
            try
            {
                meter.SwitchServices_TurnOn();
                // A limit of 0 switch-ons while the meter is already on is a violation, but it is
                // acted on only with enforcement.
                meter.EnergyService_SetDeviceEnergyPolicy("<energypolicy><maxnumberons>0</maxnumberons></energypolicy>");
                meter.CheckEnergyPolicyViolation(); // enforcement off, as the program starts meters
                Assert.Equal("on", Field(meter, "switchstatus"));

                // The string yes turns enforcement on, so the next check switches the meter off.
                meter.SetEnergyPolicyEnforcement("yes");
                meter.CheckEnergyPolicyViolation(); // as each minute does
                Assert.Equal("off", Field(meter, "switchstatus"));
            }
            finally { meter.Stop(); }
        }

        [Fact]
        public void FollowerSwitchesByTheFollowedMetersLatestReading()
        {
            var meter1 = Meter(1, "meter1", "<orchestration/>");
            // meter2 follows meter1 with the rule greater than and a threshold of 30; the > is
            // written as &gt; in the XML.
            var meter2 = Meter(2, "meter2", "<orchestration><synchronise><device>meter1</device><threshold rule=\"&gt;\">30</threshold></synchronise></orchestration>");
            try
            {
                // Only averageeffect is given, and that is the reading a tick stores while the
                // meter runs.
                meter1.EnergyService_SetEnergyProfile("<energyprofile><mode name=\"running\"><averageeffect>55</averageeffect></mode></energyprofile>");
                meter1.SwitchServices_TurnOn();
                meter1.DeviceTick(null); // stores 55
                // meter1 ticks first, so its latest reading is stored before meter2 reads it; 55 >
                // 30 switches meter2 on.
                meter2.DeviceTick(null);
                Assert.Equal("on", Field(meter2, "switchstatus"));

                meter1.SwitchServices_TurnOff();
                meter1.DeviceTick(null); // stores 0
                // 0 is not above 30, so meter2 switches off.
                meter2.DeviceTick(null);
                Assert.Equal("off", Field(meter2, "switchstatus"));
            }
            finally { meter2.Stop(); meter1.Stop(); }
        }
    }
}
