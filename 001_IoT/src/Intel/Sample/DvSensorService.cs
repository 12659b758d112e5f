using System;
using OpenSource.UPnP;

namespace Intel.Sample
{
	/// <summary>
	/// Used to create the Service object associated with UPnP Service DvSensorService.
	/// </summary>
	public class DvSensorService : IUPnPService
	{

		/// <summary>
		/// Owns the underlying UPnPService; every property, event and action below goes through it,
		/// so it is set first in the constructor and never replaced.
		/// </summary>
		private _DvSensorService _S;
		private OnStateVariableModifiedHandler observationModified = null;
		private OnStateVariableModifiedHandler observationValueModified = null;
		private OnStateVariableModifiedHandler maxObservationModified = null;
		private OnStateVariableModifiedHandler reportingThresholdModified = null;
		private OnStateVariableModifiedHandler iotPropertyModified = null;
		private OnStateVariableModifiedHandler minObservationModified = null;

		/// <summary>
		/// Version of the underlying UPnP service
		/// </summary>
		public double VERSION {get{ return double.Parse(_S.GetUPnPService().Version, System.Globalization.CultureInfo.InvariantCulture);}}
		
		/// <summary>
		/// Service type URN for DvSensorService
		/// </summary>
		public static string URN = "urn:schemas-upnp-org:service:sensorservice::1";


		/// <summary>
		/// Service DvSensorService Constructor
		/// </summary>
		public DvSensorService()
		{
			// The inner object must exist before any state variable lookup below, because the
			// UPnPService is only built inside its constructor.
			_S = new _DvSensorService(this);
			// Each sink is subscribed once here and only forwards the change to the matching
			// public event, so subscribers see the change and must read the new value from the
			// property.
			_S.GetUPnPService().GetStateVariableObject("Observation").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_Observation);
			_S.GetUPnPService().GetStateVariableObject("ObservationValue").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_ObservationValue);
			_S.GetUPnPService().GetStateVariableObject("MaxObservation").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_MaxObservation);
			_S.GetUPnPService().GetStateVariableObject("ReportingThreshold").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_ReportingThreshold);
			_S.GetUPnPService().GetStateVariableObject("IoTProperty").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_IoTProperty);
			_S.GetUPnPService().GetStateVariableObject("MinObservation").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_MinObservation);
			// These defaults all throw UPnPCustomException 800 until replaced; a caller assigns
			// the matching External_ field instead, which the inner dispatcher checks first.
			_S.Sink_GetIoTProperty = new Delegate_GetIoTProperty(GetIoTProperty);
			_S.Sink_GetMaxObservation = new Delegate_GetMaxObservation(GetMaxObservation);
			_S.Sink_GetMinObservation = new Delegate_GetMinObservation(GetMinObservation);
			_S.Sink_GetObservation = new Delegate_GetObservation(GetObservation);
			_S.Sink_GetObservationValue = new Delegate_GetObservationValue(GetObservationValue);
			_S.Sink_GetReportingThreshold = new Delegate_GetReportingThreshold(GetReportingThreshold);
			_S.Sink_SetReportingThreshold = new Delegate_SetReportingThreshold(SetReportingThreshold);
		}

		/// <summary>
		/// Service DvSensorService Constructor
		/// </summary>
		public DvSensorService(string ID):this()
		{
			// Runs after the parameterless constructor, so this overrides the service ID given in
			// BuildUPnPService.
			_S.GetUPnPService().ServiceID=ID;
		}

		/// <summary>
		/// Returns a reference to the UPnPService object that this object represents.
		/// This can be used to get access to the underlying UPnP features of
		/// the UPnP Service.
		/// </summary>
		/// <returns>Reference to the UPnPService associated with DvSensorService</returns>
		public UPnPService GetUPnPService()
		{
			return _S.GetUPnPService();
		}

		/// <summary>
		/// UPnPStateVariable Accumulator object associated with Observation
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_Observation
		{
			// The cast holds because BuildUPnPService creates every state variable as
			// UPnPModeratedStateVariable; after RemoveStateVariable_Observation the lookup no
			// longer finds the variable, so this and the other Observation members should not be
			// used.
			get { return (((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("Observation"))).Accumulator); }
			set { ((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("Observation"))).Accumulator = value; }
		}

		/// <summary>
		/// Double showing duration of moderation timer associated with Observation
		/// </summary>
		public double ModerationDuration_Observation
		{
			// The moderation period limits how often changes to Observation are evented to
			// subscribers; the same pattern repeats for each variable below.
			get { return (((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("Observation"))).ModerationPeriod); }
			set { ((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("Observation"))).ModerationPeriod = value; }
		}

		/// <summary>
		/// UPnPStateVariable Accumulator object associated with ObservationValue
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_ObservationValue
		{
			get { return (((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("ObservationValue"))).Accumulator); }
			set { ((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("ObservationValue"))).Accumulator = value; }
		}

		/// <summary>
		/// Double showing duration of moderation timer associated with ObservationValue
		/// </summary>
		public double ModerationDuration_ObservationValue
		{
			get { return (((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("ObservationValue"))).ModerationPeriod); }
			set { ((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("ObservationValue"))).ModerationPeriod = value; }
		}

		/// <summary>
		/// UPnPStateVariable Accumulator object associated with MaxObservation
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_MaxObservation
		{
			get { return (((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("MaxObservation"))).Accumulator); }
			set { ((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("MaxObservation"))).Accumulator = value; }
		}

		/// <summary>
		/// Double showing duration of moderation timer associated with MaxObservation
		/// </summary>
		public double ModerationDuration_MaxObservation
		{
			get { return (((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("MaxObservation"))).ModerationPeriod); }
			set { ((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("MaxObservation"))).ModerationPeriod = value; }
		}

		/// <summary>
		/// UPnPStateVariable Accumulator object associated with ReportingThreshold
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_ReportingThreshold
		{
			get { return (((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("ReportingThreshold"))).Accumulator); }
			set { ((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("ReportingThreshold"))).Accumulator = value; }
		}

		/// <summary>
		/// Double showing duration of moderation timer associated with ReportingThreshold
		/// </summary>
		public double ModerationDuration_ReportingThreshold
		{
			get { return (((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("ReportingThreshold"))).ModerationPeriod); }
			set { ((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("ReportingThreshold"))).ModerationPeriod = value; }
		}

		/// <summary>
		/// UPnPStateVariable Accumulator object associated with IoTProperty
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_IoTProperty
		{
			get { return (((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("IoTProperty"))).Accumulator); }
			set { ((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("IoTProperty"))).Accumulator = value; }
		}

		/// <summary>
		/// Double showing duration of moderation timer associated with IoTProperty
		/// </summary>
		public double ModerationDuration_IoTProperty
		{
			get { return (((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("IoTProperty"))).ModerationPeriod); }
			set { ((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("IoTProperty"))).ModerationPeriod = value; }
		}

		/// <summary>
		/// UPnPStateVariable Accumulator object associated with MinObservation
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_MinObservation
		{
			get { return (((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("MinObservation"))).Accumulator); }
			set { ((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("MinObservation"))).Accumulator = value; }
		}

		/// <summary>
		/// Double showing duration of moderation timer associated with MinObservation
		/// </summary>
		public double ModerationDuration_MinObservation
		{
			get { return (((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("MinObservation"))).ModerationPeriod); }
			set { ((UPnPModeratedStateVariable)(_S.GetUPnPService().GetStateVariableObject("MinObservation"))).ModerationPeriod = value; }
		}

		/// <summary>
		/// Event Delegate for modification of Observation.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_Observation
		{
			add
			{
				// Lock-free subscribe: read the current delegate, build the combined one, and
				// publish it only if no other thread replaced the field meanwhile; otherwise retry
				// with the fresh value. Delegates are immutable, so a lost race never drops a
				// handler.
				OnStateVariableModifiedHandler target, newValue, origValue;
				do
				{
					target = observationModified;
					newValue = (OnStateVariableModifiedHandler) Delegate.Combine(target, value);
					origValue = System.Threading.Interlocked.CompareExchange(ref observationModified, newValue, target);
				} while (origValue != target);
			}
			remove
			{
				// Same compare-and-swap loop as add; removing a handler that is not subscribed
				// leaves the list unchanged and ends after one pass.
				OnStateVariableModifiedHandler target, newValue, origValue;
				do
				{
					target = observationModified;
					newValue = (OnStateVariableModifiedHandler) Delegate.Remove(target, value);
					origValue = System.Threading.Interlocked.CompareExchange(ref observationModified, newValue, target);
				} while (origValue != target);
			}
		}

		/// <summary>
		/// Event Delegate for modification of ObservationValue.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_ObservationValue
		{
			add
			{
				OnStateVariableModifiedHandler target, newValue, origValue;
				do
				{
					target = observationValueModified;
					newValue = (OnStateVariableModifiedHandler) Delegate.Combine(target, value);
					origValue = System.Threading.Interlocked.CompareExchange(ref observationValueModified, newValue, target);
				} while (origValue != target);
			}
			remove
			{
				OnStateVariableModifiedHandler target, newValue, origValue;
				do
				{
					target = observationValueModified;
					newValue = (OnStateVariableModifiedHandler) Delegate.Remove(target, value);
					origValue = System.Threading.Interlocked.CompareExchange(ref observationValueModified, newValue, target);
				} while (origValue != target);
			}
		}

		/// <summary>
		/// Event Delegate for modification of MaxObservation.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_MaxObservation
		{
			add
			{
				OnStateVariableModifiedHandler target, newValue, origValue;
				do
				{
					target = maxObservationModified;
					newValue = (OnStateVariableModifiedHandler) Delegate.Combine(target, value);
					origValue = System.Threading.Interlocked.CompareExchange(ref maxObservationModified, newValue, target);
				} while (origValue != target);
			}
			remove
			{
				OnStateVariableModifiedHandler target, newValue, origValue;
				do
				{
					target = maxObservationModified;
					newValue = (OnStateVariableModifiedHandler) Delegate.Remove(target, value);
					origValue = System.Threading.Interlocked.CompareExchange(ref maxObservationModified, newValue, target);
				} while (origValue != target);
			}
		}

		/// <summary>
		/// Event Delegate for modification of ReportingThreshold.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_ReportingThreshold
		{
			add
			{
				OnStateVariableModifiedHandler target, newValue, origValue;
				do
				{
					target = reportingThresholdModified;
					newValue = (OnStateVariableModifiedHandler) Delegate.Combine(target, value);
					origValue = System.Threading.Interlocked.CompareExchange(ref reportingThresholdModified, newValue, target);
				} while (origValue != target);
			}
			remove
			{
				OnStateVariableModifiedHandler target, newValue, origValue;
				do
				{
					target = reportingThresholdModified;
					newValue = (OnStateVariableModifiedHandler) Delegate.Remove(target, value);
					origValue = System.Threading.Interlocked.CompareExchange(ref reportingThresholdModified, newValue, target);
				} while (origValue != target);
			}
		}

		/// <summary>
		/// Event Delegate for modification of IoTProperty.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_IoTProperty
		{
			add
			{
				OnStateVariableModifiedHandler target, newValue, origValue;
				do
				{
					target = iotPropertyModified;
					newValue = (OnStateVariableModifiedHandler) Delegate.Combine(target, value);
					origValue = System.Threading.Interlocked.CompareExchange(ref iotPropertyModified, newValue, target);
				} while (origValue != target);
			}
			remove
			{
				OnStateVariableModifiedHandler target, newValue, origValue;
				do
				{
					target = iotPropertyModified;
					newValue = (OnStateVariableModifiedHandler) Delegate.Remove(target, value);
					origValue = System.Threading.Interlocked.CompareExchange(ref iotPropertyModified, newValue, target);
				} while (origValue != target);
			}
		}

		/// <summary>
		/// Event Delegate for modification of MinObservation.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_MinObservation
		{
			add
			{
				OnStateVariableModifiedHandler target, newValue, origValue;
				do
				{
					target = minObservationModified;
					newValue = (OnStateVariableModifiedHandler) Delegate.Combine(target, value);
					origValue = System.Threading.Interlocked.CompareExchange(ref minObservationModified, newValue, target);
				} while (origValue != target);
			}
			remove
			{
				OnStateVariableModifiedHandler target, newValue, origValue;
				do
				{
					target = minObservationModified;
					newValue = (OnStateVariableModifiedHandler) Delegate.Remove(target, value);
					origValue = System.Threading.Interlocked.CompareExchange(ref minObservationModified, newValue, target);
				} while (origValue != target);
			}
		}

		/// <summary>
		/// Getter/Setter for UPnP StateVariable "Observation"
		/// </summary>
		public string Observation
		{
			get
			{
				// The variable is declared as System.String, so the cast holds; the value can be
				// null before anything has been set.
				return ((string)(_S.GetStateVariable("Observation")));
			}
			set
			{
				 // Setting the value triggers OnModified on the state variable, which raises
				 // OnStateVariableModified_Observation.
				 _S.SetStateVariable("Observation", value);
			}
		}

		/// <summary>
		/// Getter/Setter for UPnP StateVariable "ObservationValue"
		/// </summary>
		public string ObservationValue
		{
			get
			{
				return ((string)(_S.GetStateVariable("ObservationValue")));
			}
			set
			{
				 _S.SetStateVariable("ObservationValue", value);
			}
		}

		/// <summary>
		/// Getter/Setter for UPnP StateVariable "MaxObservation"
		/// </summary>
		public string MaxObservation
		{
			get
			{
				return ((string)(_S.GetStateVariable("MaxObservation")));
			}
			set
			{
				 _S.SetStateVariable("MaxObservation", value);
			}
		}

		/// <summary>
		/// Getter/Setter for UPnP StateVariable "ReportingThreshold"
		/// </summary>
		public string ReportingThreshold
		{
			get
			{
				return ((string)(_S.GetStateVariable("ReportingThreshold")));
			}
			set
			{
				 _S.SetStateVariable("ReportingThreshold", value);
			}
		}

		/// <summary>
		/// Getter/Setter for UPnP StateVariable "IoTProperty"
		/// </summary>
		public string IoTProperty
		{
			get
			{
				return ((string)(_S.GetStateVariable("IoTProperty")));
			}
			set
			{
				 _S.SetStateVariable("IoTProperty", value);
			}
		}

		/// <summary>
		/// Getter/Setter for UPnP StateVariable "MinObservation"
		/// </summary>
		public string MinObservation
		{
			get
			{
				return ((string)(_S.GetStateVariable("MinObservation")));
			}
			set
			{
				 _S.SetStateVariable("MinObservation", value);
			}
		}

		/// <summary>
		/// Removes the Observation state variable from the UPnPService object
		/// </summary>
		public void RemoveStateVariable_Observation()
		{
			// Removes only the state variable; the GetObservation action still exists and needs
			// RemoveAction_GetObservation separately.
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("Observation"));
		}

		/// <summary>
		/// Removes the ObservationValue state variable from the UPnPService object
		/// </summary>
		public void RemoveStateVariable_ObservationValue()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("ObservationValue"));
		}

		/// <summary>
		/// Removes the MaxObservation state variable from the UPnPService object
		/// </summary>
		public void RemoveStateVariable_MaxObservation()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("MaxObservation"));
		}

		/// <summary>
		/// Removes the ReportingThreshold state variable from the UPnPService object
		/// </summary>
		public void RemoveStateVariable_ReportingThreshold()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("ReportingThreshold"));
		}

		/// <summary>
		/// Removes the IoTProperty state variable from the UPnPService object
		/// </summary>
		public void RemoveStateVariable_IoTProperty()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("IoTProperty"));
		}

		/// <summary>
		/// Removes the MinObservation state variable from the UPnPService object
		/// </summary>
		public void RemoveStateVariable_MinObservation()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("MinObservation"));
		}
		/// <summary>
		/// Removes the GetIoTProperty action from the UPnPService object
		/// </summary>
		public void RemoveAction_GetIoTProperty()
		{
			_S.GetUPnPService().RemoveMethod("GetIoTProperty");
		}

		/// <summary>
		/// Removes the GetMaxObservation action from the UPnPService object
		/// </summary>
		public void RemoveAction_GetMaxObservation()
		{
			_S.GetUPnPService().RemoveMethod("GetMaxObservation");
		}

		/// <summary>
		/// Removes the GetMinObservation action from the UPnPService object
		/// </summary>
		public void RemoveAction_GetMinObservation()
		{
			_S.GetUPnPService().RemoveMethod("GetMinObservation");
		}

		/// <summary>
		/// Removes the GetObservation action from the UPnPService object
		/// </summary>
		public void RemoveAction_GetObservation()
		{
			_S.GetUPnPService().RemoveMethod("GetObservation");
		}

		/// <summary>
		/// Removes the GetObservationValue action from the UPnPService object
		/// </summary>
		public void RemoveAction_GetObservationValue()
		{
			_S.GetUPnPService().RemoveMethod("GetObservationValue");
		}

		/// <summary>
		/// Removes the GetReportingThreshold action from the UPnPService object
		/// </summary>
		public void RemoveAction_GetReportingThreshold()
		{
			_S.GetUPnPService().RemoveMethod("GetReportingThreshold");
		}

		/// <summary>
		/// Removes the SetReportingThreshold action from the UPnPService object
		/// </summary>
		public void RemoveAction_SetReportingThreshold()
		{
			_S.GetUPnPService().RemoveMethod("SetReportingThreshold");
		}
		/// <summary>
		/// A Delegate for the external implementation of the "GetIoTProperty" method
		/// </summary>
		public Delegate_GetIoTProperty External_GetIoTProperty = null;

		/// <summary>
		/// A Delegate for the external implementation of the "GetMaxObservation" method
		/// </summary>
		public Delegate_GetMaxObservation External_GetMaxObservation = null;

		/// <summary>
		/// A Delegate for the external implementation of the "GetMinObservation" method
		/// </summary>
		public Delegate_GetMinObservation External_GetMinObservation = null;

		/// <summary>
		/// A Delegate for the external implementation of the "GetObservation" method
		/// </summary>
		public Delegate_GetObservation External_GetObservation = null;

		/// <summary>
		/// A Delegate for the external implementation of the "GetObservationValue" method
		/// </summary>
		public Delegate_GetObservationValue External_GetObservationValue = null;

		/// <summary>
		/// A Delegate for the external implementation of the "GetReportingThreshold" method
		/// </summary>
		public Delegate_GetReportingThreshold External_GetReportingThreshold = null;

		/// <summary>
		/// A Delegate for the external implementation of the "SetReportingThreshold" method
		/// </summary>
		public Delegate_SetReportingThreshold External_SetReportingThreshold = null;

		
		/// <summary>
		/// Returns the endpoint of the client making the current action call, so it only gives a
		/// meaningful result while a UPnP action is being handled.
		/// </summary>
		public System.Net.IPEndPoint GetCaller()
		{
			return(_S.GetUPnPService().GetCaller());
		}
		public System.Net.IPEndPoint GetReceiver()
		{
			return(_S.GetUPnPService().GetReceiver());
		}
		

		/// <summary>
		/// Delegate for EventModifiedHandler definition.
		///</summary>
		public delegate void OnStateVariableModifiedHandler(DvSensorService sender);

		
		/// <summary>
		/// Delegate for method: GetIoTProperty, as a string.  You may assign a method to the
		/// matching External_ field to process this UPnP Method call.
		/// </summary>
		/// <returns>iotProperty</returns>
		public delegate string Delegate_GetIoTProperty();
		
		/// <summary>
		/// Delegate for method: GetMaxObservation, as a string.  You may assign a method to the
		/// matching External_ field to process this UPnP Method call.
		/// </summary>
		/// <returns>maxObservation</returns>
		public delegate string Delegate_GetMaxObservation();
		
		/// <summary>
		/// Delegate for method: GetMinObservation, as a string.  You may assign a method to the
		/// matching External_ field to process this UPnP Method call.
		/// </summary>
		/// <returns>minObservation</returns>
		public delegate string Delegate_GetMinObservation();
		
		/// <summary>
		/// Delegate for method: GetObservation, as a string.  You may assign a method to the
		/// matching External_ field to process this UPnP Method call.
		/// </summary>
		/// <returns>observation</returns>
		public delegate string Delegate_GetObservation();
		
		/// <summary>
		/// Delegate for method: GetObservationValue, as a string.  You may assign a method to the
		/// matching External_ field to process this UPnP Method call.
		/// </summary>
		/// <returns>observationValue</returns>
		public delegate string Delegate_GetObservationValue();
		
		/// <summary>
		/// Delegate for method: GetReportingThreshold, as a string.  You may assign a method to the
		/// matching External_ field to process this UPnP Method call.
		/// </summary>
		/// <returns>reportingThreshold</returns>
		public delegate string Delegate_GetReportingThreshold();
		
		/// <summary>
		/// Delegate for method: SetReportingThreshold.  You may assign a method to the
		/// matching External_ field to process this UPnP Method call.
		/// </summary>
		public delegate void Delegate_SetReportingThreshold(string reportingThreshold);


		/// <summary>
		/// Invoked when the Sink receives an EventedStateVariableModified event for
		/// the Observation state variable.  If you want to hook any custom logic when
		/// this event is received, hook this event handler.
		/// </summary>
		private void OnModifiedSink_Observation(UPnPStateVariable sender, object NewValue)
		{
			// The field is copied to a local first, so a handler removed on another thread between
			// the check and the call can't leave it null here.
			OnStateVariableModifiedHandler handler = observationModified;
			if (handler!=null)
			{
				handler(this);
			}
		}

		/// <summary>
		/// Invoked when the Sink receives an EventedStateVariableModified event for
		/// the ObservationValue state variable.  If you want to hook any custom logic when
		/// this event is received, hook this event handler.
		/// </summary>
		private void OnModifiedSink_ObservationValue(UPnPStateVariable sender, object NewValue)
		{
			if (observationValueModified!=null)
			{
				observationValueModified(this);
			}
		}

		/// <summary>
		/// Invoked when the Sink receives an EventedStateVariableModified event for
		/// the MaxObservation state variable.  If you want to hook any custom logic when
		/// this event is received, hook this event handler.
		/// </summary>
		private void OnModifiedSink_MaxObservation(UPnPStateVariable sender, object NewValue)
		{
			if (maxObservationModified!=null)
			{
				maxObservationModified(this);
			}
		}

		/// <summary>
		/// Invoked when the Sink receives an EventedStateVariableModified event for
		/// the ReportingThreshold state variable.  If you want to hook any custom logic when
		/// this event is received, hook this event handler.
		/// </summary>
		private void OnModifiedSink_ReportingThreshold(UPnPStateVariable sender, object NewValue)
		{
			if (reportingThresholdModified!=null)
			{
				reportingThresholdModified(this);
			}
		}

		/// <summary>
		/// Invoked when the Sink receives an EventedStateVariableModified event for
		/// the IoTProperty state variable.  If you want to hook any custom logic when
		/// this event is received, hook this event handler.
		/// </summary>
		private void OnModifiedSink_IoTProperty(UPnPStateVariable sender, object NewValue)
		{
			if (iotPropertyModified!=null)
			{
				iotPropertyModified(this);
			}
		}

		/// <summary>
		/// Invoked when the Sink receives an EventedStateVariableModified event for
		/// the MinObservation state variable.  If you want to hook any custom logic when
		/// this event is received, hook this event handler.
		/// </summary>
		private void OnModifiedSink_MinObservation(UPnPStateVariable sender, object NewValue)
		{
			if (minObservationModified!=null)
			{
				minObservationModified(this);
			}
		}

		/// <summary>
		/// Invoked when the Sink receives an Action invokation for
		/// the GetIoTProperty.  This method is not implemented.
		/// </summary>
		/// <returns>iotProperty</returns>
		public string GetIoTProperty()
		{
			// Code 800 is raised as a UPnP fault to the calling client; assigning
			// External_GetIoTProperty bypasses this method entirely.
			throw(new UPnPCustomException(800,"This method has not been completely implemented..."));
		}

		/// <summary>
		/// Invoked when the Sink receives an Action invokation for
		/// the GetMaxObservation.  This method is not implemented.
		/// </summary>
		/// <returns>maxObservation</returns>
		public string GetMaxObservation()
		{
			throw(new UPnPCustomException(800,"This method has not been completely implemented..."));
		}

		/// <summary>
		/// Invoked when the Sink receives an Action invokation for
		/// the GetMinObservation.  This method is not implemented.
		/// </summary>
		/// <returns>minObservation</returns>
		public string GetMinObservation()
		{
			throw(new UPnPCustomException(800,"This method has not been completely implemented..."));
		}

		/// <summary>
		/// Invoked when the Sink receives an Action invokation for
		/// the GetObservation.  This method is not implemented.
		/// </summary>
		/// <returns>observation</returns>
		public string GetObservation()
		{
			throw(new UPnPCustomException(800,"This method has not been completely implemented..."));
		}

		/// <summary>
		/// Invoked when the Sink receives an Action invokation for
		/// the GetObservationValue.  This method is not implemented.
		/// </summary>
		/// <returns>observationValue</returns>
		public string GetObservationValue()
		{
			throw(new UPnPCustomException(800,"This method has not been completely implemented..."));
		}

		/// <summary>
		/// Invoked when the Sink receives an Action invokation for
		/// the GetReportingThreshold.  This method is not implemented.
		/// </summary>
		/// <returns>reportingThreshold</returns>
		public string GetReportingThreshold()
		{
			throw(new UPnPCustomException(800,"This method has not been completely implemented..."));
		}

		/// <summary>
		/// Invoked when the Sink receives an Action invokation for
		/// the SetReportingThreshold.  This method is not implemented.
		/// </summary>
		public void SetReportingThreshold(System.String reportingThreshold)
		{
			// Because this throws, remote clients cannot change ReportingThreshold unless
			// External_SetReportingThreshold is assigned.
			throw(new UPnPCustomException(800,"This method has not been completely implemented..."));
		}

		//
		// This class is used internally by the framework
		//
		class _DvSensorService
		{
			private UPnPService S = null;

			
			/// <summary>
			/// A delegate variable pointing to the "GetIoTProperty" method handler on the sink implementing the service.
			/// </summary>
			public DvSensorService.Delegate_GetIoTProperty Sink_GetIoTProperty;
			
			/// <summary>
			/// A delegate variable pointing to the "GetMaxObservation" method handler on the sink implementing the service.
			/// </summary>
			public DvSensorService.Delegate_GetMaxObservation Sink_GetMaxObservation;
			
			/// <summary>
			/// A delegate variable pointing to the "GetMinObservation" method handler on the sink implementing the service.
			/// </summary>
			public DvSensorService.Delegate_GetMinObservation Sink_GetMinObservation;
			
			/// <summary>
			/// A delegate variable pointing to the "GetObservation" method handler on the sink implementing the service.
			/// </summary>
			public DvSensorService.Delegate_GetObservation Sink_GetObservation;
			
			/// <summary>
			/// A delegate variable pointing to the "GetObservationValue" method handler on the sink implementing the service.
			/// </summary>
			public DvSensorService.Delegate_GetObservationValue Sink_GetObservationValue;
			
			/// <summary>
			/// A delegate variable pointing to the "GetReportingThreshold" method handler on the sink implementing the service.
			/// </summary>
			public DvSensorService.Delegate_GetReportingThreshold Sink_GetReportingThreshold;
			
			/// <summary>
			/// A delegate variable pointing to the "SetReportingThreshold" method handler on the sink implementing the service.
			/// </summary>
			public DvSensorService.Delegate_SetReportingThreshold Sink_SetReportingThreshold;


			/// <summary>
			/// Back-reference used to check the External_ overrides at call time, so assigning one
			/// after construction still takes effect.
			/// </summary>
			private DvSensorService Outer = null;
			internal _DvSensorService(DvSensorService n)
			{
				Outer = n;
				S = BuildUPnPService();
			}

			public UPnPService GetUPnPService()
			{
				return(S);
			}
			public void SetStateVariable(String VarName, Object VarValue)
			{
				S.SetStateVariable(VarName, VarValue);
			}
			public Object GetStateVariable(String VarName)
			{
				return(S.GetStateVariable(VarName));
			}
			protected UPnPService BuildUPnPService()
			{
				//
				// Construct the StateVariables array
				//
				UPnPStateVariable[] __StateVars = new UPnPStateVariable[6];
				// The false flag marks each variable as not sending events; the ModifiedHandler
				// sinks are still raised locally.
				__StateVars[0] = new UPnPModeratedStateVariable("Observation", typeof(System.String), false);
				__StateVars[0].AddAssociation("GetObservation","observation");
				__StateVars[1] = new UPnPModeratedStateVariable("ObservationValue", typeof(System.String), false);
				__StateVars[1].AddAssociation("GetObservationValue","observationValue");
				__StateVars[2] = new UPnPModeratedStateVariable("MaxObservation", typeof(System.String), false);
				__StateVars[2].AddAssociation("GetMaxObservation","maxObservation");
				__StateVars[3] = new UPnPModeratedStateVariable("ReportingThreshold", typeof(System.String), false);
				__StateVars[3].AddAssociation("GetReportingThreshold","reportingThreshold");
				// ReportingThreshold backs both the get and the set action's argument, so both
				// share its type.
				__StateVars[3].AddAssociation("SetReportingThreshold","reportingThreshold");
				__StateVars[4] = new UPnPModeratedStateVariable("IoTProperty", typeof(System.String), false);
				__StateVars[4].AddAssociation("GetIoTProperty","iotProperty");
				__StateVars[5] = new UPnPModeratedStateVariable("MinObservation", typeof(System.String), false);
				__StateVars[5].AddAssociation("GetMinObservation","minObservation");

				//
				// Construct the Service (pass to it the UPnPStateVariables and Actions)
				//
				UPnPService S = new UPnPService(1, "urn:upnp-org:serviceId:sensorservice:1", "urn:schemas-upnp-org:service:sensorservice::1", true, this);
				// All state variables are added before AddMethod, since the methods' arguments are
				// bound through the associations set above.
				for(int i=0;i<__StateVars.Length;++i)
				{
					S.AddStateVariable(__StateVars[i]);
				}
				
				// Each name must match a public method of this class; the return argument names
				// come from the ReturnArgument attributes.
				S.AddMethod("GetIoTProperty");
				S.AddMethod("GetMaxObservation");
				S.AddMethod("GetMinObservation");
				S.AddMethod("GetObservation");
				S.AddMethod("GetObservationValue");
				S.AddMethod("GetReportingThreshold");
				S.AddMethod("SetReportingThreshold");

				return(S);
			}
			

			[ReturnArgument("iotProperty")]
			public System.String GetIoTProperty()
			{
				Object RetObj = null;
				// The External_ field is read on every call, so it wins over the default sink
				// whenever it is set.
				if (Outer.External_GetIoTProperty!=null)
				{
					RetObj = Outer.External_GetIoTProperty();
				}
				else
				{
					RetObj = Sink_GetIoTProperty();
				}

				// The cast holds because the External_ delegate and the default sink both return
				// string.
				return((System.String)RetObj);
			}

			[ReturnArgument("maxObservation")]
			public System.String GetMaxObservation()
			{
				Object RetObj = null;
				if (Outer.External_GetMaxObservation!=null)
				{
					RetObj = Outer.External_GetMaxObservation();
				}
				else
				{
					RetObj = Sink_GetMaxObservation();
				}

				return((System.String)RetObj);
			}

			[ReturnArgument("minObservation")]
			public System.String GetMinObservation()
			{
				Object RetObj = null;
				if (Outer.External_GetMinObservation!=null)
				{
					RetObj = Outer.External_GetMinObservation();
				}
				else
				{
					RetObj = Sink_GetMinObservation();
				}

				return((System.String)RetObj);
			}

			[ReturnArgument("observation")]
			public System.String GetObservation()
			{
				Object RetObj = null;
				if (Outer.External_GetObservation!=null)
				{
					RetObj = Outer.External_GetObservation();
				}
				else
				{
					RetObj = Sink_GetObservation();
				}

				return((System.String)RetObj);
			}

			[ReturnArgument("observationValue")]
			public System.String GetObservationValue()
			{
				Object RetObj = null;
				if (Outer.External_GetObservationValue!=null)
				{
					RetObj = Outer.External_GetObservationValue();
				}
				else
				{
					RetObj = Sink_GetObservationValue();
				}

				return((System.String)RetObj);
			}

			[ReturnArgument("reportingThreshold")]
			public System.String GetReportingThreshold()
			{
				Object RetObj = null;
				if (Outer.External_GetReportingThreshold!=null)
				{
					RetObj = Outer.External_GetReportingThreshold();
				}
				else
				{
					RetObj = Sink_GetReportingThreshold();
				}

				return((System.String)RetObj);
			}

			public void SetReportingThreshold(System.String reportingThreshold)
			{
				if (Outer.External_SetReportingThreshold!=null)
				{
					Outer.External_SetReportingThreshold(reportingThreshold);
				}
				else
				{
					Sink_SetReportingThreshold(reportingThreshold);
				}
			}
		}
	}
}
