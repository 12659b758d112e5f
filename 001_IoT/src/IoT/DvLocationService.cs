/*
 * Runs a UPnP device-side location service with three string state variables and six actions, by
 * wrapping an OpenSource.UPnP UPnPService that the private nested class builds. An incoming action
 * reaches a method of the nested class. That method calls the matching public External_ delegate
 * when one is set, and otherwise the Sink_ delegate that the constructor bound to this class's
 * method of the same name. The state variable properties read and write through the nested class.
 * Each variable's OnModified notification is passed on as a typed event that carries this object.
 * Both constructors build the service first, so every other member depends on construction having
 * finished.
 */
using System;
using System.Net;
using OpenSource.UPnP;
namespace IoT
{
	/// <summary>
	/// The DvLocationService service.
	/// </summary>
	public class DvLocationService : OpenSource.UPnP.IUPnPService
	{
		#region Dynamic Code

		/// <summary>
		/// Created once by the constructor and never replaced. Every property, event relay and
		/// remove method goes through it, so all of them work on the same UPnPService.
		/// </summary>
		private _DvLocationService _S;
		public double VERSION
		{
			// Parses the service's version text with the invariant culture, so a decimal point is
			// read the same way under any locale. It throws if the text is not a number.
			get {return Double.Parse(this._S.GetUPnPService().Version, System.Globalization.CultureInfo.InvariantCulture);			}
		}

		#endregion		

		#region State Variables
		
		/// <summary>
		/// Represents the method that handles the OnModified events of state variables in 
		/// the DvLocationService service.
		/// </summary>
		public delegate void OnStateVariableModifiedHandler(DvLocationService sender);
		/// <summary>
		/// Backing delegate for the event below. It is null while no handler is attached, and
		/// OnModifiedSink_locationproperty checks for that before invoking it.
		/// </summary>
		private OnStateVariableModifiedHandler OnStateVariableModified_locationpropertyHandler;
		/// <summary>
		/// Occurs when the value of the locationproperty state variable has changed.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_locationproperty
		{
			// Adds a handler without a lock. It reads the current delegate, builds the combined
			// one, and stores it only if the field still holds what was read. If another thread
			// changed the field in the meantime, CompareExchange returns that newer value and the
			// loop retries with it, so no concurrent add or remove is lost.
			add
			{
				OnStateVariableModifiedHandler handler = this.OnStateVariableModified_locationpropertyHandler;
				OnStateVariableModifiedHandler comparand;
				do
				{
					comparand = handler;
					OnStateVariableModifiedHandler final = (OnStateVariableModifiedHandler) System.Delegate.Combine(comparand, value);
					// Returns the field's value from before the call, which equals comparand only
					// when the swap took place.
					handler = System.Threading.Interlocked.CompareExchange(ref this.OnStateVariableModified_locationpropertyHandler, final, comparand);
				}
				while (handler != comparand);
			}
		// Uses the same retry loop as add. Delegate.Remove gives null when the last handler is
		// removed, and removing a handler that was never added leaves the list as it was.
		remove
			{
				OnStateVariableModifiedHandler handler = this.OnStateVariableModified_locationpropertyHandler;
				OnStateVariableModifiedHandler comparand;
				do
				{
					comparand = handler;
					OnStateVariableModifiedHandler final = (OnStateVariableModifiedHandler) System.Delegate.Remove(comparand, value);
					handler = System.Threading.Interlocked.CompareExchange(ref this.OnStateVariableModified_locationpropertyHandler, final, comparand);
				}
				while (handler != comparand);
			}
		}

		/// <summary>
		/// Backing delegate for the locationmodel event, with the same lock-free add and remove as
		/// the locationproperty event.
		/// </summary>
		private OnStateVariableModifiedHandler OnStateVariableModified_locationmodelHandler;
		/// <summary>
		/// Occurs when the value of the locationmodel state variable has changed.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_locationmodel
		{
			add
			{
				OnStateVariableModifiedHandler handler = this.OnStateVariableModified_locationmodelHandler;
				OnStateVariableModifiedHandler comparand;
				do
				{
					comparand = handler;
					OnStateVariableModifiedHandler final = (OnStateVariableModifiedHandler) System.Delegate.Combine(comparand, value);
					handler = System.Threading.Interlocked.CompareExchange(ref this.OnStateVariableModified_locationmodelHandler, final, comparand);
				}
				while (handler != comparand);
			}
		remove
			{
				OnStateVariableModifiedHandler handler = this.OnStateVariableModified_locationmodelHandler;
				OnStateVariableModifiedHandler comparand;
				do
				{
					comparand = handler;
					OnStateVariableModifiedHandler final = (OnStateVariableModifiedHandler) System.Delegate.Remove(comparand, value);
					handler = System.Threading.Interlocked.CompareExchange(ref this.OnStateVariableModified_locationmodelHandler, final, comparand);
				}
				while (handler != comparand);
			}
		}

		/// <summary>
		/// Backing delegate for the currentposition event, with the same lock-free add and remove
		/// as the other two events.
		/// </summary>
		private OnStateVariableModifiedHandler OnStateVariableModified_currentpositionHandler;
		/// <summary>
		/// Occurs when the value of the currentposition state variable has changed.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_currentposition
		{
			add
			{
				OnStateVariableModifiedHandler handler = this.OnStateVariableModified_currentpositionHandler;
				OnStateVariableModifiedHandler comparand;
				do
				{
					comparand = handler;
					OnStateVariableModifiedHandler final = (OnStateVariableModifiedHandler) System.Delegate.Combine(comparand, value);
					handler = System.Threading.Interlocked.CompareExchange(ref this.OnStateVariableModified_currentpositionHandler, final, comparand);
				}
				while (handler != comparand);
			}
		remove
			{
				OnStateVariableModifiedHandler handler = this.OnStateVariableModified_currentpositionHandler;
				OnStateVariableModifiedHandler comparand;
				do
				{
					comparand = handler;
					OnStateVariableModifiedHandler final = (OnStateVariableModifiedHandler) System.Delegate.Remove(comparand, value);
					handler = System.Threading.Interlocked.CompareExchange(ref this.OnStateVariableModified_currentpositionHandler, final, comparand);
				}
				while (handler != comparand);
			}
		}

		/// <summary>
		/// Gets or sets the locationproperty state variable value.
		/// </summary>
		public string locationproperty
		{
			get
			{
				// The cast relies on the stored value being a string, as BuildUPnPService declares
				// the variable with typeof(string). A null value comes back as null.
				return (string) this._S.GetStateVariable("locationproperty");
			}
			set
			{
				// The constructor subscribes to this variable's OnModified, so a change made
				// through the service here can be passed on to
				// OnStateVariableModified_locationproperty.
				this._S.SetStateVariable("locationproperty",value);
			}
		}

		/// <summary>
		/// Gets or sets the locationmodel state variable value.
		/// </summary>
		public string locationmodel
		{
			get
			{
				return (string) this._S.GetStateVariable("locationmodel");
			}
			set
			{
				this._S.SetStateVariable("locationmodel",value);
			}
		}

		/// <summary>
		/// Gets or sets the currentposition state variable value.
		/// </summary>
		public string currentposition
		{
			get
			{
				return (string) this._S.GetStateVariable("currentposition");
			}
			set
			{
				this._S.SetStateVariable("currentposition",value);
			}
		}

		/// <summary>
		/// Gets or sets the OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator object used by
		/// the locationproperty state variable.
		/// </summary>
		public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_locationproperty
		{
			get
			{
				// Looks up the variable object on every access and casts it to
				// UPnPModeratedStateVariable. The cast holds because BuildUPnPService creates all
				// three variables as that type.
				return ((OpenSource.UPnP.UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("locationproperty")).Accumulator;
			}
			set
			{
				((OpenSource.UPnP.UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("locationproperty")).Accumulator=value;
			}
		}
		/// <summary>
		/// Gets or sets the moderation duration for the locationproperty state variable.
		/// </summary>
		public double ModerationDuration_locationproperty
		{
			get
			{
				// Reads the period from the same moderated variable object that
				// Accumulator_locationproperty uses.
				return ((OpenSource.UPnP.UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("locationproperty")).ModerationPeriod;
			}
			set
			{
				((OpenSource.UPnP.UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("locationproperty")).ModerationPeriod=value;
			}
		}

		/// <summary>
		/// Gets or sets the OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator object used by
		/// the locationmodel state variable.
		/// </summary>
		public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_locationmodel
		{
			get
			{
				return ((OpenSource.UPnP.UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("locationmodel")).Accumulator;
			}
			set
			{
				((OpenSource.UPnP.UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("locationmodel")).Accumulator=value;
			}
		}
		/// <summary>
		/// Gets or sets the moderation duration for the locationmodel state variable.
		/// </summary>
		public double ModerationDuration_locationmodel
		{
			get
			{
				return ((OpenSource.UPnP.UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("locationmodel")).ModerationPeriod;
			}
			set
			{
				((OpenSource.UPnP.UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("locationmodel")).ModerationPeriod=value;
			}
		}

		/// <summary>
		/// Gets or sets the OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator object used by
		/// the currentposition state variable.
		/// </summary>
		public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_currentposition
		{
			get
			{
				return ((OpenSource.UPnP.UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("currentposition")).Accumulator;
			}
			set
			{
				((OpenSource.UPnP.UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("currentposition")).Accumulator=value;
			}
		}
		/// <summary>
		/// Gets or sets the moderation duration for the currentposition state variable.
		/// </summary>
		public double ModerationDuration_currentposition
		{
			get
			{
				return ((OpenSource.UPnP.UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("currentposition")).ModerationPeriod;
			}
			set
			{
				((OpenSource.UPnP.UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("currentposition")).ModerationPeriod=value;
			}
		}

		#endregion		
		
		#region Remove State Variable Methods

		/// <summary>
		/// Remove Method
		/// </summary>
		public void RemoveStateVariable_locationproperty()
		{
// Looks the variable up by name and passes that object to the service for removal. The properties
// and Accumulator/ModerationDuration members for this name look up the same variable, so they rely
// on it still being present.
this._S.GetUPnPService().RemoveStateVariable((this._S.GetUPnPService().GetStateVariableObject("locationproperty")));
		}

		/// <summary>
		/// Remove Method
		/// </summary>
		public void RemoveStateVariable_locationmodel()
		{
this._S.GetUPnPService().RemoveStateVariable((this._S.GetUPnPService().GetStateVariableObject("locationmodel")));
		}

		/// <summary>
		/// Remove Method
		/// </summary>
		public void RemoveStateVariable_currentposition()
		{
this._S.GetUPnPService().RemoveStateVariable((this._S.GetUPnPService().GetStateVariableObject("currentposition")));
		}

		#endregion
		
		#region Remove Action Methods

		/// <summary>
		/// Remove Method
		/// </summary>
		public void RemoveAction_GetCurrentPosition()
		{
			// Takes the action out of the service, using the same name it was added under in
			// BuildUPnPService.
			this._S.GetUPnPService().RemoveMethod("GetCurrentPosition");
		}

		/// <summary>
		/// Remove Method
		/// </summary>
		public void RemoveAction_GetLocationModel()
		{
			this._S.GetUPnPService().RemoveMethod("GetLocationModel");
		}

		/// <summary>
		/// Remove Method
		/// </summary>
		public void RemoveAction_GetLocationProperty()
		{
			this._S.GetUPnPService().RemoveMethod("GetLocationProperty");
		}

		/// <summary>
		/// Remove Method
		/// </summary>
		public void RemoveAction_SetCurrentPosition()
		{
			this._S.GetUPnPService().RemoveMethod("SetCurrentPosition");
		}

		/// <summary>
		/// Remove Method
		/// </summary>
		public void RemoveAction_SetLocationModel()
		{
			this._S.GetUPnPService().RemoveMethod("SetLocationModel");
		}

		/// <summary>
		/// Remove Method
		/// </summary>
		public void RemoveAction_SetLocationProperty()
		{
			this._S.GetUPnPService().RemoveMethod("SetLocationProperty");
		}

		#endregion		

		public IPEndPoint GetCaller()
		{
			return this._S.GetUPnPService().GetCaller();
		}
		
		public IPEndPoint GetReceiver()
		{
			return this._S.GetUPnPService().GetReceiver();
		}

		/// <summary>
		/// Represents the UPnP service URN 
		/// </summary>
		public static string URN = "urn:schemas-upnp-org:locationservice::1";

		/// <summary>
		/// This object is passed to the UPnPService as the last constructor argument. Its public
		/// action methods carry the names registered with AddMethod, and each one forwards to a
		/// handler chosen at call time.
		/// </summary>
		private class _DvLocationService
		{
			private UPnPService S;
			/// <summary>
			/// Set by the outer constructor to the outer class's own methods. Each is used only
			/// when the matching External_ delegate is null.
			/// </summary>
			public Delegate_GetCurrentPosition Sink_GetCurrentPosition = null;
			public Delegate_GetLocationModel Sink_GetLocationModel = null;
			public Delegate_GetLocationProperty Sink_GetLocationProperty = null;
			public Delegate_SetCurrentPosition Sink_SetCurrentPosition = null;
			public Delegate_SetLocationModel Sink_SetLocationModel = null;
			public Delegate_SetLocationProperty Sink_SetLocationProperty = null;
  
			/// <summary>
			/// Back reference read on every call to get the outer External_ delegates, so a
			/// delegate assigned later takes effect on the next request.
			/// </summary>
			private DvLocationService Outer = null;

			internal _DvLocationService(DvLocationService n)
			{
				this.Outer = n;
				// Built here, during outer construction, so the outer constructor can subscribe to
				// the variables straight afterwards.
				this.S = BuildUPnPService();
			}

			public UPnPService GetUPnPService()
			{
				return (this.S);
			}

			public void SetStateVariable(string VarName, object VarValue)
			{
				this.S.SetStateVariable(VarName,VarValue);
			}

			public object GetStateVariable(string VarName)
			{
				return(this.S.GetStateVariable(VarName));
			}	
			
			protected UPnPService BuildUPnPService()
			{
				// Each AddAssociation links a variable to an action argument by action name and
				// argument name. For example, currentposition is linked to GetCurrentPosition's
				// "position" result and to SetCurrentPosition's "currentposition" parameter.
				UPnPStateVariable[] vars = new UPnPStateVariable[3];
				vars[0] = new UPnPModeratedStateVariable("locationproperty", typeof(string), false);
				vars[0].AddAssociation("GetLocationProperty","key");
				vars[0].AddAssociation("GetLocationProperty","locationproperty");
				vars[0].AddAssociation("SetLocationProperty","locationproperty");
				vars[0].AddAssociation("SetLocationProperty","value");
				vars[1] = new UPnPModeratedStateVariable("locationmodel", typeof(string), false);
				vars[1].AddAssociation("GetLocationModel","locationmodel");
				vars[1].AddAssociation("SetLocationModel","locationmodel");
				vars[2] = new UPnPModeratedStateVariable("currentposition", typeof(string), false);
				vars[2].AddAssociation("GetCurrentPosition","position");
				vars[2].AddAssociation("SetCurrentPosition","currentposition");
				// Passes this nested object as the last argument, the object whose methods match
				// the action names added below.
				UPnPService s = new UPnPService(1, "urn:schemas-upnp-org:locationservice:1", "urn:schemas-upnp-org:locationservice::1", true, this);	
				for (int i = 0; i < vars.Length; ++i)
				{
				    s.AddStateVariable(vars[i]);
				}
				// Each name here matches a public method of this nested class declared below.
				s.AddMethod("GetCurrentPosition");
				s.AddMethod("GetLocationModel");
				s.AddMethod("GetLocationProperty");
				s.AddMethod("SetCurrentPosition");
				s.AddMethod("SetLocationModel");
				s.AddMethod("SetLocationProperty");
				return (s);
			}
			
			/// <summary>
			/// The attribute names the returned value "position", the argument name that
			/// BuildUPnPService associates with currentposition.
			/// </summary>
			[ReturnArgument("position")]
			public string GetCurrentPosition()
			{
				object rVal = null;
				// Checks the External_ delegate first on every call, so a handler assigned after
				// startup takes over from the Sink_ fallback without rebuilding the service.
				if (this.Outer.External_GetCurrentPosition != null)
				{
					rVal = this.Outer.External_GetCurrentPosition();
				}
				else
				{
					 rVal = this.Sink_GetCurrentPosition();
				}
// Both delegates already return string. rVal is typed object only because it starts as null before
// the branch.
return (string)rVal;
			}

			[ReturnArgument("locationmodel")]
			public string GetLocationModel()
			{
				object rVal = null;
				if (this.Outer.External_GetLocationModel != null)
				{
					rVal = this.Outer.External_GetLocationModel();
				}
				else
				{
					 rVal = this.Sink_GetLocationModel();
				}
return (string)rVal;
			}

			/// <summary>
			/// Passes key unchanged to whichever handler runs. No lookup happens in this method.
			/// </summary>
			[ReturnArgument("locationproperty")]
			public string GetLocationProperty(string key)
			{
				object rVal = null;
				if (this.Outer.External_GetLocationProperty != null)
				{
					rVal = this.Outer.External_GetLocationProperty(key);
				}
				else
				{
					 rVal = this.Sink_GetLocationProperty(key);
				}
return (string)rVal;
			}

			public void SetCurrentPosition (string currentposition)
			{
				if (this.Outer.External_SetCurrentPosition != null)
				{
					this.Outer.External_SetCurrentPosition(currentposition);
				}
				else
				{
					 this.Sink_SetCurrentPosition(currentposition);
				}
			}

			public void SetLocationModel (string locationmodel)
			{
				if (this.Outer.External_SetLocationModel != null)
				{
					this.Outer.External_SetLocationModel(locationmodel);
				}
				else
				{
					 this.Sink_SetLocationModel(locationmodel);
				}
			}

			/// <summary>
			/// Keeps the argument order for both handlers: locationproperty goes first and value
			/// second.
			/// </summary>
			public void SetLocationProperty (string locationproperty, string value)
			{
				if (this.Outer.External_SetLocationProperty != null)
				{
					this.Outer.External_SetLocationProperty(locationproperty, value);
				}
				else
				{
					 this.Sink_SetLocationProperty(locationproperty, value);
				}
			}
		}

		/// <summary>
		/// Order matters here: _S must exist before its variables can be subscribed to and before
		/// the Sink_ delegates are assigned.
		/// </summary>
		public DvLocationService()
		{
			this._S = new _DvLocationService(this);
			this._S.GetUPnPService().GetStateVariableObject("locationproperty").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_locationproperty);
			this._S.GetUPnPService().GetStateVariableObject("locationmodel").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_locationmodel);
			this._S.GetUPnPService().GetStateVariableObject("currentposition").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_currentposition);
			// Binds each fallback to this class's public method of the same name. Setting the
			// matching External_ field replaces that fallback on every call.
			this._S.Sink_GetCurrentPosition = new Delegate_GetCurrentPosition(GetCurrentPosition);
			this._S.Sink_GetLocationModel = new Delegate_GetLocationModel(GetLocationModel);
			this._S.Sink_GetLocationProperty = new Delegate_GetLocationProperty(GetLocationProperty);
			this._S.Sink_SetCurrentPosition = new Delegate_SetCurrentPosition(SetCurrentPosition);
			this._S.Sink_SetLocationModel = new Delegate_SetLocationModel(SetLocationModel);
			this._S.Sink_SetLocationProperty = new Delegate_SetLocationProperty(SetLocationProperty);
		}

		/// <summary>
		/// Runs the parameterless constructor first, so the service already exists when its
		/// ServiceID is set.
		/// </summary>
		public DvLocationService(string ID) : this()
		{
			this._S.GetUPnPService().ServiceID = ID;
		}
		
		public UPnPService GetUPnPService()
		{
			return (this._S.GetUPnPService());
		}
		
		/// <summary>
		/// Passes the library's change notification on as the typed event. NewValue is dropped, so
		/// handlers read the new value through the locationproperty property.
		/// </summary>
		private void OnModifiedSink_locationproperty(UPnPStateVariable sender, object NewValue)
		{
			if (OnStateVariableModified_locationpropertyHandler != null)
			{
				OnStateVariableModified_locationpropertyHandler(this);
			}	
		}

		/// <summary>
		/// Same relay as for locationproperty, using the locationmodel handler field.
		/// </summary>
		private void OnModifiedSink_locationmodel(UPnPStateVariable sender, object NewValue)
		{
			if (OnStateVariableModified_locationmodelHandler != null)
			{
				OnStateVariableModified_locationmodelHandler(this);
			}	
		}

		/// <summary>
		/// Same relay as for locationproperty, using the currentposition handler field.
		/// </summary>
		private void OnModifiedSink_currentposition(UPnPStateVariable sender, object NewValue)
		{
			if (OnStateVariableModified_currentpositionHandler != null)
			{
				OnStateVariableModified_currentpositionHandler(this);
			}	
		}

		#region Publish Action Methods

		/// <summary>
		/// Represents the method that will handle the external <b>GetCurrentPosition</b> service method request. 
		/// </summary>
		public delegate string Delegate_GetCurrentPosition();
		/// <summary>
		/// A public field, not an event, so assigning it replaces any earlier handler. Setting it
		/// back to null makes requests fall back to the Sink_ delegate bound to GetCurrentPosition.
		/// </summary>
		public Delegate_GetCurrentPosition External_GetCurrentPosition = null;

		/// <summary>
		/// Represents the method that will handle the external <b>GetLocationModel</b> service method request. 
		/// </summary>
		public delegate string Delegate_GetLocationModel();
		/// <summary>
		/// Its return value becomes the locationmodel result of a GetLocationModel request.
		/// </summary>
		public Delegate_GetLocationModel External_GetLocationModel = null;

		/// <summary>
		/// Represents the method that will handle the external <b>GetLocationProperty</b> service method request. 
		/// </summary>
		public delegate string Delegate_GetLocationProperty(string key);
		/// <summary>
		/// Receives the key from a GetLocationProperty request, and its return value becomes the
		/// locationproperty result.
		/// </summary>
		public Delegate_GetLocationProperty External_GetLocationProperty = null;

		/// <summary>
		/// Represents the method that will handle the external <b>SetCurrentPosition</b> service method request. 
		/// </summary>
		public delegate void Delegate_SetCurrentPosition(string currentposition);
		/// <summary>
		/// Receives the currentposition argument of a SetCurrentPosition request.
		/// </summary>
		public Delegate_SetCurrentPosition External_SetCurrentPosition = null;

		/// <summary>
		/// Represents the method that will handle the external <b>SetLocationModel</b> service method request. 
		/// </summary>
		public delegate void Delegate_SetLocationModel(string locationmodel);
		/// <summary>
		/// Receives the locationmodel argument of a SetLocationModel request.
		/// </summary>
		public Delegate_SetLocationModel External_SetLocationModel = null;

		/// <summary>
		/// Represents the method that will handle the external <b>SetLocationProperty</b> service method request. 
		/// </summary>
		public delegate void Delegate_SetLocationProperty(string locationproperty, string value);
		/// <summary>
		/// Receives the property name and the value in the order the request gives them.
		/// </summary>
		public Delegate_SetLocationProperty External_SetLocationProperty = null;

		public string GetCurrentPosition()
		{
			throw (new UPnPCustomException(800,"This method has not been completely implemented..."));
		}

		public string GetLocationModel()
		{
			throw (new UPnPCustomException(800,"This method has not been completely implemented..."));
		}

		public string GetLocationProperty(string key)
		{
			throw (new UPnPCustomException(800,"This method has not been completely implemented..."));
		}

		public void SetCurrentPosition(string currentposition)
		{
			throw (new UPnPCustomException(800,"This method has not been completely implemented..."));
		}

		public void SetLocationModel(string locationmodel)
		{
			throw (new UPnPCustomException(800,"This method has not been completely implemented..."));
		}

		public void SetLocationProperty(string locationproperty, string value)
		{
			throw (new UPnPCustomException(800,"This method has not been completely implemented..."));
		}


		#endregion
	}
}
