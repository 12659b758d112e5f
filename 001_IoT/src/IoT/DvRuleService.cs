using System;
using System.Net;
using System.Net.Sockets;
using System.Xml.Serialization;
using OpenSource.UPnP;

namespace IoT
{
	public class DvRuleService : IUPnPService
    {

        #region Constructor
        //
		// This is the constructor, where you can initialize any
		// state variables, and tell the underlying service what
		// Linkages you want to associate with which variables.
		//
		public DvRuleService()
		{
			// Start by building the underlying UPnP.Service
			_S = new _DvRuleService(this);
			// This runs after _S is built, because the state variable objects only exist once
			// BuildUPnPService has run. The handlers re-raise modifications as the typed
			// OnStateVariableModified_ events.
			_S.GetUPnPService().GetStateVariableObject("subscribeevent").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_subscribeevent);
			_S.GetUPnPService().GetStateVariableObject("ruleset").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_ruleset);

			//
			// Hook up the Method handlers (delegates)
			//
			_S.Sink_EvaluateRules = new Delegate_EvaluateRules(EvaluateRules);
			// The sinks must be assigned before the service receives requests. A null sink with no
			// external handler would make the dispatch call throw NullReferenceException.
			_S.Sink_GetRuleSet = new Delegate_GetRuleSet(GetRuleSet);
			_S.Sink_ListenToEvents = new Delegate_ListenToEvents(ListenToEvents);
			_S.Sink_SetRuleSet = new Delegate_SetRuleSet(SetRuleSet);
			_S.Sink_StopListenToEvents = new Delegate_StopListenToEvents(StopListenToEvents);
		}
        public DvRuleService(string ID)
            : this()
        {
            // This overrides the service ID set in BuildUPnPService. It runs after this() so the
            // service object already exists.
            _S.GetUPnPService().ServiceID = ID;
        }

        #endregion
        #region Service Accessor property
        public UPnPService GetUPnPService()
		{
			return(_S.GetUPnPService());
		}
		#endregion
        #region Evented State Variables Public Properties

        public event OnStateVariableModifiedHandler OnStateVariableModified_subscribeevent;
        public string subscribeevent
        {
            get
            {
                // The variable is declared as System.String, so the stored value casts directly to
                // string.
                return((string)_S.GetStateVariable("subscribeevent"));
            }

            set
            {
                // Setting the value goes through the UPnP service, which raises OnModified and so
                // OnStateVariableModified_subscribeevent.
                _S.SetStateVariable("subscribeevent", value);
            }
        }
        public event OnStateVariableModifiedHandler OnStateVariableModified_ruleset;
        public string ruleset
        {
            get
            {
                return((string)_S.GetStateVariable("ruleset"));
            }

            set
            {
                // Setting the value raises OnModified and so OnStateVariableModified_ruleset.
                _S.SetStateVariable("ruleset", value);
            }
        }

        #endregion
		#region State Variable Moderation Accessor Methods
		//
		// These properties are here so that you can manipulate
		// the moderation/throttling/Accumulation properties
		// of the state variables.
		// You must cast the variable to a
		// UPnPModeratedStateVariable class first.
		// for example:
		// ((UPnPModeratedStateVariable)Blah).ModificationDuration = 5;
		//

		public UPnPModeratedStateVariable.IAccumulator Accumulator_subscribeevent
		{
			get
			{
				// The cast holds for both variables as built. It only works while the variable is
				// still present on the service.
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("subscribeevent")).Accumulator);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("subscribeevent")).Accumulator = value;
			}
		}
		/// <summary>
		/// ModerationPeriod controls how often changes to this variable are published to
		/// subscribers.
		/// </summary>
		public double ModerationDuration_subscribeevent
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("subscribeevent")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("subscribeevent")).ModerationPeriod = value;
			}
		}

		public UPnPModeratedStateVariable.IAccumulator Accumulator_ruleset
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ruleset")).Accumulator);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ruleset")).Accumulator = value;
			}
		}
		public double ModerationDuration_ruleset
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ruleset")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ruleset")).ModerationPeriod = value;
			}
		}

		#endregion
		#region StateVariable Removal Methods

		/// <summary>
		/// After removal, the subscribeevent property and its moderation accessors no longer have a
		/// variable to look up.
		/// </summary>
		public void RemoveStateVariable_subscribeevent()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("subscribeevent"));
		}
		public void RemoveStateVariable_ruleset()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("ruleset"));
		}


		#endregion
        #region Action Removal Methods

        /// <summary>
        /// Removing an action stops remote clients from invoking it. The sink and external delegate
        /// stay assigned.
        /// </summary>
        public void RemoveAction_EvaluateRules()
        {
            _S.GetUPnPService().RemoveMethod("EvaluateRules");
        }
        public void RemoveAction_GetRuleSet()
        {
            _S.GetUPnPService().RemoveMethod("GetRuleSet");
        }
        public void RemoveAction_ListenToEvents()
        {
            _S.GetUPnPService().RemoveMethod("ListenToEvents");
        }
        public void RemoveAction_SetRuleSet()
        {
            _S.GetUPnPService().RemoveMethod("SetRuleSet");
        }
        public void RemoveAction_StopListenToEvents()
        {
            _S.GetUPnPService().RemoveMethod("StopListenToEvents");
        }

		//
		//  These methods are for getting access to the IP Address of who sent this request.
		//
		public IPEndPoint GetCaller()
		{
			// This returns the endpoint of the client whose request is being handled, as reported
			// by the underlying service.
			return(_S.GetUPnPService().GetCaller());
		}
		public IPEndPoint GetReceiver()
		{
			return(_S.GetUPnPService().GetReceiver());
		}

		#endregion
        #region Delegated Methods (Dispatch local to external methods)

        /// <summary>
        /// Leaving these null keeps the built-in handlers. Assigning one routes the matching remote
        /// action to it instead.
        /// </summary>
        public Delegate_EvaluateRules External_EvaluateRules = null;
        public Delegate_GetRuleSet External_GetRuleSet = null;
        public Delegate_ListenToEvents External_ListenToEvents = null;
        public Delegate_SetRuleSet External_SetRuleSet = null;
        public Delegate_StopListenToEvents External_StopListenToEvents = null;

		/// <summary>
		/// Handlers receive only the service. The new value is read through the matching property,
		/// such as ruleset or subscribeevent.
		/// </summary>
		public delegate void OnStateVariableModifiedHandler(DvRuleService sender); 

        public delegate void Delegate_EvaluateRules(string IoTEvent);
        public delegate string Delegate_GetRuleSet();
        public delegate void Delegate_ListenToEvents(string IoTEvent);
        public delegate void Delegate_SetRuleSet(string ruleset);
        public delegate void Delegate_StopListenToEvents(string IoTEvent);


		#endregion
        #region Constants and Accessor Properties

		// Service Version
		public double VERSION
	    {
		    get
		    {
			    // double.Parse uses the invariant culture. Version "1" gives 1.0.
			    return(double.Parse(_S.GetUPnPService().Version, System.Globalization.CultureInfo.InvariantCulture));
		    }
	    }
		
		#endregion
        #region Member Variables


		// Define UPnP Service Name in URN format.
		// This is the service type we will be using, to identify our service.
		public static string URN = "urn:schemas-upnp-org:service:ruleservice:1";

		/// <summary>
		/// _S is created in the parameterless constructor, which every constructor chains to, so it
		/// is never null after construction.
		/// </summary>
		private _DvRuleService _S;
        #endregion
        #region Private Classes (to facilitate delegate sinks)

        /// <summary>
		/// This is the actual class that represents the service.
		/// </summary>
		private class _DvRuleService
		{
			/// <summary>
			/// Reference to the UPnP framework
			/// </summary>
			private UPnPService S;
	
			/// <summary>
			/// Map methods to local interface
			/// </summary>
            public DvRuleService.Delegate_EvaluateRules Sink_EvaluateRules;
            public DvRuleService.Delegate_GetRuleSet Sink_GetRuleSet;
            public DvRuleService.Delegate_ListenToEvents Sink_ListenToEvents;
            public DvRuleService.Delegate_SetRuleSet Sink_SetRuleSet;
            public DvRuleService.Delegate_StopListenToEvents Sink_StopListenToEvents;
            /// <summary>
            /// Outer is set once in the constructor and is never null afterwards.
            /// </summary>
            private DvRuleService Outer = null;
	
			/// <summary>
			/// Default initializer. Constructs the underlying service.
			/// </summary>
			internal _DvRuleService(DvRuleService n)
			{
                // Outer is needed so each action can check the outer object's External_ delegates
                // at call time.
                Outer = n;
				S = BuildUPnPService();
			}

			/// <summary>
			/// Accessor for underlying UPnP Service
			/// </summary>
			/// <returns>The underlying UPnP service</returns>
			public UPnPService GetUPnPService()
			{
				return(S);
			}
		
			/// <summary>
			/// Convenient accessor to set a state variable.
			/// </summary>
			/// <param name="VarName">Variable to set</param>
			/// <param name="VarValue">Value to set variable to</param>
			public void SetStateVariable(string VarName, object VarValue) { S.SetStateVariable(VarName, VarValue); }
	
			/// <summary>
			/// Convenient accessor to access the value of a state variable
			/// </summary>
			/// <param name="VarName">Variable to access</param>
			/// <returns>Value of variable</returns>
			public object GetStateVariable(string VarName) { return(S.GetStateVariable(VarName)); }
		
			/// <summary>
			/// Builds the underlying UPnP Service structure with all actions and
			/// state variables.
			/// </summary>
			/// <returns>Constructed UPnPService object</returns>
			protected UPnPService BuildUPnPService()
			{
                // The array length must equal the number of variables created below, or the add
                // loop would hit a null entry or leave one out.
                UPnPStateVariable[] stateVars = new UPnPStateVariable[2];
                // Both variables are created as UPnPModeratedStateVariable. The moderation
                // accessors above rely on this when they cast.
                stateVars[0] = new UPnPModeratedStateVariable("subscribeevent", typeof(System.String), false);
                stateVars[0].AddAssociation("EvaluateRules", "IoTEvent");
                stateVars[0].AddAssociation("ListenToEvents", "IoTEvent");
                stateVars[0].AddAssociation("StopListenToEvents", "IoTEvent");
                // The association ties GetRuleSet's "ruleset" return argument to this variable's
                // string type.
                stateVars[1] = new UPnPModeratedStateVariable("ruleset", typeof(System.String), false);
                stateVars[1].AddAssociation("GetRuleSet", "ruleset");
                stateVars[1].AddAssociation("SetRuleSet", "ruleset");

				// Next we will create the service object
                UPnPService serviceObject = new UPnPService(1, "urn:upnp-org:serviceId:ruleservice:1", "urn:schemas-upnp-org:service:ruleservice:1", true, this);
				// Add the variables to the service
				int i;
				// Each variable is added before the methods, so the argument associations made
				// above can be resolved against the service.
				for(i=0;i<stateVars.Length;++i)
				{
					serviceObject.AddStateVariable(stateVars[i]);
				}

                // Now let's add methods to the service
                serviceObject.AddMethod("EvaluateRules");
                serviceObject.AddMethod("GetRuleSet");
                serviceObject.AddMethod("ListenToEvents");
                serviceObject.AddMethod("SetRuleSet");
                serviceObject.AddMethod("StopListenToEvents");

				// Return the built UPnP service
				return(serviceObject);
			}
		
			#region Service Methods
        /// <summary>
        /// This method is called by the framework when the remote client is
        /// requesting this operation
        /// </summary>
        public void EvaluateRules(System.String IoTEvent)
        {
            // The external delegate is checked on every request, so assigning
            // External_EvaluateRules at any time redirects the next call. While it is null, the
            // call falls back to the sink, which the constructor points at this class's own
            // EvaluateRules.
            if (Outer.External_EvaluateRules != null) Outer.External_EvaluateRules(IoTEvent);
            else Sink_EvaluateRules(IoTEvent);
        }
        /// <summary>
        /// This method is called by the framework when the remote client is
        /// requesting this operation
        /// </summary>
        [ReturnArgument("ruleset")]
        public System.String GetRuleSet()
        {
            object result = null;
            // The external handler takes precedence over the sink. Whatever either returns is sent
            // back as the "ruleset" return argument, and a null string passes through unchanged.
            if (Outer.External_GetRuleSet != null) result = Outer.External_GetRuleSet();
            else result = Sink_GetRuleSet();
            // The cast cannot fail because both delegate types return string.
            return((System.String)result);
        }
        /// <summary>
        /// This method is called by the framework when the remote client is
        /// requesting this operation
        /// </summary>
        public void ListenToEvents(System.String IoTEvent)
        {
            // The same dispatch rule applies as in EvaluateRules: the external handler if set,
            // otherwise the sink wired in the constructor.
            if (Outer.External_ListenToEvents != null) Outer.External_ListenToEvents(IoTEvent);
            else Sink_ListenToEvents(IoTEvent);
        }
        /// <summary>
        /// This method is called by the framework when the remote client is
        /// requesting this operation
        /// </summary>
        public void SetRuleSet(System.String ruleset)
        {
            // The same dispatch rule applies: a non-null External_SetRuleSet replaces the built-in
            // handler for every subsequent request.
            if (Outer.External_SetRuleSet != null) Outer.External_SetRuleSet(ruleset);
            else Sink_SetRuleSet(ruleset);
        }
        /// <summary>
        /// This method is called by the framework when the remote client is
        /// requesting this operation
        /// </summary>
        public void StopListenToEvents(System.String IoTEvent)
        {
            // The same dispatch rule applies as for the other actions.
            if (Outer.External_StopListenToEvents != null) Outer.External_StopListenToEvents(IoTEvent);
            else Sink_StopListenToEvents(IoTEvent);
        }

			#endregion
		}

		#endregion

		#region State Variable Modification Sinks/Handlers

		// This code is called by the framework when you modify a
		// State Variable in your underlying UPnPService object.
		// This allows you to trap and process the event on the
		// Object oriented (static/compile time) interface.

        private void OnModifiedSink_subscribeevent(UPnPStateVariable sender, object NewValue)
        {
            // The new value is not forwarded, and nothing is raised when no handler is subscribed.
            if (OnStateVariableModified_subscribeevent != null) OnStateVariableModified_subscribeevent(this);
        }
        private void OnModifiedSink_ruleset(UPnPStateVariable sender, object NewValue)
        {
            if (OnStateVariableModified_ruleset != null) OnStateVariableModified_ruleset(this);
        }

		#endregion
        #region Manual Action Definitions
        public void EvaluateRules(string IoTEvent)
        {
            throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
        }
        public string GetRuleSet()
        {
            throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
        }
        public void ListenToEvents(string IoTEvent)
        {
            throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
        }
        public void SetRuleSet(string ruleset)
        {
            throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
        }
        public void StopListenToEvents(string IoTEvent)
        {
            throw(new UPnPCustomException(800, "This method has not been completely implemented..."));
        }


        #endregion
	}
} // end namespace
