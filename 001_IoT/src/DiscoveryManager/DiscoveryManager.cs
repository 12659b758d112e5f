using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using IoT;

namespace DiscoveryManager
{
    /// <summary>
    /// An IoT device that creates other IoT resources and keeps them. Subclasses find or create the
    /// resources in DiscoverDevices, hand each one to InitialiseResource before starting it, and the
    /// manager stops or shuts them down on request.
    /// </summary>
    public class DiscoveryManager : IoT.IoTDevice
    {
        /// <summary>
        /// The resources handed to InitialiseResource and not yet stopped. Holding them here also
        /// keeps resources that the creator only had in a local variable alive until they are
        /// stopped.
        /// </summary>
        protected List<IoT.IoTResource> m_resources = new List<IoT.IoTResource>();
        private Object m_resourceslock = new Object();

        // constructor
        public DiscoveryManager(string IoTID, string name, string vendor, string deviceURN)
            : base(IoTID, name, vendor, deviceURN)
        {
        }

        /// <summary>
        /// Ready a resource created by the manager, before the resource is started: give it the
        /// manager's gateway and discovery mode, add its services, keep it and load its energy
        /// profile and policy.
        /// </summary>
        /// <param name="resource">the new resource</param>
        public virtual void InitialiseResource(IoT.IoTResource resource)
        {
            // the manager's gateway, which the resource has no setting for
            resource.SetGateway(GetGateway());

            // the discovery mode decides which services AddServices adds, so it goes first
            string discoverymode = GetCustomFieldFromDescription("discoverymode", "IoT");
            if (!String.IsNullOrEmpty(discoverymode))
                resource.SetDiscoveryMode(discoverymode);

            // the services, before the resource is started
            resource.AddServices();

            lock (m_resourceslock)
            {
                if (!m_resources.Contains(resource))
                    m_resources.Add(resource);
            }

            // energy profile and policy; nothing to load when neither directory is set
            string energyprofiledirectory = ConfigurationManager.AppSettings["energyprofiledirectory"];
            string energypolicydirectory = ConfigurationManager.AppSettings["energypolicydirectory"];
            if (energyprofiledirectory == null)
                energyprofiledirectory = "";
            if (energypolicydirectory == null)
                energypolicydirectory = "";

            if (energyprofiledirectory != "" || energypolicydirectory != "")
                LoadPolicies(resource, energyprofiledirectory, energypolicydirectory);
        }

        /// <summary>
        /// Load energy profile and policy of a resource: "&lt;FriendlyName&gt;.xml" in each
        /// directory, when the file exists. Errors are reported, not thrown.
        /// </summary>
        /// <param name="theResource">resource, an IoTDevice to have energy services</param>
        /// <param name="energyprofiledirectory">directory of energy profiles, "" for none</param>
        /// <param name="energypolicydirectory">directory of energy policies, "" for none</param>
        public virtual void LoadPolicies(IoT.IoTResource theResource, string energyprofiledirectory, string energypolicydirectory)
        {
            IoT.IoTDevice device = theResource as IoT.IoTDevice;
            if (device == null)
                return;

            try
            {
                if (!String.IsNullOrEmpty(energyprofiledirectory))
                {
                    string profile = Path.Combine(energyprofiledirectory, device.FriendlyName + ".xml");
                    if (File.Exists(profile))
                        device.EnergyService_SetEnergyProfileFromURL(profile);
                }

                if (!String.IsNullOrEmpty(energypolicydirectory))
                {
                    string policy = Path.Combine(energypolicydirectory, device.FriendlyName + ".xml");
                    if (File.Exists(policy))
                        device.EnergyService_SetDeviceEnergyPolicyFromURL(policy);
                }
            }
            catch (Exception ex)
            {
                ReportError("Energy Policy Load Exception:" + ex.Message);
            }
        }

        /// <summary>
        /// Stop resources and drop them from the manager.
        /// </summary>
        /// <param name="xpath">"" for every resource, else those whose device xml matches</param>
        public void StopResources(string xpath)
        {
            foreach (IoT.IoTResource resource in TakeResources(xpath))
            {
                StopResource(resource);
            }
        }

        /// <summary>
        /// Save the "shutdown" state of resources, which a resource reloads when created again,
        /// then stop them and drop them from the manager.
        /// </summary>
        /// <param name="xpath">"" for every resource, else those whose device xml matches</param>
        public void ShutDownDevices(string xpath)
        {
            foreach (IoT.IoTResource resource in TakeResources(xpath))
            {
                try
                {
                    resource.MemoryService_SaveState("shutdown");
                }
                catch (Exception ex)
                {
                    ReportError("Exception saving state of " + resource.FriendlyName + ":" + ex.Message);
                }
                StopResource(resource);
            }
        }

        /// <summary>
        /// Remove from the list and return the resources that match - internal
        /// </summary>
        /// <param name="xpath">"" (or null) for every resource, else an xpath on the device xml</param>
        /// <returns>the resources removed</returns>
        protected List<IoT.IoTResource> TakeResources(string xpath)
        {
            List<IoT.IoTResource> taken = new List<IoT.IoTResource>();
            lock (m_resourceslock)
            {
                foreach (IoT.IoTResource resource in m_resources)
                {
                    try
                    {
                        // GetIoTResourceXmlIfMatch gives null when nothing matches or the xpath fails
                        if (String.IsNullOrEmpty(xpath) || resource.GetIoTResourceXmlIfMatch(xpath) != null)
                            taken.Add(resource);
                    }
                    catch (Exception ex)
                    {
                        ReportError("Exception matching " + resource.FriendlyName + ":" + ex.Message);
                    }
                }
                foreach (IoT.IoTResource resource in taken)
                    m_resources.Remove(resource);
            }
            return taken;
        }

        /// <summary>
        /// Stop one resource, reporting errors - internal
        /// </summary>
        /// <param name="resource">resource to stop</param>
        protected void StopResource(IoT.IoTResource resource)
        {
            try
            {
                resource.Stop();
            }
            catch (Exception ex)
            {
                ReportError("Exception stopping " + resource.FriendlyName + ":" + ex.Message);
            }
            // stopped here, so a finalizer (VirtualMeterDevice's calls Stop) does not stop it again
            GC.SuppressFinalize(resource);
        }
    }
}
