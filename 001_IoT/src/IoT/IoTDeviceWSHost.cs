/*
 * Runs a given web service object under WCF and keeps its open host in a shared dictionary, keyed
 * by that object, so it can be stopped later. StartService builds and opens the host, adding
 * metadata and endpoints only for "BasicHttp", then records it; StopService finds the host and
 * closes or aborts it.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
namespace IoT
{
    public class IoTDeviceWSHost
    {
        /// <summary>
        /// The open hosts, one per web service object, so each device stops its own.
        /// </summary>
        internal static Dictionary<Object, ServiceHost> myServiceHosts = new Dictionary<Object, ServiceHost>();
        public static void StartService(Object theWS, string implementedContract, string stringbaseaddress, string binding)
        {
            Uri baseAddress = new Uri(stringbaseaddress);
            ServiceHost myServiceHost = new ServiceHost(theWS, baseAddress);
            ServiceBehaviorAttribute sb = myServiceHost.Description.Behaviors.Find<ServiceBehaviorAttribute>();
            // A host built from an existing object instance requires single-instance mode.
            sb.InstanceContextMode = InstanceContextMode.Single;

            if (binding == "BasicHttp")
            {
                ServiceMetadataBehavior smd = new ServiceMetadataBehavior();
                smd.HttpGetEnabled = true;
                myServiceHost.Description.Behaviors.Add(smd);
                if (!string.IsNullOrEmpty(implementedContract))
                {
                    myServiceHost.AddServiceEndpoint(implementedContract, new BasicHttpBinding(), stringbaseaddress);
                    myServiceHost.AddServiceEndpoint(typeof(IMetadataExchange), MetadataExchangeBindings.CreateMexHttpBinding(), stringbaseaddress + "mex");
                }
            }
            else if (binding == "WebHttp")
            {
            }
            else if (binding == "WSHttp")
            {
            }
            myServiceHost.Open();
            lock (myServiceHosts)
            {
                // The indexer replaces any earlier host for the same object instead of throwing.
                myServiceHosts[theWS] = myServiceHost;
            }


        }
        internal static void StopService(Object theWS)
        {
            ServiceHost myServiceHost;
            lock (myServiceHosts)
            {
                if (!myServiceHosts.TryGetValue(theWS, out myServiceHost))
                    return;
            }
            // A faulted host can only be aborted, because Close would throw.
            if (myServiceHost.State == CommunicationState.Faulted)
                myServiceHost.Abort();
            else if (myServiceHost.State != CommunicationState.Closed)
                myServiceHost.Close();
        }

    }
}
