/*
 * Exposes a UPnP device service with 14 state variables and 21 actions, all declared when the
 * nested _DvIoTService builds its UPnPService and passes itself to that object's constructor. The
 * outer class wraps that service. Typed properties read and write state variables by name, the
 * Accumulator_ and ModerationDuration_ properties tune each moderated variable, and the
 * RemoveStateVariable_ and RemoveAction_ methods prune what the service declares. Each action
 * method on _DvIoTService calls the matching public External_ delegate if one is set. Otherwise it
 * calls the outer method of the same name through a Sink_ delegate bound in the constructor. The
 * library's OnModified event for every variable is forwarded to a per-variable event that passes
 * only the sender.
 */
using System;
using System.Net;
using OpenSource.UPnP;

namespace IoT
{
	/// <summary>
	/// All service state lives in the UPnPService held by _S. This class keeps only subscriber
	/// lists and action hooks, so two instances build two independent services.
	/// </summary>
	public class DvIoTService : IUPnPService
	{
		/// <summary>
		/// Assigned first in the constructor and never reassigned. Every property, event sink and
		/// removal method below reaches the service through it, so the constructor's
		/// GetStateVariableObject calls would throw NullReferenceException if they ran before this
		/// field was set.
		/// </summary>
		private _DvIoTService _S;
		/// <summary>
		/// Backing fields for the modification events below, one per state variable. Null means no
		/// subscribers. Each field holds an immutable multicast delegate that the add and remove
		/// accessors replace whole rather than edit in place.
		/// </summary>
		private DvIoTService.OnStateVariableModifiedHandler ModifiedHandler_IoTWSEndpoint=null;
		private DvIoTService.OnStateVariableModifiedHandler ModifiedHandler_Property=null;
		private DvIoTService.OnStateVariableModifiedHandler ModifiedHandler_WSDL=null;
		private DvIoTService.OnStateVariableModifiedHandler ModifiedHandler_DiscoveryInfo=null;
		private DvIoTService.OnStateVariableModifiedHandler ModifiedHandler_SecurityInfo=null;
		private DvIoTService.OnStateVariableModifiedHandler ModifiedHandler_UDN=null;
		private DvIoTService.OnStateVariableModifiedHandler ModifiedHandler_IoTID=null;
		private DvIoTService.OnStateVariableModifiedHandler ModifiedHandler_DACEndpoint=null;
		private DvIoTService.OnStateVariableModifiedHandler ModifiedHandler_Status=null;
		private DvIoTService.OnStateVariableModifiedHandler ModifiedHandler_ResolveMessage=null;
		private DvIoTService.OnStateVariableModifiedHandler ModifiedHandler_PropertyValue=null;
		private DvIoTService.OnStateVariableModifiedHandler ModifiedHandler_WSEndpoint=null;
		private DvIoTService.OnStateVariableModifiedHandler ModifiedHandler_ErrorMessage=null;
		private DvIoTService.OnStateVariableModifiedHandler ModifiedHandler_HasError=null;
		/// <summary>
		/// Parsed with the invariant culture so a version string such as "1.0" yields 1.0 on any
		/// machine, whatever its decimal separator. A version string that is not a number makes
		/// Double.Parse throw FormatException on every read.
		/// </summary>
		public double VERSION
		{
			get
			{
				return(System.Double.Parse(_S.GetUPnPService().Version, System.Globalization.CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// Raised by OnModifiedSink_IoTWSEndpoint whenever the library reports a change to the
		/// IoTWSEndpoint variable. Handlers receive this object and must read the IoTWSEndpoint
		/// property to learn the new value.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_IoTWSEndpoint
		{
			// Allow the reporting of modifications to state variables.
			add
			{
				// Lock-free subscribe: read the current list, build a new combined delegate, and
				// publish it only if the field still holds the list that was read.
				OnStateVariableModifiedHandler H = ModifiedHandler_IoTWSEndpoint;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					// Delegate.Combine with a null OldValue returns value itself, so the first
					// subscriber becomes the whole list.
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Combine(OldValue, value);
					// CompareExchange stores NewValue only if the field still equals OldValue, and
					// it returns whatever the field held. Example: threads adding A and B both
					// read null. A stores A, then B's exchange returns A rather than null, so B
					// loops, combines from A and stores A+B instead of losing A.
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_IoTWSEndpoint, NewValue, OldValue);
				} while(H != OldValue);
			}

			remove
			{
				// Same retry loop as add, but built on Delegate.Remove. Remove drops the last
				// occurrence of value from the invocation list. Removing a handler that was never
				// added leaves the list as it was, and removing the only handler leaves null.
				OnStateVariableModifiedHandler H = ModifiedHandler_IoTWSEndpoint;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Remove(OldValue, value);
					// A failed exchange means another thread changed the list after it was read.
					// The loop then recomputes the removal against the list now in the field, so
					// neither change is lost.
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_IoTWSEndpoint, NewValue, OldValue);
				} while(H != OldValue);
			}
		}

		/// <summary>
		/// Same compare-and-swap accessors as OnStateVariableModified_IoTWSEndpoint, acting on
		/// ModifiedHandler_Property. It is raised by OnModifiedSink_Property.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_Property
		{
			// Allow the reporting of modifications to state variables.
			add
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_Property;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Combine(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_Property, NewValue, OldValue);
				} while(H != OldValue);
			}

			remove
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_Property;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Remove(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_Property, NewValue, OldValue);
				} while(H != OldValue);
			}
		}

		/// <summary>
		/// Same accessors, acting on ModifiedHandler_WSDL. It is raised by OnModifiedSink_WSDL when
		/// the WSDL variable changes.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_WSDL
		{
			// Allow the reporting of modifications to state variables.
			add
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_WSDL;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Combine(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_WSDL, NewValue, OldValue);
				} while(H != OldValue);
			}

			remove
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_WSDL;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Remove(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_WSDL, NewValue, OldValue);
				} while(H != OldValue);
			}
		}

		/// <summary>
		/// Same accessors, acting on ModifiedHandler_DiscoveryInfo. It is raised by
		/// OnModifiedSink_DiscoveryInfo.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_DiscoveryInfo
		{
			// Allow the reporting of modifications to state variables.
			add
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_DiscoveryInfo;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Combine(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_DiscoveryInfo, NewValue, OldValue);
				} while(H != OldValue);
			}

			remove
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_DiscoveryInfo;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Remove(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_DiscoveryInfo, NewValue, OldValue);
				} while(H != OldValue);
			}
		}

		/// <summary>
		/// Same accessors, acting on ModifiedHandler_SecurityInfo. It is raised by
		/// OnModifiedSink_SecurityInfo.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_SecurityInfo
		{
			// Allow the reporting of modifications to state variables.
			add
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_SecurityInfo;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Combine(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_SecurityInfo, NewValue, OldValue);
				} while(H != OldValue);
			}

			remove
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_SecurityInfo;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Remove(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_SecurityInfo, NewValue, OldValue);
				} while(H != OldValue);
			}
		}

		/// <summary>
		/// Same accessors, acting on ModifiedHandler_UDN. It is raised by OnModifiedSink_UDN, and
		/// the UDN variable is tied to the udn argument of ResolveDevice.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_UDN
		{
			// Allow the reporting of modifications to state variables.
			add
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_UDN;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Combine(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_UDN, NewValue, OldValue);
				} while(H != OldValue);
			}

			remove
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_UDN;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Remove(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_UDN, NewValue, OldValue);
				} while(H != OldValue);
			}
		}

		/// <summary>
		/// Same accessors, acting on ModifiedHandler_IoTID. It is raised by OnModifiedSink_IoTID.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_IoTID
		{
			// Allow the reporting of modifications to state variables.
			add
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_IoTID;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Combine(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_IoTID, NewValue, OldValue);
				} while(H != OldValue);
			}

			remove
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_IoTID;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Remove(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_IoTID, NewValue, OldValue);
				} while(H != OldValue);
			}
		}

		/// <summary>
		/// Same accessors, acting on ModifiedHandler_DACEndpoint. It is raised by
		/// OnModifiedSink_DACEndpoint.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_DACEndpoint
		{
			// Allow the reporting of modifications to state variables.
			add
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_DACEndpoint;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Combine(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_DACEndpoint, NewValue, OldValue);
				} while(H != OldValue);
			}

			remove
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_DACEndpoint;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Remove(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_DACEndpoint, NewValue, OldValue);
				} while(H != OldValue);
			}
		}

		/// <summary>
		/// Same accessors, acting on ModifiedHandler_Status. It is raised by OnModifiedSink_Status.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_Status
		{
			// Allow the reporting of modifications to state variables.
			add
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_Status;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Combine(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_Status, NewValue, OldValue);
				} while(H != OldValue);
			}

			remove
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_Status;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Remove(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_Status, NewValue, OldValue);
				} while(H != OldValue);
			}
		}

		/// <summary>
		/// Same accessors, acting on ModifiedHandler_ResolveMessage. It is raised by
		/// OnModifiedSink_ResolveMessage.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_ResolveMessage
		{
			// Allow the reporting of modifications to state variables.
			add
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_ResolveMessage;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Combine(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_ResolveMessage, NewValue, OldValue);
				} while(H != OldValue);
			}

			remove
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_ResolveMessage;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Remove(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_ResolveMessage, NewValue, OldValue);
				} while(H != OldValue);
			}
		}

		/// <summary>
		/// Same accessors, acting on ModifiedHandler_PropertyValue. It is raised by
		/// OnModifiedSink_PropertyValue.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_PropertyValue
		{
			// Allow the reporting of modifications to state variables.
			add
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_PropertyValue;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Combine(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_PropertyValue, NewValue, OldValue);
				} while(H != OldValue);
			}

			remove
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_PropertyValue;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Remove(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_PropertyValue, NewValue, OldValue);
				} while(H != OldValue);
			}
		}

		/// <summary>
		/// Same accessors, acting on ModifiedHandler_WSEndpoint. It is raised by
		/// OnModifiedSink_WSEndpoint.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_WSEndpoint
		{
			// Allow the reporting of modifications to state variables.
			add
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_WSEndpoint;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Combine(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_WSEndpoint, NewValue, OldValue);
				} while(H != OldValue);
			}

			remove
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_WSEndpoint;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Remove(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_WSEndpoint, NewValue, OldValue);
				} while(H != OldValue);
			}
		}

		/// <summary>
		/// Same accessors, acting on ModifiedHandler_ErrorMessage. It is raised by
		/// OnModifiedSink_ErrorMessage.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_ErrorMessage
		{
			// Allow the reporting of modifications to state variables.
			add
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_ErrorMessage;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Combine(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_ErrorMessage, NewValue, OldValue);
				} while(H != OldValue);
			}

			remove
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_ErrorMessage;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Remove(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_ErrorMessage, NewValue, OldValue);
				} while(H != OldValue);
			}
		}

		/// <summary>
		/// Same accessors, acting on ModifiedHandler_HasError. It is raised by
		/// OnModifiedSink_HasError for the only Boolean variable.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_HasError
		{
			// Allow the reporting of modifications to state variables.
			add
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_HasError;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Combine(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_HasError, NewValue, OldValue);
				} while(H != OldValue);
			}

			remove
			{
				OnStateVariableModifiedHandler H = ModifiedHandler_HasError;
				OnStateVariableModifiedHandler OldValue,NewValue;
				do
				{
					OldValue = H;
					NewValue = (OnStateVariableModifiedHandler)System.Delegate.Remove(OldValue, value);
					H = System.Threading.Interlocked.CompareExchange(ref ModifiedHandler_HasError, NewValue, OldValue);
				} while(H != OldValue);
			}
		}

		/// <summary>
		/// Every get and set goes straight to the service's variable by name, and nothing is cached
		/// here. The getter's cast matches the typeof(String) declaration in BuildUPnPService.
		/// </summary>
		public string IoTWSEndpoint
		{
			get
			{
				return ((string)(_S.GetStateVariable("IoTWSEndpoint")));
			}
			set 
			{
				 // Within this class only this setter writes the variable. The GetIoTWSEndpoint
				 // action returns whatever its handler returns, not this value.
				 _S.SetStateVariable("IoTWSEndpoint", value);
			}
		}

		/// <summary>
		/// Holds the value of the "property" argument shared by GetProperty and SetProperty. The
		/// matching value lives in PropertyValue.
		/// </summary>
		public string Property
		{
			get
			{
				return ((string)(_S.GetStateVariable("Property")));
			}
			set 
			{
				 _S.SetStateVariable("Property", value);
			}
		}

		/// <summary>
		/// Associated with the "wsdl" result of GetWSDL. It changes here only through this setter.
		/// </summary>
		public string WSDL
		{
			get
			{
				return ((string)(_S.GetStateVariable("WSDL")));
			}
			set 
			{
				 _S.SetStateVariable("WSDL", value);
			}
		}

		/// <summary>
		/// Associated with the "discoveryinfo" result of GetDiscoveryInfo.
		/// </summary>
		public string DiscoveryInfo
		{
			get
			{
				return ((string)(_S.GetStateVariable("DiscoveryInfo")));
			}
			set 
			{
				 _S.SetStateVariable("DiscoveryInfo", value);
			}
		}

		/// <summary>
		/// Associated with the "SecurityInfo" result of GetSecurityInfo.
		/// </summary>
		public string SecurityInfo
		{
			get
			{
				return ((string)(_S.GetStateVariable("SecurityInfo")));
			}
			set 
			{
				 _S.SetStateVariable("SecurityInfo", value);
			}
		}

		/// <summary>
		/// Associated with the udn input of ResolveDevice. The dispatcher passes that argument on
		/// without storing it here.
		/// </summary>
		public string UDN
		{
			get
			{
				return ((string)(_S.GetStateVariable("UDN")));
			}
			set 
			{
				 _S.SetStateVariable("UDN", value);
			}
		}

		/// <summary>
		/// Associated with the IoTID argument of both GetIoTID and SetIoTID.
		/// </summary>
		public string IoTID
		{
			get
			{
				return ((string)(_S.GetStateVariable("IoTID")));
			}
			set 
			{
				 _S.SetStateVariable("IoTID", value);
			}
		}

		/// <summary>
		/// Associated with the "endpoint" argument of GetDACEndpoint and SetDACEndpoint.
		/// </summary>
		public string DACEndpoint
		{
			get
			{
				return ((string)(_S.GetStateVariable("DACEndpoint")));
			}
			set 
			{
				 _S.SetStateVariable("DACEndpoint", value);
			}
		}

		/// <summary>
		/// Associated with the Status argument of GetStatus and SetStatus.
		/// </summary>
		public string Status
		{
			get
			{
				return ((string)(_S.GetStateVariable("Status")));
			}
			set 
			{
				 _S.SetStateVariable("Status", value);
			}
		}

		/// <summary>
		/// Associated with the resolvemessage input of ResolveDevice.
		/// </summary>
		public string ResolveMessage
		{
			get
			{
				return ((string)(_S.GetStateVariable("ResolveMessage")));
			}
			set 
			{
				 _S.SetStateVariable("ResolveMessage", value);
			}
		}

		/// <summary>
		/// Associated with the "propertyvalue" result of GetProperty and the "value" input of
		/// SetProperty.
		/// </summary>
		public string PropertyValue
		{
			get
			{
				return ((string)(_S.GetStateVariable("PropertyValue")));
			}
			set 
			{
				 _S.SetStateVariable("PropertyValue", value);
			}
		}

		/// <summary>
		/// Associated with the "endpoint" result of both CreateWS and GetWSEndpoint.
		/// </summary>
		public string WSEndpoint
		{
			get
			{
				return ((string)(_S.GetStateVariable("WSEndpoint")));
			}
			set 
			{
				 _S.SetStateVariable("WSEndpoint", value);
			}
		}

		/// <summary>
		/// Associated with the "ErrorMessage" result of GetErrorMessage.
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				return ((string)(_S.GetStateVariable("ErrorMessage")));
			}
			set 
			{
				 _S.SetStateVariable("ErrorMessage", value);
			}
		}

		/// <summary>
		/// Unlike the string properties, the getter unboxes. A stored value that is null throws
		/// NullReferenceException, and a stored value that is not a bool throws
		/// InvalidCastException.
		/// </summary>
		public System.Boolean HasError
		{
			get
			{
				return ((System.Boolean)(_S.GetStateVariable("HasError")));
			}
			set 
			{
				 _S.SetStateVariable("HasError", value);
			}
		}

		/// <summary>
		/// Reads or replaces the Accumulator object on the IoTWSEndpoint variable itself. The cast
		/// succeeds because BuildUPnPService creates every variable as a
		/// UPnPModeratedStateVariable.
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_IoTWSEndpoint
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("IoTWSEndpoint")).Accumulator);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("IoTWSEndpoint")).Accumulator = value;
			}
		}

		/// <summary>
		/// Maps to the variable's ModerationPeriod property. The name differs, but it is the same
		/// double read and written directly.
		/// </summary>
		public System.Double ModerationDuration_IoTWSEndpoint
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("IoTWSEndpoint")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("IoTWSEndpoint")).ModerationPeriod = value;
			}
		}

		/// <summary>
		/// Accumulator of the Property variable, reached through the same cast as
		/// Accumulator_IoTWSEndpoint.
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_Property
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("Property")).Accumulator);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("Property")).Accumulator = value;
			}
		}

		/// <summary>
		/// ModerationPeriod of the Property variable.
		/// </summary>
		public System.Double ModerationDuration_Property
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("Property")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("Property")).ModerationPeriod = value;
			}
		}

		/// <summary>
		/// Accumulator of the WSDL variable.
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_WSDL
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("WSDL")).Accumulator);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("WSDL")).Accumulator = value;
			}
		}

		/// <summary>
		/// ModerationPeriod of the WSDL variable.
		/// </summary>
		public System.Double ModerationDuration_WSDL
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("WSDL")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("WSDL")).ModerationPeriod = value;
			}
		}

		/// <summary>
		/// Accumulator of the DiscoveryInfo variable.
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_DiscoveryInfo
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("DiscoveryInfo")).Accumulator);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("DiscoveryInfo")).Accumulator = value;
			}
		}

		/// <summary>
		/// ModerationPeriod of the DiscoveryInfo variable.
		/// </summary>
		public System.Double ModerationDuration_DiscoveryInfo
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("DiscoveryInfo")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("DiscoveryInfo")).ModerationPeriod = value;
			}
		}

		/// <summary>
		/// Accumulator of the SecurityInfo variable.
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_SecurityInfo
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("SecurityInfo")).Accumulator);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("SecurityInfo")).Accumulator = value;
			}
		}

		/// <summary>
		/// ModerationPeriod of the SecurityInfo variable.
		/// </summary>
		public System.Double ModerationDuration_SecurityInfo
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("SecurityInfo")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("SecurityInfo")).ModerationPeriod = value;
			}
		}

		/// <summary>
		/// Accumulator of the UDN variable.
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_UDN
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("UDN")).Accumulator);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("UDN")).Accumulator = value;
			}
		}

		/// <summary>
		/// ModerationPeriod of the UDN variable.
		/// </summary>
		public System.Double ModerationDuration_UDN
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("UDN")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("UDN")).ModerationPeriod = value;
			}
		}

		/// <summary>
		/// Accumulator of the IoTID variable.
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_IoTID
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("IoTID")).Accumulator);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("IoTID")).Accumulator = value;
			}
		}

		/// <summary>
		/// ModerationPeriod of the IoTID variable.
		/// </summary>
		public System.Double ModerationDuration_IoTID
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("IoTID")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("IoTID")).ModerationPeriod = value;
			}
		}

		/// <summary>
		/// Accumulator of the DACEndpoint variable.
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_DACEndpoint
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("DACEndpoint")).Accumulator);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("DACEndpoint")).Accumulator = value;
			}
		}

		/// <summary>
		/// ModerationPeriod of the DACEndpoint variable.
		/// </summary>
		public System.Double ModerationDuration_DACEndpoint
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("DACEndpoint")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("DACEndpoint")).ModerationPeriod = value;
			}
		}

		/// <summary>
		/// Accumulator of the Status variable.
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_Status
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("Status")).Accumulator);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("Status")).Accumulator = value;
			}
		}

		/// <summary>
		/// ModerationPeriod of the Status variable.
		/// </summary>
		public System.Double ModerationDuration_Status
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("Status")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("Status")).ModerationPeriod = value;
			}
		}

		/// <summary>
		/// Accumulator of the ResolveMessage variable.
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_ResolveMessage
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ResolveMessage")).Accumulator);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ResolveMessage")).Accumulator = value;
			}
		}

		/// <summary>
		/// ModerationPeriod of the ResolveMessage variable.
		/// </summary>
		public System.Double ModerationDuration_ResolveMessage
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ResolveMessage")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ResolveMessage")).ModerationPeriod = value;
			}
		}

		/// <summary>
		/// Accumulator of the PropertyValue variable.
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_PropertyValue
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("PropertyValue")).Accumulator);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("PropertyValue")).Accumulator = value;
			}
		}

		/// <summary>
		/// ModerationPeriod of the PropertyValue variable.
		/// </summary>
		public System.Double ModerationDuration_PropertyValue
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("PropertyValue")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("PropertyValue")).ModerationPeriod = value;
			}
		}

		/// <summary>
		/// Accumulator of the WSEndpoint variable.
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_WSEndpoint
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("WSEndpoint")).Accumulator);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("WSEndpoint")).Accumulator = value;
			}
		}

		/// <summary>
		/// ModerationPeriod of the WSEndpoint variable.
		/// </summary>
		public System.Double ModerationDuration_WSEndpoint
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("WSEndpoint")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("WSEndpoint")).ModerationPeriod = value;
			}
		}

		/// <summary>
		/// Accumulator of the ErrorMessage variable.
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_ErrorMessage
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ErrorMessage")).Accumulator);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ErrorMessage")).Accumulator = value;
			}
		}

		/// <summary>
		/// ModerationPeriod of the ErrorMessage variable.
		/// </summary>
		public System.Double ModerationDuration_ErrorMessage
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ErrorMessage")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ErrorMessage")).ModerationPeriod = value;
			}
		}

		/// <summary>
		/// Accumulator of the HasError variable. It is moderated like the string variables even
		/// though it holds a Boolean.
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_HasError
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("HasError")).Accumulator);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("HasError")).Accumulator = value;
			}
		}

		/// <summary>
		/// ModerationPeriod of the HasError variable.
		/// </summary>
		public System.Double ModerationDuration_HasError
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("HasError")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("HasError")).ModerationPeriod = value;
			}
		}

		public void RemoveStateVariable_IoTWSEndpoint()
		{
			// Removal is by object, so the name lookup runs first to find the variable that
			// BuildUPnPService added. The OnModified subscription made in the constructor is never
			// detached, so it stays on the removed object.
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("IoTWSEndpoint"));
		}

		public void RemoveStateVariable_Property()
		{
			// Removes the Property variable by object after looking it up by name.
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("Property"));
		}

		public void RemoveStateVariable_WSDL()
		{
			// Removes the WSDL variable the same way.
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("WSDL"));
		}

		public void RemoveStateVariable_DiscoveryInfo()
		{
			// Removes the DiscoveryInfo variable the same way.
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("DiscoveryInfo"));
		}

		public void RemoveStateVariable_SecurityInfo()
		{
			// Removes the SecurityInfo variable the same way.
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("SecurityInfo"));
		}

		public void RemoveStateVariable_UDN()
		{
			// Removes the UDN variable, one of the two variables tied to ResolveDevice.
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("UDN"));
		}

		public void RemoveStateVariable_IoTID()
		{
			// Removes the IoTID variable the same way.
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("IoTID"));
		}

		public void RemoveStateVariable_DACEndpoint()
		{
			// Removes the DACEndpoint variable the same way.
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("DACEndpoint"));
		}

		public void RemoveStateVariable_Status()
		{
			// Removes the Status variable the same way.
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("Status"));
		}

		public void RemoveStateVariable_ResolveMessage()
		{
			// Removes the ResolveMessage variable, the other variable tied to ResolveDevice.
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("ResolveMessage"));
		}

		public void RemoveStateVariable_PropertyValue()
		{
			// Removes the PropertyValue variable the same way.
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("PropertyValue"));
		}

		public void RemoveStateVariable_WSEndpoint()
		{
			// Removes the WSEndpoint variable the same way.
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("WSEndpoint"));
		}

		public void RemoveStateVariable_ErrorMessage()
		{
			// Removes the ErrorMessage variable the same way.
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("ErrorMessage"));
		}

		public void RemoveStateVariable_HasError()
		{
			// Removes the HasError variable the same way.
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("HasError"));
		}

		public void RemoveAction_CreateWS()
		{
			// Drops the action that BuildUPnPService registered under this name. The
			// External_CreateWS hook and the _DvIoTService.CreateWS dispatcher stay in place; only
			// the service's registration is removed.
			_S.GetUPnPService().RemoveMethod("CreateWS");
		}

		public void RemoveAction_DiscoverDevices()
		{
			// Drops the DiscoverDevices action by name, matching the AddMethod call in
			// BuildUPnPService.
			_S.GetUPnPService().RemoveMethod("DiscoverDevices");
		}

		public void RemoveAction_GetDACEndpoint()
		{
			// Drops GetDACEndpoint. Each RemoveAction_ method uses exactly the string passed to
			// AddMethod.
			_S.GetUPnPService().RemoveMethod("GetDACEndpoint");
		}

		public void RemoveAction_GetDiscoveryInfo()
		{
			// Drops GetDiscoveryInfo.
			_S.GetUPnPService().RemoveMethod("GetDiscoveryInfo");
		}

		public void RemoveAction_GetErrorMessage()
		{
			// Drops GetErrorMessage.
			_S.GetUPnPService().RemoveMethod("GetErrorMessage");
		}

		public void RemoveAction_GetHasError()
		{
			// Drops GetHasError.
			_S.GetUPnPService().RemoveMethod("GetHasError");
		}

		public void RemoveAction_GetIoTID()
		{
			// Drops GetIoTID. SetIoTID stays registered unless RemoveAction_SetIoTID is called
			// too.
			_S.GetUPnPService().RemoveMethod("GetIoTID");
		}

		public void RemoveAction_GetIoTWSEndpoint()
		{
			// Drops GetIoTWSEndpoint.
			_S.GetUPnPService().RemoveMethod("GetIoTWSEndpoint");
		}

		public void RemoveAction_GetProperty()
		{
			// Drops GetProperty. SetProperty stays registered unless removed separately.
			_S.GetUPnPService().RemoveMethod("GetProperty");
		}

		public void RemoveAction_GetSecurityInfo()
		{
			// Drops GetSecurityInfo.
			_S.GetUPnPService().RemoveMethod("GetSecurityInfo");
		}

		public void RemoveAction_GetStatus()
		{
			// Drops GetStatus.
			_S.GetUPnPService().RemoveMethod("GetStatus");
		}

		public void RemoveAction_GetWSDL()
		{
			// Drops GetWSDL.
			_S.GetUPnPService().RemoveMethod("GetWSDL");
		}

		public void RemoveAction_GetWSEndpoint()
		{
			// Drops GetWSEndpoint. CreateWS, which also returns the WSEndpoint argument, is
			// unaffected.
			_S.GetUPnPService().RemoveMethod("GetWSEndpoint");
		}

		public void RemoveAction_ResolveDevice()
		{
			// Drops ResolveDevice.
			_S.GetUPnPService().RemoveMethod("ResolveDevice");
		}

		public void RemoveAction_SetDACEndpoint()
		{
			// Drops SetDACEndpoint.
			_S.GetUPnPService().RemoveMethod("SetDACEndpoint");
		}

		public void RemoveAction_SetIoTID()
		{
			// Drops SetIoTID.
			_S.GetUPnPService().RemoveMethod("SetIoTID");
		}

		public void RemoveAction_SetProperty()
		{
			// Drops SetProperty.
			_S.GetUPnPService().RemoveMethod("SetProperty");
		}

		public void RemoveAction_SetStatus()
		{
			// Drops SetStatus.
			_S.GetUPnPService().RemoveMethod("SetStatus");
		}

		public void RemoveAction_Stop()
		{
			// Drops Stop.
			_S.GetUPnPService().RemoveMethod("Stop");
		}

		public void RemoveAction_StopIoTWS()
		{
			// Drops StopIoTWS.
			_S.GetUPnPService().RemoveMethod("StopIoTWS");
		}

		public void RemoveAction_StopWS()
		{
			// Drops StopWS.
			_S.GetUPnPService().RemoveMethod("StopWS");
		}



		public IPEndPoint GetCaller()
		{
			// Passes straight through to the wrapped UPnPService. The endpoint it reports is
			// decided by that object.
			return(_S.GetUPnPService().GetCaller());
		}

		public IPEndPoint GetReceiver()
		{
			// Same pass-through for the receiving endpoint.
			return(_S.GetUPnPService().GetReceiver());
		}

		/// <summary>
		/// Each action has a delegate type matching its signature and a public External_ hook of
		/// that type. Assigning a hook makes the _DvIoTService dispatcher call it instead of this
		/// class's own method. The hook is read on every call, so it can be set or cleared at any
		/// time.
		/// </summary>
		public delegate System.String Delegate_CreateWS();
		/// <summary>
		/// Null by default, which routes CreateWS to the Sink_ fallback bound in the constructor.
		/// </summary>
		public Delegate_CreateWS External_CreateWS = null;

		/// <summary>
		/// No arguments and no result, matching the DiscoverDevices action that has no associated
		/// variables.
		/// </summary>
		public delegate void Delegate_DiscoverDevices();
		public Delegate_DiscoverDevices External_DiscoverDevices = null;

		public delegate System.String Delegate_GetDACEndpoint();
		public Delegate_GetDACEndpoint External_GetDACEndpoint = null;

		public delegate System.String Delegate_GetDiscoveryInfo();
		public Delegate_GetDiscoveryInfo External_GetDiscoveryInfo = null;

		public delegate System.String Delegate_GetErrorMessage();
		public Delegate_GetErrorMessage External_GetErrorMessage = null;

		/// <summary>
		/// The only hook returning a Boolean. The dispatcher boxes its result and unboxes it on
		/// return.
		/// </summary>
		public delegate System.Boolean Delegate_GetHasError();
		public Delegate_GetHasError External_GetHasError = null;

		public delegate System.String Delegate_GetIoTID();
		public Delegate_GetIoTID External_GetIoTID = null;

		public delegate System.String Delegate_GetIoTWSEndpoint();
		public Delegate_GetIoTWSEndpoint External_GetIoTWSEndpoint = null;

		/// <summary>
		/// Receives the property name sent by the caller. The returned string becomes the action's
		/// "propertyvalue" result.
		/// </summary>
		public delegate System.String Delegate_GetProperty(System.String property);
		public Delegate_GetProperty External_GetProperty = null;

		public delegate System.String Delegate_GetSecurityInfo();
		public Delegate_GetSecurityInfo External_GetSecurityInfo = null;

		public delegate System.String Delegate_GetStatus();
		public Delegate_GetStatus External_GetStatus = null;

		public delegate System.String Delegate_GetWSDL();
		public Delegate_GetWSDL External_GetWSDL = null;

		public delegate System.String Delegate_GetWSEndpoint();
		public Delegate_GetWSEndpoint External_GetWSEndpoint = null;

		/// <summary>
		/// Receives both ResolveDevice inputs in the order udn, resolvemessage, exactly as the
		/// dispatcher passes them.
		/// </summary>
		public delegate void Delegate_ResolveDevice(System.String udn, System.String resolvemessage);
		public Delegate_ResolveDevice External_ResolveDevice = null;

		public delegate void Delegate_SetDACEndpoint(System.String endpoint);
		public Delegate_SetDACEndpoint External_SetDACEndpoint = null;

		public delegate void Delegate_SetIoTID(System.String IoTID);
		public Delegate_SetIoTID External_SetIoTID = null;

		/// <summary>
		/// Receives the property name and its new value. Assigning this hook does not by itself
		/// update the Property or PropertyValue variables.
		/// </summary>
		public delegate void Delegate_SetProperty(System.String property, System.String value);
		public Delegate_SetProperty External_SetProperty = null;

		public delegate void Delegate_SetStatus(System.String Status);
		public Delegate_SetStatus External_SetStatus = null;

		/// <summary>
		/// Stop, StopIoTWS and StopWS share the same no-argument, no-result shape, but each has its
		/// own delegate type and hook.
		/// </summary>
		public delegate void Delegate_Stop();
		public Delegate_Stop External_Stop = null;

		public delegate void Delegate_StopIoTWS();
		public Delegate_StopIoTWS External_StopIoTWS = null;

		public delegate void Delegate_StopWS();
		public Delegate_StopWS External_StopWS = null;



		/// <summary>
		/// The steps run in a fixed order. First the service is built, then each of the 14
		/// variables' OnModified events is wired to its sink, and finally every Sink_ delegate is
		/// pointed at this object's own action method so the dispatchers always have a fallback.
		/// </summary>
		public DvIoTService()
		{
			// Must run first: _DvIoTService's constructor builds the whole UPnPService, variables
			// and actions included, and every line below reaches it through _S.
			_S = new _DvIoTService(this);

			// Subscriptions are made once per instance and never removed in this class. A sink
			// therefore keeps running for as long as its variable object raises OnModified.
			_S.GetUPnPService().GetStateVariableObject("IoTWSEndpoint").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_IoTWSEndpoint);
			_S.GetUPnPService().GetStateVariableObject("Property").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_Property);
			_S.GetUPnPService().GetStateVariableObject("WSDL").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_WSDL);
			_S.GetUPnPService().GetStateVariableObject("DiscoveryInfo").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_DiscoveryInfo);
			_S.GetUPnPService().GetStateVariableObject("SecurityInfo").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_SecurityInfo);
			_S.GetUPnPService().GetStateVariableObject("UDN").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_UDN);
			_S.GetUPnPService().GetStateVariableObject("IoTID").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_IoTID);
			_S.GetUPnPService().GetStateVariableObject("DACEndpoint").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_DACEndpoint);
			_S.GetUPnPService().GetStateVariableObject("Status").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_Status);
			_S.GetUPnPService().GetStateVariableObject("ResolveMessage").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_ResolveMessage);
			_S.GetUPnPService().GetStateVariableObject("PropertyValue").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_PropertyValue);
			_S.GetUPnPService().GetStateVariableObject("WSEndpoint").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_WSEndpoint);
			_S.GetUPnPService().GetStateVariableObject("ErrorMessage").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_ErrorMessage);
			_S.GetUPnPService().GetStateVariableObject("HasError").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_HasError);

			// Binding all 21 Sink_ fields here means the else branch of each dispatcher has a
			// non-null target once construction finishes. Each binding targets this instance's
			// public method of the same name.
			_S.Sink_CreateWS = new Delegate_CreateWS(CreateWS);
			_S.Sink_DiscoverDevices = new Delegate_DiscoverDevices(DiscoverDevices);
			_S.Sink_GetDACEndpoint = new Delegate_GetDACEndpoint(GetDACEndpoint);
			_S.Sink_GetDiscoveryInfo = new Delegate_GetDiscoveryInfo(GetDiscoveryInfo);
			_S.Sink_GetErrorMessage = new Delegate_GetErrorMessage(GetErrorMessage);
			_S.Sink_GetHasError = new Delegate_GetHasError(GetHasError);
			_S.Sink_GetIoTID = new Delegate_GetIoTID(GetIoTID);
			_S.Sink_GetIoTWSEndpoint = new Delegate_GetIoTWSEndpoint(GetIoTWSEndpoint);
			_S.Sink_GetProperty = new Delegate_GetProperty(GetProperty);
			_S.Sink_GetSecurityInfo = new Delegate_GetSecurityInfo(GetSecurityInfo);
			_S.Sink_GetStatus = new Delegate_GetStatus(GetStatus);
			_S.Sink_GetWSDL = new Delegate_GetWSDL(GetWSDL);
			_S.Sink_GetWSEndpoint = new Delegate_GetWSEndpoint(GetWSEndpoint);
			_S.Sink_ResolveDevice = new Delegate_ResolveDevice(ResolveDevice);
			_S.Sink_SetDACEndpoint = new Delegate_SetDACEndpoint(SetDACEndpoint);
			_S.Sink_SetIoTID = new Delegate_SetIoTID(SetIoTID);
			_S.Sink_SetProperty = new Delegate_SetProperty(SetProperty);
			_S.Sink_SetStatus = new Delegate_SetStatus(SetStatus);
			_S.Sink_Stop = new Delegate_Stop(Stop);
			_S.Sink_StopIoTWS = new Delegate_StopIoTWS(StopIoTWS);
			_S.Sink_StopWS = new Delegate_StopWS(StopWS);

		}

		/// <summary>
		/// Chains to the default constructor, which sets ServiceID to "urn:upnp-org:serviceId:1",
		/// then overwrites it with ID. An instance built with the parameterless constructor keeps
		/// that default.
		/// </summary>
		public DvIoTService(string ID)
			:this()
		{
			_S.GetUPnPService().ServiceID = ID;
		}

		public UPnPService GetUPnPService()
		{
			// Returns the same UPnPService object on every call, the one built when _S was
			// created.
			return(_S.GetUPnPService());
		}

		// State Variable Modification Sinks
		private void OnModifiedSink_IoTWSEndpoint(UPnPStateVariable sender, object NewValue)
		{
			// Adapts the library's (sender, NewValue) callback to the one-argument event. NewValue
			// is dropped, so handlers read the IoTWSEndpoint property instead. With no subscribers
			// the change is simply not reported.
			if (ModifiedHandler_IoTWSEndpoint != null)
			{
				ModifiedHandler_IoTWSEndpoint(this);
			}
		}

		private void OnModifiedSink_Property(UPnPStateVariable sender, object NewValue)
		{
			// Forwards Property changes the same way, passing this object rather than the
			// library's variable object.
			if (ModifiedHandler_Property != null)
			{
				ModifiedHandler_Property(this);
			}
		}

		private void OnModifiedSink_WSDL(UPnPStateVariable sender, object NewValue)
		{
			// Forwards WSDL changes the same way.
			if (ModifiedHandler_WSDL != null)
			{
				ModifiedHandler_WSDL(this);
			}
		}

		private void OnModifiedSink_DiscoveryInfo(UPnPStateVariable sender, object NewValue)
		{
			// Forwards DiscoveryInfo changes the same way.
			if (ModifiedHandler_DiscoveryInfo != null)
			{
				ModifiedHandler_DiscoveryInfo(this);
			}
		}

		private void OnModifiedSink_SecurityInfo(UPnPStateVariable sender, object NewValue)
		{
			// Forwards SecurityInfo changes the same way.
			if (ModifiedHandler_SecurityInfo != null)
			{
				ModifiedHandler_SecurityInfo(this);
			}
		}

		private void OnModifiedSink_UDN(UPnPStateVariable sender, object NewValue)
		{
			// Forwards UDN changes the same way.
			if (ModifiedHandler_UDN != null)
			{
				ModifiedHandler_UDN(this);
			}
		}

		private void OnModifiedSink_IoTID(UPnPStateVariable sender, object NewValue)
		{
			// Forwards IoTID changes the same way.
			if (ModifiedHandler_IoTID != null)
			{
				ModifiedHandler_IoTID(this);
			}
		}

		private void OnModifiedSink_DACEndpoint(UPnPStateVariable sender, object NewValue)
		{
			// Forwards DACEndpoint changes the same way.
			if (ModifiedHandler_DACEndpoint != null)
			{
				ModifiedHandler_DACEndpoint(this);
			}
		}

		private void OnModifiedSink_Status(UPnPStateVariable sender, object NewValue)
		{
			// Forwards Status changes the same way.
			if (ModifiedHandler_Status != null)
			{
				ModifiedHandler_Status(this);
			}
		}

		private void OnModifiedSink_ResolveMessage(UPnPStateVariable sender, object NewValue)
		{
			// Forwards ResolveMessage changes the same way.
			if (ModifiedHandler_ResolveMessage != null)
			{
				ModifiedHandler_ResolveMessage(this);
			}
		}

		private void OnModifiedSink_PropertyValue(UPnPStateVariable sender, object NewValue)
		{
			// Forwards PropertyValue changes the same way.
			if (ModifiedHandler_PropertyValue != null)
			{
				ModifiedHandler_PropertyValue(this);
			}
		}

		private void OnModifiedSink_WSEndpoint(UPnPStateVariable sender, object NewValue)
		{
			// Forwards WSEndpoint changes the same way.
			if (ModifiedHandler_WSEndpoint != null)
			{
				ModifiedHandler_WSEndpoint(this);
			}
		}

		private void OnModifiedSink_ErrorMessage(UPnPStateVariable sender, object NewValue)
		{
			// Forwards ErrorMessage changes the same way.
			if (ModifiedHandler_ErrorMessage != null)
			{
				ModifiedHandler_ErrorMessage(this);
			}
		}

		private void OnModifiedSink_HasError(UPnPStateVariable sender, object NewValue)
		{
			// Forwards HasError changes the same way. The Boolean NewValue is dropped like the
			// strings.
			if (ModifiedHandler_HasError != null)
			{
				ModifiedHandler_HasError(this);
			}
		}
		/// <summary>
		/// The fallback for the CreateWS action. _S.Sink_CreateWS points here, and
		/// _DvIoTService.CreateWS calls it only when External_CreateWS is null. The same pairing
		/// holds for each public action method down to StopWS.
		/// </summary>
		public System.String CreateWS()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public void DiscoverDevices()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public System.String GetDACEndpoint()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public System.String GetDiscoveryInfo()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public System.String GetErrorMessage()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public System.Boolean GetHasError()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public System.String GetIoTID()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public System.String GetIoTWSEndpoint()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		/// <summary>
		/// The fallback for GetProperty. It receives the property name unchanged from the
		/// dispatcher when External_GetProperty is null.
		/// </summary>
		public System.String GetProperty(System.String property)
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public System.String GetSecurityInfo()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public System.String GetStatus()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public System.String GetWSDL()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public System.String GetWSEndpoint()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		/// <summary>
		/// The fallback for ResolveDevice. It receives udn and resolvemessage in that order when
		/// External_ResolveDevice is null.
		/// </summary>
		public void ResolveDevice(System.String udn, System.String resolvemessage)
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public void SetDACEndpoint(System.String endpoint)
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public void SetIoTID(System.String IoTID)
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		/// <summary>
		/// The fallback for SetProperty. It receives the property name and new value when
		/// External_SetProperty is null.
		/// </summary>
		public void SetProperty(System.String property, System.String value)
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public void SetStatus(System.String Status)
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public void Stop()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public void StopIoTWS()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		public void StopWS()
		{
			throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
		}


		/// <summary>
		/// Holds the same text as the service type passed to the UPnPService constructor in
		/// BuildUPnPService. The two are separate literals, so editing one leaves the other as it
		/// was.
		/// </summary>
		public static string URN = "urn:schemas-upnp-org:IoTservice::1";
		/// <summary>
		/// The signature shared by all 14 modification events. It carries only the sender, not the
		/// new value.
		/// </summary>
		public delegate void OnStateVariableModifiedHandler(DvIoTService sender);
		#region "Service Class - Service"
		/// <summary>
		/// Owns the UPnPService and passes itself to that object's constructor. Its public method
		/// names match the AddMethod calls in BuildUPnPService, and each of those methods
		/// dispatches to an External_ hook on Outer or else to its Sink_ delegate.
		/// </summary>
		class _DvIoTService
		{
			/// <summary>
			/// Set once by the constructor from BuildUPnPService and returned unchanged by
			/// GetUPnPService.
			/// </summary>
			private UPnPService S = null;
			/// <summary>
			/// Fallback targets for the dispatchers. They start null and are filled by the outer
			/// constructor right after this object is created, so they are still null while
			/// BuildUPnPService runs.
			/// </summary>
			public Delegate_CreateWS Sink_CreateWS = null;
			public Delegate_DiscoverDevices Sink_DiscoverDevices = null;
			public Delegate_GetDACEndpoint Sink_GetDACEndpoint = null;
			public Delegate_GetDiscoveryInfo Sink_GetDiscoveryInfo = null;
			public Delegate_GetErrorMessage Sink_GetErrorMessage = null;
			public Delegate_GetHasError Sink_GetHasError = null;
			public Delegate_GetIoTID Sink_GetIoTID = null;
			public Delegate_GetIoTWSEndpoint Sink_GetIoTWSEndpoint = null;
			public Delegate_GetProperty Sink_GetProperty = null;
			public Delegate_GetSecurityInfo Sink_GetSecurityInfo = null;
			public Delegate_GetStatus Sink_GetStatus = null;
			public Delegate_GetWSDL Sink_GetWSDL = null;
			public Delegate_GetWSEndpoint Sink_GetWSEndpoint = null;
			public Delegate_ResolveDevice Sink_ResolveDevice = null;
			public Delegate_SetDACEndpoint Sink_SetDACEndpoint = null;
			public Delegate_SetIoTID Sink_SetIoTID = null;
			public Delegate_SetProperty Sink_SetProperty = null;
			public Delegate_SetStatus Sink_SetStatus = null;
			public Delegate_Stop Sink_Stop = null;
			public Delegate_StopIoTWS Sink_StopIoTWS = null;
			public Delegate_StopWS Sink_StopWS = null;

			/// <summary>
			/// Back reference that every dispatcher uses to read the External_ hooks on each call.
			/// Because of that, a hook assigned or cleared later takes effect on the next action.
			/// </summary>
			private DvIoTService Outer = null;
			// Constructor
			internal _DvIoTService(DvIoTService n)
			{
				// Outer is assigned before the service is built. The Sink_ fields are still null
				// at this point and are set by the outer constructor afterwards.
				Outer = n;
				S = BuildUPnPService();
			}

			public UPnPService GetUPnPService()
			{
				return(S);
			}

			// SetStateVariable and GetStateVariable
			public void SetStateVariable(string VarName, object VarValue)
			{
				// A thin pass-through by name. In this class only the outer typed properties call
				// it.
				S.SetStateVariable(VarName, VarValue);
			}

			public object GetStateVariable(string VarName)
			{
				// Returns the raw stored object, which callers cast to the variable's declared
				// type.
				return(S.GetStateVariable(VarName));
			}

			/// <summary>
			/// Declares the service in three steps. It creates the 14 moderated variables with
			/// their action-argument associations, constructs the UPnPService with this object as
			/// its last argument, then adds every variable and registers all 21 actions by name.
			/// </summary>
			protected UPnPService BuildUPnPService()
			{
				// The length must equal the highest index used below plus one. Adding a variable
				// at index 14 without growing the array throws IndexOutOfRangeException.
				UPnPStateVariable[] TempVars = new UPnPStateVariable[14];
				TempVars[0] = new UPnPModeratedStateVariable("IoTWSEndpoint", typeof(System.String), false);

				// Each association pairs an action with an argument name that appears on the
				// matching method below, either as a parameter name or a ReturnArgument value.
				// Here GetIoTWSEndpoint returns "endpoint".
				TempVars[0].AddAssociation("GetIoTWSEndpoint", "endpoint");

				TempVars[1] = new UPnPModeratedStateVariable("Property", typeof(System.String), false);

				// Property is the "property" argument of both GetProperty and SetProperty, which
				// are the parameter names on those dispatchers.
				TempVars[1].AddAssociation("GetProperty", "property");

				TempVars[1].AddAssociation("SetProperty", "property");

				TempVars[2] = new UPnPModeratedStateVariable("WSDL", typeof(System.String), false);

				TempVars[2].AddAssociation("GetWSDL", "wsdl");

				TempVars[3] = new UPnPModeratedStateVariable("DiscoveryInfo", typeof(System.String), false);

				TempVars[3].AddAssociation("GetDiscoveryInfo", "discoveryinfo");

				TempVars[4] = new UPnPModeratedStateVariable("SecurityInfo", typeof(System.String), false);

				// The argument name keeps its capital letters, "SecurityInfo", matching the
				// ReturnArgument on GetSecurityInfo exactly.
				TempVars[4].AddAssociation("GetSecurityInfo", "SecurityInfo");

				TempVars[5] = new UPnPModeratedStateVariable("UDN", typeof(System.String), false);

				// UDN and ResolveMessage at index 9 together cover the two inputs of
				// ResolveDevice, named udn and resolvemessage on the method.
				TempVars[5].AddAssociation("ResolveDevice", "udn");

				TempVars[6] = new UPnPModeratedStateVariable("IoTID", typeof(System.String), false);

				TempVars[6].AddAssociation("GetIoTID", "IoTID");

				TempVars[6].AddAssociation("SetIoTID", "IoTID");

				TempVars[7] = new UPnPModeratedStateVariable("DACEndpoint", typeof(System.String), false);

				// DACEndpoint and IoTWSEndpoint both use the argument name "endpoint", but on
				// different actions, so each pair stays distinct.
				TempVars[7].AddAssociation("GetDACEndpoint", "endpoint");

				TempVars[7].AddAssociation("SetDACEndpoint", "endpoint");

				TempVars[8] = new UPnPModeratedStateVariable("Status", typeof(System.String), false);

				TempVars[8].AddAssociation("GetStatus", "Status");

				TempVars[8].AddAssociation("SetStatus", "Status");

				TempVars[9] = new UPnPModeratedStateVariable("ResolveMessage", typeof(System.String), false);

				TempVars[9].AddAssociation("ResolveDevice", "resolvemessage");

				TempVars[10] = new UPnPModeratedStateVariable("PropertyValue", typeof(System.String), false);

				// PropertyValue is the result of GetProperty, named "propertyvalue", and the
				// second input of SetProperty, named "value".
				TempVars[10].AddAssociation("GetProperty", "propertyvalue");

				TempVars[10].AddAssociation("SetProperty", "value");

				TempVars[11] = new UPnPModeratedStateVariable("WSEndpoint", typeof(System.String), false);

				// WSEndpoint is the result of two actions: CreateWS and GetWSEndpoint both name
				// their result "endpoint".
				TempVars[11].AddAssociation("CreateWS", "endpoint");

				TempVars[11].AddAssociation("GetWSEndpoint", "endpoint");

				TempVars[12] = new UPnPModeratedStateVariable("ErrorMessage", typeof(System.String), false);

				TempVars[12].AddAssociation("GetErrorMessage", "ErrorMessage");

				// The only non-string variable. GetHasError returns it, and the outer HasError
				// property unboxes it.
				TempVars[13] = new UPnPModeratedStateVariable("HasError", typeof(System.Boolean), false);

				TempVars[13].AddAssociation("GetHasError", "HasError");

				// The local S shadows the field of the same name until the constructor stores the
				// return value. ServiceID starts as "urn:upnp-org:serviceId:1" unless the outer ID
				// constructor overwrites it.
				UPnPService S = new UPnPService(1, "urn:upnp-org:serviceId:1", "urn:schemas-upnp-org:IoTservice::1", true, this);

				// Variables are added in array order before any action is registered.
				for(int i=0; i<TempVars.Length; i++)
				{
					S.AddStateVariable(TempVars[i]);
				}

				// Each name must match a public method of this class. DiscoverDevices, Stop,
				// StopIoTWS and StopWS take no arguments, which is why no variable above is
				// associated with them.
				S.AddMethod("CreateWS");

				S.AddMethod("DiscoverDevices");

				S.AddMethod("GetDACEndpoint");

				S.AddMethod("GetDiscoveryInfo");

				S.AddMethod("GetErrorMessage");

				S.AddMethod("GetHasError");

				S.AddMethod("GetIoTID");

				S.AddMethod("GetIoTWSEndpoint");

				S.AddMethod("GetProperty");

				S.AddMethod("GetSecurityInfo");

				S.AddMethod("GetStatus");

				S.AddMethod("GetWSDL");

				S.AddMethod("GetWSEndpoint");

				S.AddMethod("ResolveDevice");

				S.AddMethod("SetDACEndpoint");

				S.AddMethod("SetIoTID");

				S.AddMethod("SetProperty");

				S.AddMethod("SetStatus");

				S.AddMethod("Stop");

				S.AddMethod("StopIoTWS");

				S.AddMethod("StopWS");


				return(S);
			}

			/// <summary>
			/// The "endpoint" name here matches the CreateWS association on the WSEndpoint
			/// variable.
			/// </summary>
			[ReturnArgument("endpoint")]
			public System.String CreateWS()
			{
				// The dispatch pattern shared by every action: read Outer's External_ hook, call
				// it if set, otherwise call Sink_, which the outer constructor bound to
				// DvIoTService.CreateWS. The result passes through an object local and is cast
				// back to string.
				object TempObject = null;

				if (Outer.External_CreateWS != null)
				{
					TempObject = Outer.External_CreateWS();
				}
				else
				{
					TempObject = Sink_CreateWS();
				}
				
				return (System.String)TempObject;
			}

			/// <summary>
			/// No result and no ReturnArgument, but the same hook-or-sink choice applies. Any
			/// exception from the chosen handler propagates out of this method.
			/// </summary>
			public void DiscoverDevices()
			{
				if (Outer.External_DiscoverDevices != null)
				{
					Outer.External_DiscoverDevices();
				}
				else
				{
					Sink_DiscoverDevices();
				}
				
				return;
			}

			/// <summary>
			/// Returns "endpoint" like CreateWS, but the association ties this action to the
			/// DACEndpoint variable.
			/// </summary>
			[ReturnArgument("endpoint")]
			public System.String GetDACEndpoint()
			{
				object TempObject = null;

				if (Outer.External_GetDACEndpoint != null)
				{
					TempObject = Outer.External_GetDACEndpoint();
				}
				else
				{
					TempObject = Sink_GetDACEndpoint();
				}
				
				return (System.String)TempObject;
			}

			/// <summary>
			/// "discoveryinfo" matches the association on DiscoveryInfo, in lower case as declared.
			/// </summary>
			[ReturnArgument("discoveryinfo")]
			public System.String GetDiscoveryInfo()
			{
				object TempObject = null;

				if (Outer.External_GetDiscoveryInfo != null)
				{
					TempObject = Outer.External_GetDiscoveryInfo();
				}
				else
				{
					TempObject = Sink_GetDiscoveryInfo();
				}
				
				return (System.String)TempObject;
			}

			/// <summary>
			/// "ErrorMessage" matches the association on the ErrorMessage variable.
			/// </summary>
			[ReturnArgument("ErrorMessage")]
			public System.String GetErrorMessage()
			{
				object TempObject = null;

				if (Outer.External_GetErrorMessage != null)
				{
					TempObject = Outer.External_GetErrorMessage();
				}
				else
				{
					TempObject = Sink_GetErrorMessage();
				}
				
				return (System.String)TempObject;
			}

			[ReturnArgument("HasError")]
			public System.Boolean GetHasError()
			{
				// The bool is boxed into TempObject and unboxed at the return. Because the
				// delegate type returns System.Boolean, the object is never null here.
				object TempObject = null;

				if (Outer.External_GetHasError != null)
				{
					TempObject = Outer.External_GetHasError();
				}
				else
				{
					TempObject = Sink_GetHasError();
				}
				
				return (System.Boolean)TempObject;
			}

			/// <summary>
			/// The "IoTID" result matches the association shared with SetIoTID's parameter name.
			/// </summary>
			[ReturnArgument("IoTID")]
			public System.String GetIoTID()
			{
				object TempObject = null;

				if (Outer.External_GetIoTID != null)
				{
					TempObject = Outer.External_GetIoTID();
				}
				else
				{
					TempObject = Sink_GetIoTID();
				}
				
				return (System.String)TempObject;
			}

			/// <summary>
			/// Shares the "endpoint" name with GetDACEndpoint and GetWSEndpoint, but is tied to the
			/// IoTWSEndpoint variable.
			/// </summary>
			[ReturnArgument("endpoint")]
			public System.String GetIoTWSEndpoint()
			{
				object TempObject = null;

				if (Outer.External_GetIoTWSEndpoint != null)
				{
					TempObject = Outer.External_GetIoTWSEndpoint();
				}
				else
				{
					TempObject = Sink_GetIoTWSEndpoint();
				}
				
				return (System.String)TempObject;
			}

			/// <summary>
			/// The result is named "propertyvalue", and the property input matches the "property"
			/// association.
			/// </summary>
			[ReturnArgument("propertyvalue")]
			public System.String GetProperty(System.String property)
			{
				object TempObject = null;

				if (Outer.External_GetProperty != null)
				{
					// The property name goes unchanged to whichever handler is chosen. The
					// dispatcher neither validates it nor stores it in the Property variable.
					TempObject = Outer.External_GetProperty(property);
				}
				else
				{
					TempObject = Sink_GetProperty(property);
				}
				
				return (System.String)TempObject;
			}

			/// <summary>
			/// The "SecurityInfo" result matches the association on the SecurityInfo variable.
			/// </summary>
			[ReturnArgument("SecurityInfo")]
			public System.String GetSecurityInfo()
			{
				object TempObject = null;

				if (Outer.External_GetSecurityInfo != null)
				{
					TempObject = Outer.External_GetSecurityInfo();
				}
				else
				{
					TempObject = Sink_GetSecurityInfo();
				}
				
				return (System.String)TempObject;
			}

			/// <summary>
			/// The "Status" result matches the association shared with SetStatus.
			/// </summary>
			[ReturnArgument("Status")]
			public System.String GetStatus()
			{
				object TempObject = null;

				if (Outer.External_GetStatus != null)
				{
					TempObject = Outer.External_GetStatus();
				}
				else
				{
					TempObject = Sink_GetStatus();
				}
				
				return (System.String)TempObject;
			}

			/// <summary>
			/// The "wsdl" result matches the association on the WSDL variable.
			/// </summary>
			[ReturnArgument("wsdl")]
			public System.String GetWSDL()
			{
				object TempObject = null;

				if (Outer.External_GetWSDL != null)
				{
					TempObject = Outer.External_GetWSDL();
				}
				else
				{
					TempObject = Sink_GetWSDL();
				}
				
				return (System.String)TempObject;
			}

			/// <summary>
			/// The "endpoint" result is shared with CreateWS; both are tied to WSEndpoint.
			/// </summary>
			[ReturnArgument("endpoint")]
			public System.String GetWSEndpoint()
			{
				object TempObject = null;

				if (Outer.External_GetWSEndpoint != null)
				{
					TempObject = Outer.External_GetWSEndpoint();
				}
				else
				{
					TempObject = Sink_GetWSEndpoint();
				}
				
				return (System.String)TempObject;
			}

			/// <summary>
			/// Both inputs go unchanged, in order, to the chosen handler, and the action returns
			/// nothing. Neither the UDN nor the ResolveMessage variable is written here.
			/// </summary>
			public void ResolveDevice(System.String udn, System.String resolvemessage)
			{
				if (Outer.External_ResolveDevice != null)
				{
					Outer.External_ResolveDevice(udn, resolvemessage);
				}
				else
				{
					Sink_ResolveDevice(udn, resolvemessage);
				}
				
				return;
			}

			/// <summary>
			/// The endpoint is passed on without being stored in the DACEndpoint variable; only the
			/// outer DACEndpoint setter writes it.
			/// </summary>
			public void SetDACEndpoint(System.String endpoint)
			{
				if (Outer.External_SetDACEndpoint != null)
				{
					Outer.External_SetDACEndpoint(endpoint);
				}
				else
				{
					Sink_SetDACEndpoint(endpoint);
				}
				
				return;
			}

			/// <summary>
			/// The parameter name IoTID matches the association on the IoTID variable.
			/// </summary>
			public void SetIoTID(System.String IoTID)
			{
				if (Outer.External_SetIoTID != null)
				{
					Outer.External_SetIoTID(IoTID);
				}
				else
				{
					Sink_SetIoTID(IoTID);
				}
				
				return;
			}

			/// <summary>
			/// property names what to set and value is its new value. The dispatcher writes neither
			/// the Property nor the PropertyValue variable itself.
			/// </summary>
			public void SetProperty(System.String property, System.String value)
			{
				if (Outer.External_SetProperty != null)
				{
					Outer.External_SetProperty(property, value);
				}
				else
				{
					Sink_SetProperty(property, value);
				}
				
				return;
			}

			/// <summary>
			/// The parameter name Status matches the association on the Status variable.
			/// </summary>
			public void SetStatus(System.String Status)
			{
				if (Outer.External_SetStatus != null)
				{
					Outer.External_SetStatus(Status);
				}
				else
				{
					Sink_SetStatus(Status);
				}
				
				return;
			}

			/// <summary>
			/// No arguments and no result; the hook-or-sink choice decides which Stop runs.
			/// </summary>
			public void Stop()
			{
				if (Outer.External_Stop != null)
				{
					Outer.External_Stop();
				}
				else
				{
					Sink_Stop();
				}
				
				return;
			}

			/// <summary>
			/// Same no-argument dispatch for StopIoTWS, independent of the Stop and StopWS hooks.
			/// </summary>
			public void StopIoTWS()
			{
				if (Outer.External_StopIoTWS != null)
				{
					Outer.External_StopIoTWS();
				}
				else
				{
					Sink_StopIoTWS();
				}
				
				return;
			}

			/// <summary>
			/// Same no-argument dispatch for StopWS, the last of the 21 actions registered in
			/// BuildUPnPService.
			/// </summary>
			public void StopWS()
			{
				if (Outer.External_StopWS != null)
				{
					Outer.External_StopWS();
				}
				else
				{
					Sink_StopWS();
				}
				
				return;
			}
		}
		#endregion
	}
}
