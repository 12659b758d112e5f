using System;
using System.ServiceModel;
using System.ServiceModel.Description;
namespace IoT
{
    public class IoTDeviceWSHost
    {
        /// <summary>
        /// Only one host exists; calling StartService again replaces this reference without closing
        /// the earlier host.
        /// </summary>
        internal static ServiceHost myServiceHost = null;
        public static void StartService(Object theWS, string implementedContract, string stringbaseaddress, string binding)
        {
            Uri baseAddress = new Uri(stringbaseaddress);
            myServiceHost = new ServiceHost(theWS, baseAddress);
            // Present because ServiceHost adds this attribute by default; single instance mode is
            // required when a service object instance is passed in.
            ServiceBehaviorAttribute sb = myServiceHost.Description.Behaviors.Find<ServiceBehaviorAttribute>();
            sb.InstanceContextMode = InstanceContextMode.Single;

            if (binding == "BasicHttp")
            {
                BasicHttpBinding simpleBinding = new BasicHttpBinding();
                ServiceMetadataBehavior smd = new ServiceMetadataBehavior();
                smd.HttpGetEnabled = true;
                myServiceHost.Description.Behaviors.Add(smd);
                if (!string.IsNullOrEmpty(implementedContract))
                {
                    myServiceHost.AddServiceEndpoint(implementedContract, new BasicHttpBinding(), stringbaseaddress);
                    // The metadata endpoint is added only alongside a contract, under the base
                    // address plus "mex"; the address needs a trailing slash for that to read as a
                    // separate path.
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


        }
        internal static void StopService()
        {
            // Throws NullReferenceException if StartService never ran.
            if (myServiceHost.State != CommunicationState.Closed)
                myServiceHost.Close();
        }

    }
}
