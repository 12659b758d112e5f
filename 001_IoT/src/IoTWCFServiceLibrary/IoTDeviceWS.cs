/*
 * Exposes an IoTResource as a WCF service: each contract method forwards to the matching resource
 * method, and named properties are read and written as custom fields of the 'IoT' description.
 * GetIoTDeviceXML is the one method that turns a failure into a returned string rather than a
 * fault.
 */
using System;
using System.Linq;
using System.Xml;

namespace IoTWCFServiceLibrary
{
   using System.ServiceModel;
   using IoT;

   /// <summary>
   /// One instance serves every call for the resource it wraps, and exception details are included
   /// in the faults clients receive.
   /// </summary>
   [ServiceBehavior(InstanceContextMode=InstanceContextMode.Single, IncludeExceptionDetailInFaults=true)]
   public class IoTDeviceWS : IIoTDeviceWSService
   {
       private IoTResource m_IoTresource;

       public IoTDeviceWS(IoTResource theResource)
       {
           m_IoTresource = theResource;
       }

       #region IIoTDeviceService Members

       public string GetIoTID()
       {
           return m_IoTresource.IoTService_GetIoTID();
       }

       public string GetStatus()
       {
           return m_IoTresource.IoTService_GetStatus();
       }

       public string GetProperty(string Property)
       {
           // Property names share the 'IoT' field set with entries such as sensorWSEndpoint, so
           // this lookup also reads those.
           return m_IoTresource.GetCustomFieldFromDescription(Property,"IoT");
       }

       public bool GetHasError()
       {
           return m_IoTresource.IoTService_GetHasError();
       }

       public string GetErrorMessage()
       {
           return m_IoTresource.IoTService_GetErrorMessage();
       }

       public string GetPhysicalDiscoveryInfo()
       {
           return m_IoTresource.IoTService_GetDiscoveryInfo();
       }

       public string GetIoTDeviceXML()
       {
           XmlDocument doc = new XmlDocument();
           string retstring = "<noxml/>";
           try
           {
               // The root device XML bytes are parsed and returned as text; any failure is
               // reported to the resource and returned as an <error> element carrying the message.
               doc = m_IoTresource.GetXmlFromBytes(m_IoTresource.GetRootDeviceXML(null));
               retstring = doc.OuterXml;
           }
           catch (Exception ex)
           {
               m_IoTresource.ReportError("IoTWS:" + ex.Message);
               retstring = "<error>IoTWS:" + ex.Message + "</error>";
           }
           return retstring;
       }

       public string GetDACEndpoint() 
       {
           return m_IoTresource.GetDACEndpoint();
       }
           
       public void SetIoTID(string IoTID)
       {
           m_IoTresource.IoTService_SetIoTID(IoTID);
       }

       public void SetStatus(string Status)
       {
           m_IoTresource.IoTService_SetStatus(Status);
       }

       public void SetProperty(string Property, string Value)
       {
           m_IoTresource.AddCustomFieldInDescription(Property, Value,"IoT");
       }

       public void StartDevice()
       {
           m_IoTresource.Start();
       }

       public void StopDevice()
       {
           m_IoTresource.Stop();
       }

       #endregion
   }
}
