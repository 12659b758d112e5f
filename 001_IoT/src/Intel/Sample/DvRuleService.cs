namespace Intel.Sample
{
	using System;
	using OpenSource.UPnP;

	///  <summary>
	///	This stack was created by the UPnP stack builder utility version 0.0.0043
	///  </summary>
	///
	///  <remarks>
    ///  Stack Builder Command:  StackBuilder.exe  "/newns:Intel.Sample" "/newclass:DvRuleService" "/iname:rules-service.xml" "/namespace"
	///
	///  The following command line will convert rules-service.xml to the associated C# stubs:
	///
	///      StackBuilder.exe /NewNS:Intel.Sample /NewClass:DvRuleService /IName:rules-service.xml  /namespace
	///   </remarks>

	public class DvRuleService : IUPnPService
	{
		/// <summary>
		/// Kept equal by hand to the serviceType literal passed to UPnPService in BuildUPnPService;
		/// changing one does not change the other.
		/// </summary>
		public static string URN = "urn:schemas-upnp-org:service:ruleservice::1";

        /// <summary>
        /// _DvRuleService: This is the internal private implementation of the service.  The public
        /// implementation base class containing this implementation can be found below.
        /// </summary>

		private _DvRuleService _S;

		/// <summary>
		/// Private half that owns the UPnPService. It is built with this instance as its target,
		/// and actions are registered by name only, so the public method names here must stay
		/// EvaluateRules, GetExtensionObjects, GetRuleSet and SetRuleSet.
		/// </summary>
		private class _DvRuleService
		{
			private OpenSource.UPnP.UPnPService S;
			private DvRuleService Outer = null;

			/// <summary>
			/// Fallbacks used only when the matching External_ delegate on Outer is null. The outer
			/// constructor points them at its own stub methods, which throw error 800.
			/// </summary>
			public Delegate_EvaluateRules Sink_EvaluateRules;
			public Delegate_GetExtensionObjects Sink_GetExtensionObjects;
			public Delegate_GetRuleSet Sink_GetRuleSet;
			public Delegate_SetRuleSet Sink_SetRuleSet;

			/// <summary>
			/// The service and its three state variables are built here, so they exist before the
			/// outer constructor looks them up by name to hook OnModified.
			/// </summary>
			internal _DvRuleService( DvRuleService n )
			{
				Outer = n;
				S = BuildUPnPService();
			}

			public OpenSource.UPnP.UPnPService GetUPnPService()
			{
				return( S );
			}
			public void SetStateVariable(string VarName, object VarValue)
			{
				S.SetStateVariable(VarName, VarValue);
			}
			public object GetStateVariable(string VarName)
			{
				return(S.GetStateVariable(VarName));
			}

			///  <summary>
			///	This is the most technical part of the UPnP stack.  This
			///	declares the UPnP Service, all its Actions, and State Variables along with
			///	the schema for all the two.
			///
			///	XML DATA SCHEMA FOR: urn:upnp-org:serviceId:ruleservice:1
			///
			///	&lt;?xml version="1.0"?&gt;
			///	&lt;scpd xmlns="urn:schemas-upnp-org:service-1-0"&gt;
			///	&lt;specVersion&gt;
			///		&lt;major&gt;1&lt;/major&gt;
			///		&lt;minor&gt;0&lt;/minor&gt;
			///	&lt;/specVersion&gt;
			///	&lt;actionList&gt;
			///		&lt;action&gt;
			///			&lt;name&gt;EvaluateRules&lt;/name&gt;
			///			&lt;argumentList&gt;
			///				&lt;argument&gt;
			///					&lt;name&gt;IoTEvent&lt;/name&gt;
			///					&lt;relatedStateVariable&gt;subscribeevent&lt;/relatedStateVariable&gt;
			///					&lt;direction&gt;in&lt;/direction&gt;
			///				&lt;/argument&gt;
			///			&lt;/argumentList&gt;
			///		&lt;/action&gt;
			///		&lt;action&gt;
			///			&lt;name&gt;GetExtensionObjects&lt;/name&gt;
			///			&lt;argumentList&gt;
			///				&lt;argument&gt;
			///					&lt;name&gt;extensionObjects&lt;/name&gt;
			///					&lt;relatedStateVariable&gt;ExtensionObjects&lt;/relatedStateVariable&gt;
			///					&lt;direction&gt;out&lt;/direction&gt;
			///					&lt;retval/&gt;
			///				&lt;/argument&gt;
			///			&lt;/argumentList&gt;
			///		&lt;/action&gt;
			///		&lt;action&gt;
			///			&lt;name&gt;GetRuleSet&lt;/name&gt;
			///			&lt;argumentList&gt;
			///				&lt;argument&gt;
			///					&lt;name&gt;ruleset&lt;/name&gt;
			///					&lt;relatedStateVariable&gt;ruleset&lt;/relatedStateVariable&gt;
			///					&lt;direction&gt;out&lt;/direction&gt;
			///					&lt;retval/&gt;
			///				&lt;/argument&gt;
			///			&lt;/argumentList&gt;
			///		&lt;/action&gt;
			///		&lt;action&gt;
			///			&lt;name&gt;SetRuleSet&lt;/name&gt;
			///			&lt;argumentList&gt;
			///				&lt;argument&gt;
			///					&lt;name&gt;ruleset&lt;/name&gt;
			///					&lt;relatedStateVariable&gt;ruleset&lt;/relatedStateVariable&gt;
			///					&lt;direction&gt;in&lt;/direction&gt;
			///				&lt;/argument&gt;
			///			&lt;/argumentList&gt;
			///		&lt;/action&gt;
			///	&lt;/actionList&gt;
			///	&lt;serviceStateTable&gt;
			///		&lt;stateVariable sendEvents="no"&gt;
			///			&lt;name&gt;ruleset&lt;/name&gt;
			///			&lt;dataType&gt;string&lt;/dataType&gt;
			///			&lt;defaultValue&gt;?&lt;/defaultValue&gt;
			///		&lt;/stateVariable&gt;
			///		&lt;stateVariable sendEvents="yes"&gt;
			///			&lt;name&gt;subscribeevent&lt;/name&gt;
			///			&lt;dataType&gt;string&lt;/dataType&gt;
			///			&lt;defaultValue&gt;?&lt;/defaultValue&gt;
			///		&lt;/stateVariable&gt;
			///		&lt;stateVariable sendEvents="no"&gt;
			///			&lt;name&gt;ExtensionObjects&lt;/name&gt;
			///			&lt;dataType&gt;string&lt;/dataType&gt;
			///			&lt;defaultValue&gt;?&lt;/defaultValue&gt;
			///		&lt;/stateVariable&gt;
			///	&lt;/serviceStateTable&gt;
			///	&lt;/scpd&gt;	</summary>

			protected OpenSource.UPnP.UPnPService BuildUPnPService()
			{
				// These names must match the strings used with GetStateVariableObject in the outer
				// class and the action argument names below. A typo there finds no variable.
				OpenSource.UPnP.UPnPStateVariable[]__var = new OpenSource.UPnP.UPnPStateVariable[3];
				__var[0] = new OpenSource.UPnP.UPnPModeratedStateVariable("ruleset", typeof(System.String), false);
				// Both GetRuleSet and SetRuleSet carry their argument through the same ruleset
				// variable, as the schema's relatedStateVariable says.
				__var[0].AddAssociation("GetRuleSet", "ruleset");
				__var[0].AddAssociation("SetRuleSet", "ruleset");
				__var[1] = new OpenSource.UPnP.UPnPModeratedStateVariable("subscribeevent", typeof(System.String), false);
				__var[1].AddAssociation("EvaluateRules", "IoTEvent");
				__var[2] = new OpenSource.UPnP.UPnPModeratedStateVariable("ExtensionObjects", typeof(System.String), false);
				__var[2].AddAssociation("GetExtensionObjects", "extensionObjects");

				// The serviceType literal repeats URN. Passing this makes this object the target
				// for the methods added by name below.
				OpenSource.UPnP.UPnPService S = new OpenSource.UPnP.UPnPService(1, "urn:upnp-org:serviceId:ruleservice:1", "urn:schemas-upnp-org:service:ruleservice::1", true, this);

				// State variables, with their argument associations, are added before the actions
				// that refer to them.
				for(int i = 0; i < __var.Length; i++)
				{
					S.AddStateVariable(__var[i]);
				}

				S.AddMethod("EvaluateRules");
				S.AddMethod("GetExtensionObjects");
				S.AddMethod("GetRuleSet");
				S.AddMethod("SetRuleSet");

				return(S);
			}

			/// <summary>
			/// Outer.External_EvaluateRules is read on every call, so a handler set or cleared at
			/// runtime takes effect on the next invocation. While it is null, the sink runs, which
			/// by default throws error 800 to the caller.
			/// </summary>
			public void EvaluateRules(System.String IoTEvent)
			{
				if (Outer.External_EvaluateRules != null)
				{
					Outer.External_EvaluateRules(IoTEvent);
				}
				else
				{
					Sink_EvaluateRules(IoTEvent);
				}
			}


			/// <summary>
			/// Names the out argument as in the schema, so the return value is reported as
			/// extensionObjects.
			/// </summary>
			[OpenSource.UPnP.ReturnArgument("extensionObjects")]

			public System.String GetExtensionObjects()
			{
				// The result passes through a one-element object slot and is cast back. Both
				// delegate types return string, so the cast always holds, and a null result stays
				// null.
				System.Object[] __Params = null;
				if (Outer.External_GetExtensionObjects != null)
				{
					__Params = new System.Object[1];
					__Params[0] = Outer.External_GetExtensionObjects();
				}
				else
				{
					System.Object __R = Sink_GetExtensionObjects();
					__Params = new System.Object[1];
					__Params[0] = __R;
				}
				System.String __Ret = (System.String)(__Params[0]);
				return __Ret;
			}

			/// <summary>
			/// Names the out argument as in the schema, so the return value is reported as ruleset.
			/// </summary>
			[OpenSource.UPnP.ReturnArgument("ruleset")]

			public System.String GetRuleSet()
			{
				// Same pattern as GetExtensionObjects: external handler first, sink otherwise,
				// then the cast back from object.
				System.Object[] __Params = null;
				if (Outer.External_GetRuleSet != null)
				{
					__Params = new System.Object[1];
					__Params[0] = Outer.External_GetRuleSet();
				}
				else
				{
					System.Object __R = Sink_GetRuleSet();
					__Params = new System.Object[1];
					__Params[0] = __R;
				}
				System.String __Ret = (System.String)(__Params[0]);
				return __Ret;
			}

			/// <summary>
			/// External handler first, sink otherwise, checked on every call.
			/// </summary>
			public void SetRuleSet(System.String ruleset)
			{
				if (Outer.External_SetRuleSet != null)
				{
					Outer.External_SetRuleSet(ruleset);
				}
				else
				{
					Sink_SetRuleSet(ruleset);
				}
			}
		}

		/// <summary>
        /// VERSION: The value has been assigned from the following XML:
		/// 
		/// &lt;serviceType&gt;urn:schemas-upnp-org:service:ruleservice::1&lt;/serviceType&gt;
		/// 
        /// This value can be used to enable or disable settings/features
        /// dependent on the version of this service (default = 1)
        /// </summary>

		public double VERSION
		{
			get
			{
				// Parsed with InvariantCulture so that a version such as "1.0" reads as 1.0 under
				// any locale. A value that is not a plain number makes double.Parse throw
				// FormatException.
				return double.Parse(_S.GetUPnPService().Version, System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// This public delegate is an implementation of the UPnP stack entry into
		/// the custom state variable notification logic.  This allows you to define a
		/// method within your object that receives notifications of value updates within
		/// this state variable.
		/// </summary>

		public delegate void OnStateVariableModifiedHandler(DvRuleService sender);


		/// <summary>
        /// ruleset/OnStateVariableModified_ruleset: The value has been assigned from the following XML:
		///
		/// &lt;stateVariable sendEvents="no"&gt;&lt;name&gt;ruleset&lt;/name&gt;&lt;dataType&gt;string&lt;/dataType&gt;&lt;defaultValue&gt;?&lt;/defaultValue&gt;&lt;/stateVariable&gt;
		///
		/// This public event allows you to register a method that will receive
		/// asynchronous updates when this state variable is modified.
		/// </summary>
	public event OnStateVariableModifiedHandler OnStateVariableModified_ruleset
		{
			// Lock-free add. The new combined list is swapped in only if the field still holds the
			// list that was read. If another thread changed it in between, CompareExchange returns
			// that newer list and the loop retries, so no concurrent add is lost.
			add
			{
				OnStateVariableModifiedHandler d = OnStateVariableModified_ruleset_Event;
				OnStateVariableModifiedHandler x;
				do
				{
					x = d;
					OnStateVariableModifiedHandler w = (OnStateVariableModifiedHandler)Delegate.Combine(x, value);
					d = System.Threading.Interlocked.CompareExchange(ref OnStateVariableModified_ruleset_Event, w, x);
				} while (d != x);
			}

			// Same retry loop for removal. Delegate.Remove returns the list unchanged when the
			// handler is not in it, so removing twice is harmless.
			remove
			{
				OnStateVariableModifiedHandler d = OnStateVariableModified_ruleset_Event;
				OnStateVariableModifiedHandler x;
				do
				{
					x = d;
					OnStateVariableModifiedHandler w = (OnStateVariableModifiedHandler)Delegate.Remove(x, value);
					d = System.Threading.Interlocked.CompareExchange(ref OnStateVariableModified_ruleset_Event, w, x);
				} while (d != x);
			}
		}
		/// <summary>
		/// The field is copied to a local first, so a concurrent removal between the null check and
		/// the call cannot leave a null delegate to invoke. NewValue is not passed on; handlers
		/// read the current value through the ruleset property.
		/// </summary>
		private void OnModifiedSink_ruleset(OpenSource.UPnP.UPnPStateVariable sender, object NewValue)
		{
            OnStateVariableModifiedHandler d = OnStateVariableModified_ruleset_Event;
            if (d != null) { d(this); }
		}
		private OnStateVariableModifiedHandler OnStateVariableModified_ruleset_Event = null;
		/// <summary>
        /// subscribeevent/OnStateVariableModified_subscribeevent: The value has been assigned from the following XML:
		///
		/// &lt;stateVariable sendEvents="yes"&gt;&lt;name&gt;subscribeevent&lt;/name&gt;&lt;dataType&gt;string&lt;/dataType&gt;&lt;defaultValue&gt;?&lt;/defaultValue&gt;&lt;/stateVariable&gt;
		///
		/// This public event allows you to register a method that will receive
		/// asynchronous updates when this state variable is modified.
		/// </summary>
	public event OnStateVariableModifiedHandler OnStateVariableModified_subscribeevent
		{
			// Same lock-free add as for ruleset, on the subscribeevent list.
			add
			{
				OnStateVariableModifiedHandler d = OnStateVariableModified_subscribeevent_Event;
				OnStateVariableModifiedHandler x;
				do
				{
					x = d;
					OnStateVariableModifiedHandler w = (OnStateVariableModifiedHandler)Delegate.Combine(x, value);
					d = System.Threading.Interlocked.CompareExchange(ref OnStateVariableModified_subscribeevent_Event, w, x);
				} while (d != x);
			}

			// Same lock-free removal as for ruleset.
			remove
			{
				OnStateVariableModifiedHandler d = OnStateVariableModified_subscribeevent_Event;
				OnStateVariableModifiedHandler x;
				do
				{
					x = d;
					OnStateVariableModifiedHandler w = (OnStateVariableModifiedHandler)Delegate.Remove(x, value);
					d = System.Threading.Interlocked.CompareExchange(ref OnStateVariableModified_subscribeevent_Event, w, x);
				} while (d != x);
			}
		}
		/// <summary>
		/// Local copy guards against a concurrent removal, as in OnModifiedSink_ruleset.
		/// </summary>
		private void OnModifiedSink_subscribeevent(OpenSource.UPnP.UPnPStateVariable sender, object NewValue)
		{
            OnStateVariableModifiedHandler d = OnStateVariableModified_subscribeevent_Event;
            if (d != null) { d(this); }
		}
		private OnStateVariableModifiedHandler OnStateVariableModified_subscribeevent_Event = null;
		/// <summary>
        /// ExtensionObjects/OnStateVariableModified_ExtensionObjects: The value has been assigned from the following XML:
		///
		/// &lt;stateVariable sendEvents="no"&gt;&lt;name&gt;ExtensionObjects&lt;/name&gt;&lt;dataType&gt;string&lt;/dataType&gt;&lt;defaultValue&gt;?&lt;/defaultValue&gt;&lt;/stateVariable&gt;
		///
		/// This public event allows you to register a method that will receive
		/// asynchronous updates when this state variable is modified.
		/// </summary>
	public event OnStateVariableModifiedHandler OnStateVariableModified_ExtensionObjects
		{
			// Same lock-free add as for ruleset, on the ExtensionObjects list.
			add
			{
				OnStateVariableModifiedHandler d = OnStateVariableModified_ExtensionObjects_Event;
				OnStateVariableModifiedHandler x;
				do
				{
					x = d;
					OnStateVariableModifiedHandler w = (OnStateVariableModifiedHandler)Delegate.Combine(x, value);
					d = System.Threading.Interlocked.CompareExchange(ref OnStateVariableModified_ExtensionObjects_Event, w, x);
				} while (d != x);
			}

			// Same lock-free removal as for ruleset.
			remove
			{
				OnStateVariableModifiedHandler d = OnStateVariableModified_ExtensionObjects_Event;
				OnStateVariableModifiedHandler x;
				do
				{
					x = d;
					OnStateVariableModifiedHandler w = (OnStateVariableModifiedHandler)Delegate.Remove(x, value);
					d = System.Threading.Interlocked.CompareExchange(ref OnStateVariableModified_ExtensionObjects_Event, w, x);
				} while (d != x);
			}
		}
		/// <summary>
		/// Local copy guards against a concurrent removal, as in OnModifiedSink_ruleset.
		/// </summary>
		private void OnModifiedSink_ExtensionObjects(OpenSource.UPnP.UPnPStateVariable sender, object NewValue)
		{
            OnStateVariableModifiedHandler d = OnStateVariableModified_ExtensionObjects_Event;
            if (d != null) { d(this); }
		}
		private OnStateVariableModifiedHandler OnStateVariableModified_ExtensionObjects_Event = null;

		/// <summary>
        /// ruleset: This is the STRONGLY TYPED variable setter and getter for this state variable.
        ///
		/// The underlying state variable setter/getter for this state variable has been identified as:
		///
		/// &lt;stateVariable sendEvents="no"&gt;&lt;name&gt;ruleset&lt;/name&gt;&lt;dataType&gt;string&lt;/dataType&gt;&lt;defaultValue&gt;?&lt;/defaultValue&gt;&lt;/stateVariable&gt;
		///
		/// The underlying state variable is directly set and retrieved by the base UPnP stack and
		/// is completely self-contained.  So when this class is instantiated you can call these get/set methods and
		/// operate on the underlying data through the abstraction provided by the UPnP stack.  These methods
        /// are completely safe from asynchronous access by other threads.
		/// 
		/// Note that getters and setters are both thread-safe and externally accessible through the underlying UPnP Device object.
        ///
        /// If you call this method and the underlying object is NULL and the current thread is NOT the MicroStack
        /// thread, this thread context will block until the UPnP device is ready forcing a SYNCHRONOUS execution.
        ///
        /// THUS, it is insufficient to instantiate this class and call these methods to test the UPnP service.
        /// You must first add it as a child device or child service to a parent device with property set to be
        /// processed.
        ///
        /// To better understand the dynamics of the UPnP stack see the C# documents available in the
        /// \Documentation directory.
		/// </summary>
		///
		public System.String ruleset
		{
			get
			{
				// The cast assumes the stored value is a string, as the variable was declared with
				// typeof(System.String).
				return((System.String)_S.GetStateVariable("ruleset"));
			}

			set
			{
				// Goes through the UPnPService setter, which raises OnModified and so
				// OnStateVariableModified_ruleset.
				_S.SetStateVariable("ruleset", value);
			}
		}

		/// <summary>
        /// subscribeevent: This is the STRONGLY TYPED variable setter and getter for this state variable.
        ///
		/// The underlying state variable setter/getter for this state variable has been identified as:
		///
		/// &lt;stateVariable sendEvents="yes"&gt;&lt;name&gt;subscribeevent&lt;/name&gt;&lt;dataType&gt;string&lt;/dataType&gt;&lt;defaultValue&gt;?&lt;/defaultValue&gt;&lt;/stateVariable&gt;
		///
		/// The underlying state variable is directly set and retrieved by the base UPnP stack and
		/// is completely self-contained.  So when this class is instantiated you can call these get/set methods and
		/// operate on the underlying data through the abstraction provided by the UPnP stack.  These methods
        /// are completely safe from asynchronous access by other threads.
		/// 
		/// Note that getters and setters are both thread-safe and externally accessible through the underlying UPnP Device object.
        ///
        /// If you call this method and the underlying object is NULL and the current thread is NOT the MicroStack
        /// thread, this thread context will block until the UPnP device is ready forcing a SYNCHRONOUS execution.
        ///
        /// THUS, it is insufficient to instantiate this class and call these methods to test the UPnP service.
        /// You must first add it as a child device or child service to a parent device with property set to be
        /// processed.
        ///
        /// To better understand the dynamics of the UPnP stack see the C# documents available in the
        /// \Documentation directory.
		/// </summary>
		///
		public System.String subscribeevent
		{
			get
			{
				return((System.String)_S.GetStateVariable("subscribeevent"));
			}

			set
			{
				_S.SetStateVariable("subscribeevent", value);
			}
		}

		/// <summary>
        /// ExtensionObjects: This is the STRONGLY TYPED variable setter and getter for this state variable.
        ///
		/// The underlying state variable setter/getter for this state variable has been identified as:
		///
		/// &lt;stateVariable sendEvents="no"&gt;&lt;name&gt;ExtensionObjects&lt;/name&gt;&lt;dataType&gt;string&lt;/dataType&gt;&lt;defaultValue&gt;?&lt;/defaultValue&gt;&lt;/stateVariable&gt;
		///
		/// The underlying state variable is directly set and retrieved by the base UPnP stack and
		/// is completely self-contained.  So when this class is instantiated you can call these get/set methods and
		/// operate on the underlying data through the abstraction provided by the UPnP stack.  These methods
        /// are completely safe from asynchronous access by other threads.
		/// 
		/// Note that getters and setters are both thread-safe and externally accessible through the underlying UPnP Device object.
        ///
        /// If you call this method and the underlying object is NULL and the current thread is NOT the MicroStack
        /// thread, this thread context will block until the UPnP device is ready forcing a SYNCHRONOUS execution.
        ///
        /// THUS, it is insufficient to instantiate this class and call these methods to test the UPnP service.
        /// You must first add it as a child device or child service to a parent device with property set to be
        /// processed.
        ///
        /// To better understand the dynamics of the UPnP stack see the C# documents available in the
        /// \Documentation directory.
		/// </summary>
		///
		public System.String ExtensionObjects
		{
			get
			{
				return((System.String)_S.GetStateVariable("ExtensionObjects"));
			}

			set
			{
				_S.SetStateVariable("ExtensionObjects", value);
			}
		}
		/// <summary>
        /// These get/setters will allow external access to the object implementing the state variable accumulate
        /// and notify timing algorithms - I._E. a Moderator.
		///
		/// To learn more about the moderation algorithms used inside the UPnP stack SDK see the
		/// note pad document included in the \Documentation directory.
		///
		/// ruleset/Accumulator_ruleset
        /// **** NOTE: IF YOU GET A NULL REFERENCE EXCEPTION THEN YOU CALLED THIS METHOD WHEN THE
        /// THIS STATE VARIABLE HAS BEEN MARKED AS UNMODERATED
        /// </summary>

		public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_ruleset
		{
			get
			{
				// The cast holds because BuildUPnPService creates every variable as a
				// UPnPModeratedStateVariable. The variable is looked up by name on each access,
				// not cached.
				return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ruleset")).Accumulator;
			}

			set
			{
				((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ruleset")).Accumulator = value;
			}
		}
		///
 		/// <summary>
        /// These get/setters will allow external access to the object implementing the state variable accumulate
        /// and notify timing algorithms - I._E. a Moderator.
		///
		/// To learn more about the moderation algorithms used inside the UPnP stack SDK see the
		/// note pad document included in the \Documentation directory.
		///
		/// ruleset/ModerationDuration_ruleset
        /// **** NOTE: IF YOU GET A NULL REFERENCE EXCEPTION THEN YOU CALLED THIS METHOD WHEN THE
        /// THIS STATE VARIABLE HAS BEEN MARKED AS UNMODERATED
        /// </summary>

		public double ModerationDuration_ruleset
		{
			get
			{
				// ModerationPeriod is read from the same named lookup; the cast holds for the same
				// reason as in Accumulator_ruleset.
				return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ruleset")).ModerationPeriod;
			}

			set
			{
				((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ruleset")).ModerationPeriod = value;
			}
		}
		///
 		/// <summary>
        /// These get/setters will allow external access to the object implementing the state variable accumulate
        /// and notify timing algorithms - I._E. a Moderator.
		///
		/// To learn more about the moderation algorithms used inside the UPnP stack SDK see the
		/// note pad document included in the \Documentation directory.
		///
		/// subscribeevent/Accumulator_subscribeevent
        /// **** NOTE: IF YOU GET A NULL REFERENCE EXCEPTION THEN YOU CALLED THIS METHOD WHEN THE
        /// THIS STATE VARIABLE HAS BEEN MARKED AS UNMODERATED
        /// </summary>

		public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_subscribeevent
		{
			get
			{
				// Named lookup plus cast, as for Accumulator_ruleset.
				return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("subscribeevent")).Accumulator;
			}

			set
			{
				((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("subscribeevent")).Accumulator = value;
			}
		}
		///
 		/// <summary>
        /// These get/setters will allow external access to the object implementing the state variable accumulate
        /// and notify timing algorithms - I._E. a Moderator.
		///
		/// To learn more about the moderation algorithms used inside the UPnP stack SDK see the
		/// note pad document included in the \Documentation directory.
		///
		/// subscribeevent/ModerationDuration_subscribeevent
        /// **** NOTE: IF YOU GET A NULL REFERENCE EXCEPTION THEN YOU CALLED THIS METHOD WHEN THE
        /// THIS STATE VARIABLE HAS BEEN MARKED AS UNMODERATED
        /// </summary>

		public double ModerationDuration_subscribeevent
		{
			get
			{
				return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("subscribeevent")).ModerationPeriod;
			}

			set
			{
				((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("subscribeevent")).ModerationPeriod = value;
			}
		}
		///
 		/// <summary>
        /// These get/setters will allow external access to the object implementing the state variable accumulate
        /// and notify timing algorithms - I._E. a Moderator.
		///
		/// To learn more about the moderation algorithms used inside the UPnP stack SDK see the
		/// note pad document included in the \Documentation directory.
		///
		/// ExtensionObjects/Accumulator_ExtensionObjects
        /// **** NOTE: IF YOU GET A NULL REFERENCE EXCEPTION THEN YOU CALLED THIS METHOD WHEN THE
        /// THIS STATE VARIABLE HAS BEEN MARKED AS UNMODERATED
        /// </summary>

		public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_ExtensionObjects
		{
			get
			{
				// Named lookup plus cast, as for Accumulator_ruleset.
				return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ExtensionObjects")).Accumulator;
			}

			set
			{
				((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ExtensionObjects")).Accumulator = value;
			}
		}
		///
 		/// <summary>
        /// These get/setters will allow external access to the object implementing the state variable accumulate
        /// and notify timing algorithms - I._E. a Moderator.
		///
		/// To learn more about the moderation algorithms used inside the UPnP stack SDK see the
		/// note pad document included in the \Documentation directory.
		///
		/// ExtensionObjects/ModerationDuration_ExtensionObjects
        /// **** NOTE: IF YOU GET A NULL REFERENCE EXCEPTION THEN YOU CALLED THIS METHOD WHEN THE
        /// THIS STATE VARIABLE HAS BEEN MARKED AS UNMODERATED
        /// </summary>

		public double ModerationDuration_ExtensionObjects
		{
			get
			{
				return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ExtensionObjects")).ModerationPeriod;
			}

			set
			{
				((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("ExtensionObjects")).ModerationPeriod = value;
			}
		}
		///
		/// <summary>
        /// This method gives ability to remove the state variable form the interface defenition
        ///
        /// ruleset/RemoveStateVariable_ruleset</summary>
        ///

		public void RemoveStateVariable_ruleset()
		{
			// The accessors, events and constructor hooks in this class all fetch the variable by
			// the name "ruleset". After removal they have no variable of that name to work on.
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("ruleset"));
		}
		///
		/// <summary>
        /// This method gives ability to remove the state variable form the interface defenition
        ///
        /// subscribeevent/RemoveStateVariable_subscribeevent</summary>
        ///

		public void RemoveStateVariable_subscribeevent()
		{
			// Same name-based coupling as RemoveStateVariable_ruleset, for "subscribeevent".
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("subscribeevent"));
		}
		///
		/// <summary>
        /// This method gives ability to remove the state variable form the interface defenition
        ///
        /// ExtensionObjects/RemoveStateVariable_ExtensionObjects</summary>
        ///

		public void RemoveStateVariable_ExtensionObjects()
		{
			// Same name-based coupling as RemoveStateVariable_ruleset, for "ExtensionObjects".
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("ExtensionObjects"));
		}
		///
		/// <summary>
        /// This method gives ability to remove the EvaluateRules action form the interface defenition
        /// RemoveAction_EvaluateRules</summary>
        ///

		public void RemoveAction_EvaluateRules()
		{
			// Removal is by action name, which must match the name passed to AddMethod.
			_S.GetUPnPService().RemoveMethod("EvaluateRules");
		}
		///
		/// <summary>
        /// This method gives ability to remove the GetExtensionObjects action form the interface defenition
        /// GetExtensionObjects/RemoveAction_GetExtensionObjects</summary>
        ///

		public void RemoveAction_GetExtensionObjects()
		{
			_S.GetUPnPService().RemoveMethod("GetExtensionObjects");
		}
		///
		/// <summary>
        /// This method gives ability to remove the GetRuleSet action form the interface defenition
        /// GetRuleSet/RemoveAction_GetRuleSet</summary>
        ///

		public void RemoveAction_GetRuleSet()
		{
			_S.GetUPnPService().RemoveMethod("GetRuleSet");
		}
		///
		/// <summary>
        /// This method gives ability to remove the SetRuleSet action form the interface defenition
        /// SetRuleSet/RemoveAction_SetRuleSet</summary>
        ///

		public void RemoveAction_SetRuleSet()
		{
			_S.GetUPnPService().RemoveMethod("SetRuleSet");
		}
		///
		/// <summary>
        /// This method can be used from within any action method to retrieve the IP EndPoint information about
        /// who invoked this action (caller)</summary>
        ///

		public System.Net.IPEndPoint GetCaller()
		{
			// Delegates to the service for the endpoint of the current action call, so it is
			// meaningful from within an action handler.
			return _S.GetUPnPService().GetCaller();
		}
		///
		/// <summary>
        /// This method can be used from within any action method to retrieve the IP EndPoint information about
        /// where we received the action from (receiver)</summary>
        ///

		public System.Net.IPEndPoint GetReceiver()
		{
			return _S.GetUPnPService().GetReceiver();
		}

		/// <summary>
		/// This public delegate is an implementation of the UPnP stack entry into
		/// the custom action logic.
		/// </summary>
		///

		public delegate void Delegate_EvaluateRules(string IoTEvent);
		/// <summary>
		/// A public field read at each invocation. Assigning a handler replaces the throwing stub,
		/// and setting it back to null restores the stub.
		/// </summary>
		public Delegate_EvaluateRules External_EvaluateRules = null;


		/// <summary>
		/// This public delegate is an implementation of the UPnP stack entry into
		/// the custom action logic.
		/// </summary>
		///

		public delegate string Delegate_GetExtensionObjects();
		/// <summary>
		/// Same runtime override rule as External_EvaluateRules; the returned string becomes the
		/// extensionObjects out argument.
		/// </summary>
		public Delegate_GetExtensionObjects External_GetExtensionObjects = null;


		/// <summary>
		/// This public delegate is an implementation of the UPnP stack entry into
		/// the custom action logic.
		/// </summary>
		///

		public delegate string Delegate_GetRuleSet();
		/// <summary>
		/// Same runtime override rule; the returned string becomes the ruleset out argument.
		/// </summary>
		public Delegate_GetRuleSet External_GetRuleSet = null;


		/// <summary>
		/// This public delegate is an implementation of the UPnP stack entry into
		/// the custom action logic.
		/// </summary>
		///

		public delegate void Delegate_SetRuleSet(string ruleset);
		/// <summary>
		/// Same runtime override rule as External_EvaluateRules.
		/// </summary>
		public Delegate_SetRuleSet External_SetRuleSet = null;


		/// <summary>
		/// This is the constructor used to create this object.  Once you
		/// have created the object you need to connect your custom
		/// action/method methods using the hookup pattern below.</summary>

		public DvRuleService()
		{
			// _S must exist first: the OnModified hooks below look the variables up on its service
			// by name.
			_S = new _DvRuleService(this);
			_S.GetUPnPService().GetStateVariableObject("ruleset").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_ruleset);
			_S.GetUPnPService().GetStateVariableObject("subscribeevent").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_subscribeevent);
			_S.GetUPnPService().GetStateVariableObject("ExtensionObjects").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_ExtensionObjects);

			// Default sinks are this class's stubs. Each throws UPnPCustomException 800 until an
			// External_ delegate is set.
			_S.Sink_EvaluateRules = new Delegate_EvaluateRules(EvaluateRules);
			_S.Sink_GetExtensionObjects = new Delegate_GetExtensionObjects(GetExtensionObjects);
			_S.Sink_GetRuleSet = new Delegate_GetRuleSet(GetRuleSet);
			_S.Sink_SetRuleSet = new Delegate_SetRuleSet(SetRuleSet);

		}

		/// <summary>
		/// This is the constructor that MAY be used by inheriting objects
		/// the only exists to control the service unique identifier inside
		/// the constructor.  The tricky part is that ServiceId property MUST
		/// only be set AFTER the constructor otherwise it won't work with
		/// the requisite services dispatch tables</summary>
		///
		/// <param name="ID">
		/// This is the Service ID to assume for the Service.
		/// </param>

		public DvRuleService(string ID) : this()
		{
			// this() has already built and wired the service under its default ID, so the ID is
			// replaced only afterwards.
			_S.GetUPnPService().ServiceID = ID;
		}

		/// <summary>
		/// This method is used to retrieve the UPnP base service class associated
		/// with this wrapper.  This is typically used by the UPnP infrastructure
		/// but doesn't have any restriction for normal use.</summary>
		///
		/// <returns>
		/// This is the return is the UPnPService object used throughout
		/// the UPnP Stack framework, you may cast this to any child
		/// version of the UPnPService class you desire!</returns>

		public OpenSource.UPnP.UPnPService GetUPnPService()
		{
			return(_S.GetUPnPService());
		}
		/// <summary>
        /// This method may be called from within any custom action code
        /// to generate a UPnP status code.  Simply create one like this
        /// 
        /// throw(new OpenSource.UPnP.UPnPCustomException(UPNP_ERROR_CODE,"UPNP ERROR STRING"));</summary>

		public void EvaluateRules(System.String IoTEvent)
		{
			// Default action body; reached only while External_EvaluateRules is null.
			throw(new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		///
		/// <summary>
        /// This method may be called from within any custom action code
        /// to generate a UPnP status code.  Simply create one like this
        /// 
        /// throw(new OpenSource.UPnP.UPnPCustomException(UPNP_ERROR_CODE,"UPNP ERROR STRING"));</summary>

		public System.String GetExtensionObjects()
		{
			// Default action body; reached only while External_GetExtensionObjects is null.
			throw(new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		///
		/// <summary>
        /// This method may be called from within any custom action code
        /// to generate a UPnP status code.  Simply create one like this
        /// 
        /// throw(new OpenSource.UPnP.UPnPCustomException(UPNP_ERROR_CODE,"UPNP ERROR STRING"));</summary>

		public System.String GetRuleSet()
		{
			// Default action body; reached only while External_GetRuleSet is null.
			throw(new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
		}
		///
		/// <summary>
        /// This method may be called from within any custom action code
        /// to generate a UPnP status code.  Simply create one like this
        /// 
        /// throw(new OpenSource.UPnP.UPnPCustomException(UPNP_ERROR_CODE,"UPNP ERROR STRING"));</summary>

		public void SetRuleSet(System.String ruleset)
		{
			// Default action body; reached only while External_SetRuleSet is null.
			throw(new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
		}

	}

}
