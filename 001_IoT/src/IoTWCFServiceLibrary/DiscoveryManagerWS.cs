/*
 * Exposes a discovery manager over WCF: each contract operation forwards its argument unchanged to
 * the manager given at construction and adds no logic of its own.
 */
using System;
using System.ServiceModel;

namespace IoTWCFServiceLibrary
{
    /// <summary>
    /// One service instance serves every call, and all calls go to the same discovery manager.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class DiscoveryManagerWS : IIoTDiscoveryManagerWSService
    {
        private DiscoveryManager.DiscoveryManager m_discoverymanager;

        /// <summary>
        /// The manager has to be supplied when the single instance is created; a null one makes
        /// every call fault.
        /// </summary>
        public DiscoveryManagerWS(DiscoveryManager.DiscoveryManager theManager)
        {
            m_discoverymanager = theManager;
        }

        // Implementation

        public void DiscoverDevices()
        {
            m_discoverymanager.DiscoverDevices();
        }

        /// <summary>
        /// The xpath is passed on unchecked; per the contract, an empty string selects every
        /// resource.
        /// </summary>
        public void StopResources(string xpath)
        {
            m_discoverymanager.StopResources(xpath);
        }

        public void ShutDownDevices(string xpath)
        {
            m_discoverymanager.ShutDownDevices(xpath);
        }
    }
}
