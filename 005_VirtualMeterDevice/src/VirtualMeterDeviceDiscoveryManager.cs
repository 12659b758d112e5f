/*
 * Creates one virtual meter device for each XML orchestration scheme found in the configured
 * orchestration directory, and marks the start and end of this with a "discoverystatus"
 * description field. Each device is numbered from 1 in file-listing order, gets its own physical
 * resource manager, is initialised, and then loads its scheme by friendly name before it starts.
 * LoadPolicies loads an energy profile named after the device, unless its URN is missing or
 * unresolved.
 */
using System;
using System.IO;
using System.ServiceModel;
using DiscoveryManager;
using IoTWCFServiceLibrary;

using PhysicalResourceManager;

using VirtualMeterDevice.Properties;

public class VirtualMeterDeviceDiscoveryManager : DiscoveryManager.DiscoveryManager
{
    /// <summary>
    /// The directory is read once per instance from the application-scoped setting, which defaults
    /// to c:\eib.
    /// </summary>
    string m_directory = VirtualMeterDevice.Properties.Settings.Default.orchestrationdirectory;


    public VirtualMeterDeviceDiscoveryManager(string HydraID, string name, string vendor, string deviceURN)
        : base(HydraID, name, vendor, deviceURN)
    {

    }

    public override void DiscoverDevices()
    {
        // Create the meter devices_____________________________________________________________________

        AddCustomFieldInDescription("discoverystatus", "discoverystarted", "IoT");

        DirectoryInfo di = new DirectoryInfo(m_directory + "\\OrchestrationSchemes");

        // GetFiles gives no guaranteed order, so which file gets which device id can vary between
        // runs. An empty folder creates no devices, but discovery is still marked completed.
        FileInfo[] rgFiles = di.GetFiles("*.xml");
        int deviceid = 1;
        foreach (FileInfo fi in rgFiles)
        {
            // Only the extension is removed, whatever its case: "a.xml.b.XML" becomes "a.xml.b".
            // The scheme is later reloaded by FriendlyName + ".xml".
            string name = Path.GetFileNameWithoutExtension(fi.Name);
            CreateVirtualMeterDevice(deviceid, name, "SyraLio");
            deviceid++;
        }

        AddCustomFieldInDescription("discoverystatus", "discoverycompleted", "IoT");
    }

    public void CreateVirtualMeterDevice(int deviceid, string name, string vendor)
    {
        // Create a Virtual meter_________________________________________________________________
        try
        {
            // The device number becomes its IoT ID and remote address. Through SetVirtualMeterId
            // it also forms the web service path, for example "3/MeterDeviceWS" for the third
            // file.
            VirtualMeterDevice.VirtualMeterDevice meterDevice = new VirtualMeterDevice.VirtualMeterDevice(deviceid.ToString(), name, vendor, "urn:schemas-upnp-org:IoTdevice:meterdevice:1");
            meterDevice.SetVirtualMeterId(deviceid);

            meterDevice.m_remoteaddress = deviceid.ToString();

            PhysicalResourceManager.PhysicalResourceManager prm = new PhysicalResourceManager.PhysicalResourceManager();

            meterDevice.SetPhysicalResourceManager(prm);
            
            InitialiseResource(meterDevice);
            // DateTime.MinValue never equals today's date, so unless it is changed, the first
            // minute tick calls NewDay.
            meterDevice.m_currentdate = DateTime.MinValue;

            // The scheme is found only when FriendlyName matches the file name passed in.
            meterDevice.LoadOrchestrationScheme(m_directory + "\\OrchestrationSchemes\\" + meterDevice.FriendlyName + ".xml");
            meterDevice.Start();
            meterDevice.SetEventVariables("switchstatus");
        }
        catch (Exception ex)
        {
            // A failure is reported and discovery goes on; the failed device's number is not
            // reused.
            ReportError("Exception creating virtual switch:" + ex.Message);
        }
    }

    public override void Start()
    {
        StartDevice();
    }

    public override string CreateWS()
    {
        DiscoveryManagerWS discoveryWS = new DiscoveryManagerWS(this);
        InitiateWebService(discoveryWS, "IoTWCFServiceLibrary.IIoTDiscoveryManagerWSService", "VirtualMeterDeviceDiscoveryWS");
        return m_wsendpoint;
    }

    public override void LoadPolicies(IoT.IoTResource theResource, string energyprofiledirectory, string energypolicydirectory)
    {
        IoT.IoTDevice d = (IoT.IoTDevice)theResource;

        string deviceURN = d.DeviceURN;
        try
        {
            // The profile path is the given directory, a backslash, then the friendly name plus
            // ".xml".
            if (deviceURN != null && !deviceURN.Contains("unresolved"))
                d.EnergyService_SetEnergyProfileFromURL(energyprofiledirectory + "\\" + d.FriendlyName + ".xml");
        }
        catch (Exception ex)
        {
            ReportError("Energy Profile Load Exception:" + ex.Message);
        }
    }

}
