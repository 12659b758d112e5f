/*
 * Models a sensor device on top of IoTResource. AddServices adds the base services plus a UPnP
 * sensor service whose actions are wired to the virtual SensorService_* handlers, and
 * InitiateSensorWSWebService exposes the same handlers over a WCF endpoint through
 * IoTSensorServiceWS. Start, Stop and StartDevice drive the device lifecycle and status text.
 * InitializeSensorProperty fills the sensor property and the field name that the observation value
 * handler reads. Most handlers here only log their name and return fixed text, while the
 * observation value comes from the device description.
 */
using System;
using System.Collections.Generic;
using PhysicalResourceManager;
using OpenSource.UPnP;
using OpenSource.UPnP.AV.RENDERER.CP;
using System.Configuration;
using Intel.Upnp.AV.CdsLibrary;
using PortableDeviceLib;
using System.ServiceModel;
using System.ServiceModel.Description;
using Intel.Dss.Service;
using Intel.Utilities;
using IoTNotifier;

namespace IoT
{
     public class IoTSensor : IoTResource
    {
         /// <summary>
         /// WCF service object wrapping this sensor, kept once hosting starts; m_sensorwsendpoint
         /// holds its base address.
         /// </summary>
         protected  Object m_sensorwebservice;
         protected string m_sensorwsendpoint;
         /// <summary>
         /// Filled by InitializeSensorProperty and null before that.
         /// </summary>
         protected IotProperty sensorProperty;
         /// <summary>
         /// Custom field name that SensorService_GetObservationValue reads from the 'IoT'
         /// description; InitializeSensorProperty sets it to 'Sensor', and a subclass can set
         /// another.
         /// </summary>
         protected string sensorFieldName = String.Empty;

         public IoTSensor()
         {
         }

         public IoTSensor(bool nativeupnp)
         {
             AssemblyResolver.HandleUnresolvedAssemblies();
             // Only the native UPnP case sets a default name, a 'Started' status and empty error
             // text; with false the constructor does nothing further.
             if (nativeupnp)
             {
                 FriendlyName = "Generic IoT UPnP Device";
                 IoTService_SetStatus("Started");
                 m_errormessage = "";
             }
         }

         public IoTSensor(string IoTID, string name, string vendor, string deviceURN) : base(IoTID, name, vendor, deviceURN)
         {
         }
         

         #region IoTResource Members

         public override void AddServices()
         {
            // Base services are added before the sensor service.
            base.AddServices();
            AddSensorService();
         }

         public virtual void SetInternalDevice(object thedevice)
         {
             m_internaldevice = thedevice;
         }

         public virtual object GetInternalDevice()
         {
             return m_internaldevice;
         }


         public virtual void SetPhysicalResourceManager(PhysicalResourceManager.PhysicalResourceManager themanager)
         {
             m_resourcemanager = themanager;
             // The link is two-way: the manager is handed this device back, so each side
             // references the other.
             m_resourcemanager.SetIoTDevice(this);
         }

         public virtual void Start()
         {
             // In 'silent' discovery mode Start neither starts the device nor changes the status.
             if (m_IoTservicediscoverymode != "silent")
             {
                 StartDevice();
                 IoTService_SetStatus("started");
             }
         }
         
        /// <summary>
        /// Unlike Start, Stop ignores the discovery mode, so a silent device still has its state
        /// saved and its status set to 'stopped'.
        /// </summary>
        public override void Stop()
        {
            base.StopDevice();
            MemoryService_SaveState("Stopped");
            IoTService_SetStatus("stopped");
            if (m_removehidsonstop) RemoveIoTID("");
        }

         public override void StartDevice()
         {
             base.StartDevice();
             // ToUpper makes the comparison case-insensitive, so 'yes' or 'Yes' also work; a
             // missing key skips web service creation.
             string thevalue = ConfigurationManager.AppSettings["IoTCreateWSImmediately"];
             if (thevalue != null && thevalue.ToUpper() == "YES")
                 CreateWS();//creates the webservice endpoint
         }

         public virtual void InitiateSensorWSWebService(string baseaddress, string binding)
         {
             // The service object wraps this sensor, so WCF calls land in the virtual
             // SensorService_* handlers and reach any subclass overrides.
             IoTWCFServiceLibrary.IoTSensorServiceWS iotSensorServiceWS = new IoTWCFServiceLibrary.IoTSensorServiceWS(this);
             IoTDeviceWSHost.StartService(iotSensorServiceWS, "IoTWCFServiceLibrary.IIoTSensorDevice_SensorServiceWSService", baseaddress, binding);
             m_sensorwebservice = iotSensorServiceWS;
             m_sensorwsendpoint = baseaddress;
             // The base address is stored as the 'sensorWSEndpoint' field of the 'IoT'
             // description, where GetCustomFieldFromDescription and the device web service's
             // GetProperty can read it.
             AddCustomFieldInDescription("sensorWSEndpoint",m_sensorwsendpoint,"IoT");   
             
         }
         #endregion

        #region SensorService

        public virtual void AddSensorService()
         {
             //add a new service

             Intel.Sample.DvSensorService SensorService = new Intel.Sample.DvSensorService();

             // Each UPnP action is bound to a virtual handler below, so subclasses change sensor
             // behaviour by overriding handlers rather than rewiring events.
             SensorService.External_GetIoTProperty += new Intel.Sample.DvSensorService.Delegate_GetIoTProperty(SensorService_GetIoTProperty);
             SensorService.External_GetMaxObservation += new Intel.Sample.DvSensorService.Delegate_GetMaxObservation(SensorService_GetMaxObservation);
             SensorService.External_GetMinObservation += new Intel.Sample.DvSensorService.Delegate_GetMinObservation(SensorService_GetMinObservation);
             SensorService.External_GetObservation += new Intel.Sample.DvSensorService.Delegate_GetObservation(SensorService_GetObservation);
             SensorService.External_GetObservationValue += new Intel.Sample.DvSensorService.Delegate_GetObservationValue(SensorService_GetObservationValue);
             SensorService.External_GetReportingThreshold += new Intel.Sample.DvSensorService.Delegate_GetReportingThreshold(SensorService_GetReportingThreshold);
             SensorService.External_SetReportingThreshold += new Intel.Sample.DvSensorService.Delegate_SetReportingThreshold(SensorService_SetReportingThreshold);

             // Registered only after every handler is attached, so no action is left unbound when
             // the service is added.
             AddService(SensorService);

         }

         public virtual void InitializeSensorProperty()
         {
             sensorProperty = new IotProperty();
             sensorProperty.TypeOf = new List<string> { "IoTSensor" };
             sensorProperty.Id = "IoTSensor";
             sensorProperty.Nspace = "http://iot.example/IoTSensor./properties";
             sensorProperty.Observations = new List<IotStateObservation>();
             sensorProperty.DataType = "xs:integer";

             sensorFieldName = "Sensor";
         }

         public virtual string SensorService_GetIoTProperty()
         {
             Console.WriteLine("SensorService_GetIoTProperty()");
             return "Sample String";
         }

         public virtual string SensorService_GetMaxObservation()
         {
             Console.WriteLine("SensorService_GetMaxObservation()");
             return "Sample String";
         }

         public virtual string SensorService_GetMinObservation()
         {
             Console.WriteLine("SensorService_GetMinObservation()");
             return "Sample string";
         }

         public virtual string SensorService_GetObservation()
         {
             Console.WriteLine("SensorService_GetObservation()");
             return "Sample String";
         }

         public virtual string SensorService_GetObservationValue()
         {           
             Console.WriteLine("SensorService_GetObservationValue()");
             // Returns whatever is stored under sensorFieldName, so a subclass updates the reading
             // by writing that field with AddCustomFieldInDescription.
             return GetCustomFieldFromDescription(sensorFieldName ,"IoT");
         }

         public virtual string SensorService_GetReportingThreshold()
         {
             Console.WriteLine("SensorService_GetReportingThreshold()");
             return "Sample String";
         }

         public virtual void SensorService_SetReportingThreshold(string reportingThreshold)
         {
             // Only logs the value; the threshold is not stored, and GetReportingThreshold keeps
             // returning fixed text.
             Console.WriteLine("SensorService_SetReportingThreshold(" + reportingThreshold.ToString() + ")");
         }

    #endregion
   }   
}
