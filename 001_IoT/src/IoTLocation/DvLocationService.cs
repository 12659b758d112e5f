using System;
using System.ComponentModel;
using OpenSource.UPnP;

namespace IoTLocation
{
	/// <summary>
	/// Device-side wrapper for the location service; it exposes the state variables as properties,
	/// raises a per-variable event on change, and routes each action either to an External_
	/// delegate or to a stub that throws.
	/// </summary>
	public class DvLocationService : IUPnPService
	{
		#region State Variables

		public double VERSION
		{
			get
			{
				// Parses the service version as a double using the invariant culture, so a
				// culture whose decimal separator is a comma reads it the same.
				return Double.Parse(_S.GetUPnPService().Version, System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		public delegate void OnStateVariableModifiedHandler(DvLocationService sender);
		/// <summary>
		/// The add and remove accessors lock on the instance so that concurrent subscribers cannot
		/// lose each other's handlers during Combine or Remove.
		/// </summary>
		public event OnStateVariableModifiedHandler OnStateVariableModified_maparea
		{
			add
			{
				lock(this)
				{
					_OnStateVariableModified_maparea_Event = (OnStateVariableModifiedHandler)System.Delegate.Combine(_OnStateVariableModified_maparea_Event, value);
				}
			}
			remove
			{
				lock(this)
				{
					_OnStateVariableModified_maparea_Event = (OnStateVariableModifiedHandler)System.Delegate.Remove(_OnStateVariableModified_maparea_Event, value);
				}
			}
		}
		private OnStateVariableModifiedHandler _OnStateVariableModified_maparea_Event = null;

		public string maparea
		{
			get
			{
				// Returns null while the variable has no value; only the metadata variables have a
				// default.
				return (string)_S.GetStateVariable("maparea");
			}
			set
			{
				_S.SetStateVariable("maparea",value);
			}
		}
		public event OnStateVariableModifiedHandler OnStateVariableModified_route
		{
			add
			{
				lock(this)
				{
					_OnStateVariableModified_route_Event = (OnStateVariableModifiedHandler)System.Delegate.Combine(_OnStateVariableModified_route_Event, value);
				}
			}
			remove
			{
				lock(this)
				{
					_OnStateVariableModified_route_Event = (OnStateVariableModifiedHandler)System.Delegate.Remove(_OnStateVariableModified_route_Event, value);
				}
			}
		}
		private OnStateVariableModifiedHandler _OnStateVariableModified_route_Event = null;

		public string route
		{
			get
			{
				return (string)_S.GetStateVariable("route");
			}
			set
			{
				_S.SetStateVariable("route",value);
			}
		}
		public event OnStateVariableModifiedHandler OnStateVariableModified__IoTResourceMetaData_
		{
			add
			{
				lock(this)
				{
					_OnStateVariableModified__IoTResourceMetaData__Event = (OnStateVariableModifiedHandler)System.Delegate.Combine(_OnStateVariableModified__IoTResourceMetaData__Event, value);
				}
			}
			remove
			{
				lock(this)
				{
					_OnStateVariableModified__IoTResourceMetaData__Event = (OnStateVariableModifiedHandler)System.Delegate.Remove(_OnStateVariableModified__IoTResourceMetaData__Event, value);
				}
			}
		}
		private OnStateVariableModifiedHandler _OnStateVariableModified__IoTResourceMetaData__Event = null;

		public string _IoTResourceMetaData_
		{
			get
			{
				return (string)_S.GetStateVariable("_IoTResourceMetaData_");
			}
			set
			{
				_S.SetStateVariable("_IoTResourceMetaData_",value);
			}
		}
		public event OnStateVariableModifiedHandler OnStateVariableModified_frompos
		{
			add
			{
				lock(this)
				{
					_OnStateVariableModified_frompos_Event = (OnStateVariableModifiedHandler)System.Delegate.Combine(_OnStateVariableModified_frompos_Event, value);
				}
			}
			remove
			{
				lock(this)
				{
					_OnStateVariableModified_frompos_Event = (OnStateVariableModifiedHandler)System.Delegate.Remove(_OnStateVariableModified_frompos_Event, value);
				}
			}
		}
		private OnStateVariableModifiedHandler _OnStateVariableModified_frompos_Event = null;

		public string frompos
		{
			get
			{
				return (string)_S.GetStateVariable("frompos");
			}
			set
			{
				_S.SetStateVariable("frompos",value);
			}
		}
		public event OnStateVariableModifiedHandler OnStateVariableModified_severity
		{
			add
			{
				lock(this)
				{
					_OnStateVariableModified_severity_Event = (OnStateVariableModifiedHandler)System.Delegate.Combine(_OnStateVariableModified_severity_Event, value);
				}
			}
			remove
			{
				lock(this)
				{
					_OnStateVariableModified_severity_Event = (OnStateVariableModifiedHandler)System.Delegate.Remove(_OnStateVariableModified_severity_Event, value);
				}
			}
		}
		private OnStateVariableModifiedHandler _OnStateVariableModified_severity_Event = null;

		public string severity
		{
			get
			{
				return (string)_S.GetStateVariable("severity");
			}
			set
			{
				_S.SetStateVariable("severity",value);
			}
		}
		public event OnStateVariableModifiedHandler OnStateVariableModified_distance
		{
			add
			{
				lock(this)
				{
					_OnStateVariableModified_distance_Event = (OnStateVariableModifiedHandler)System.Delegate.Combine(_OnStateVariableModified_distance_Event, value);
				}
			}
			remove
			{
				lock(this)
				{
					_OnStateVariableModified_distance_Event = (OnStateVariableModifiedHandler)System.Delegate.Remove(_OnStateVariableModified_distance_Event, value);
				}
			}
		}
		private OnStateVariableModifiedHandler _OnStateVariableModified_distance_Event = null;

		public string distance
		{
			get
			{
				return (string)_S.GetStateVariable("distance");
			}
			set
			{
				_S.SetStateVariable("distance",value);
			}
		}
		public event OnStateVariableModifiedHandler OnStateVariableModified__IoTStateVariableMetaData_
		{
			add
			{
				lock(this)
				{
					_OnStateVariableModified__IoTStateVariableMetaData__Event = (OnStateVariableModifiedHandler)System.Delegate.Combine(_OnStateVariableModified__IoTStateVariableMetaData__Event, value);
				}
			}
			remove
			{
				lock(this)
				{
					_OnStateVariableModified__IoTStateVariableMetaData__Event = (OnStateVariableModifiedHandler)System.Delegate.Remove(_OnStateVariableModified__IoTStateVariableMetaData__Event, value);
				}
			}
		}
		private OnStateVariableModifiedHandler _OnStateVariableModified__IoTStateVariableMetaData__Event = null;

		public string _IoTStateVariableMetaData_
		{
			get
			{
				return (string)_S.GetStateVariable("_IoTStateVariableMetaData_");
			}
			set
			{
				_S.SetStateVariable("_IoTStateVariableMetaData_",value);
			}
		}
		public event OnStateVariableModifiedHandler OnStateVariableModified_key
		{
			add
			{
				lock(this)
				{
					_OnStateVariableModified_key_Event = (OnStateVariableModifiedHandler)System.Delegate.Combine(_OnStateVariableModified_key_Event, value);
				}
			}
			remove
			{
				lock(this)
				{
					_OnStateVariableModified_key_Event = (OnStateVariableModifiedHandler)System.Delegate.Remove(_OnStateVariableModified_key_Event, value);
				}
			}
		}
		private OnStateVariableModifiedHandler _OnStateVariableModified_key_Event = null;

		/// <summary>
		/// The key entered for the map service is held here; anything that can read this state
		/// variable can read that key.
		/// </summary>
		public string key
		{
			get
			{
				return (string)_S.GetStateVariable("key");
			}
			set
			{
				_S.SetStateVariable("key",value);
			}
		}
		public event OnStateVariableModifiedHandler OnStateVariableModified_traffic
		{
			add
			{
				lock(this)
				{
					_OnStateVariableModified_traffic_Event = (OnStateVariableModifiedHandler)System.Delegate.Combine(_OnStateVariableModified_traffic_Event, value);
				}
			}
			remove
			{
				lock(this)
				{
					_OnStateVariableModified_traffic_Event = (OnStateVariableModifiedHandler)System.Delegate.Remove(_OnStateVariableModified_traffic_Event, value);
				}
			}
		}
		private OnStateVariableModifiedHandler _OnStateVariableModified_traffic_Event = null;

		public string traffic
		{
			get
			{
				return (string)_S.GetStateVariable("traffic");
			}
			set
			{
				_S.SetStateVariable("traffic",value);
			}
		}
		public event OnStateVariableModifiedHandler OnStateVariableModified_currentpos
		{
			add
			{
				lock(this)
				{
					_OnStateVariableModified_currentpos_Event = (OnStateVariableModifiedHandler)System.Delegate.Combine(_OnStateVariableModified_currentpos_Event, value);
				}
			}
			remove
			{
				lock(this)
				{
					_OnStateVariableModified_currentpos_Event = (OnStateVariableModifiedHandler)System.Delegate.Remove(_OnStateVariableModified_currentpos_Event, value);
				}
			}
		}
		private OnStateVariableModifiedHandler _OnStateVariableModified_currentpos_Event = null;

		public string currentpos
		{
			get
			{
				return (string)_S.GetStateVariable("currentpos");
			}
			set
			{
				_S.SetStateVariable("currentpos",value);
			}
		}
		public event OnStateVariableModifiedHandler OnStateVariableModified_currentaddress
		{
			add
			{
				lock(this)
				{
					_OnStateVariableModified_currentaddress_Event = (OnStateVariableModifiedHandler)System.Delegate.Combine(_OnStateVariableModified_currentaddress_Event, value);
				}
			}
			remove
			{
				lock(this)
				{
					_OnStateVariableModified_currentaddress_Event = (OnStateVariableModifiedHandler)System.Delegate.Remove(_OnStateVariableModified_currentaddress_Event, value);
				}
			}
		}
		private OnStateVariableModifiedHandler _OnStateVariableModified_currentaddress_Event = null;

		public string currentaddress
		{
			get
			{
				return (string)_S.GetStateVariable("currentaddress");
			}
			set
			{
				_S.SetStateVariable("currentaddress",value);
			}
		}
		public event OnStateVariableModifiedHandler OnStateVariableModified_toposition
		{
			add
			{
				lock(this)
				{
					_OnStateVariableModified_toposition_Event = (OnStateVariableModifiedHandler)System.Delegate.Combine(_OnStateVariableModified_toposition_Event, value);
				}
			}
			remove
			{
				lock(this)
				{
					_OnStateVariableModified_toposition_Event = (OnStateVariableModifiedHandler)System.Delegate.Remove(_OnStateVariableModified_toposition_Event, value);
				}
			}
		}
		private OnStateVariableModifiedHandler _OnStateVariableModified_toposition_Event = null;

		public string toposition
		{
			get
			{
				return (string)_S.GetStateVariable("toposition");
			}
			set
			{
				_S.SetStateVariable("toposition",value);
			}
		}
		public event OnStateVariableModifiedHandler OnStateVariableModified__IoTActionMetaData_
		{
			add
			{
				lock(this)
				{
					_OnStateVariableModified__IoTActionMetaData__Event = (OnStateVariableModifiedHandler)System.Delegate.Combine(_OnStateVariableModified__IoTActionMetaData__Event, value);
				}
			}
			remove
			{
				lock(this)
				{
					_OnStateVariableModified__IoTActionMetaData__Event = (OnStateVariableModifiedHandler)System.Delegate.Remove(_OnStateVariableModified__IoTActionMetaData__Event, value);
				}
			}
		}
		private OnStateVariableModifiedHandler _OnStateVariableModified__IoTActionMetaData__Event = null;

		public string _IoTActionMetaData_
		{
			get
			{
				return (string)_S.GetStateVariable("_IoTActionMetaData_");
			}
			set
			{
				_S.SetStateVariable("_IoTActionMetaData_",value);
			}
		}
		#endregion

		#region Properties for Moderation related properties

		/// <summary>
		/// The cast holds because BuildUPnPService creates every variable as
		/// UPnPModeratedStateVariable; a plain variable put in under this name would make the cast
		/// throw.
		/// </summary>
		public UPnPModeratedStateVariable.IAccumulator Accumulator_maparea
		{
			get
			{
				return(		(UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("maparea")).Accumulator;
			}
			set
			{
								((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("maparea")).Accumulator = value;
							}
		}

		/// <summary>
		/// The moderation period limits how often a change to this variable is passed on; it is set
		/// here directly on the variable object.
		/// </summary>
		public double ModerationDuration_maparea
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("maparea")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("maparea")).ModerationPeriod = value;
			}
		}

		public UPnPModeratedStateVariable.IAccumulator Accumulator_route
		{
			get
			{
				return(		(UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("route")).Accumulator;
			}
			set
			{
								((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("route")).Accumulator = value;
							}
		}

		public double ModerationDuration_route
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("route")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("route")).ModerationPeriod = value;
			}
		}

		public UPnPModeratedStateVariable.IAccumulator Accumulator__IoTResourceMetaData_
		{
			get
			{
				return(		(UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("_IoTResourceMetaData_")).Accumulator;
			}
			set
			{
								((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("_IoTResourceMetaData_")).Accumulator = value;
							}
		}

		public double ModerationDuration__IoTResourceMetaData_
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("_IoTResourceMetaData_")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("_IoTResourceMetaData_")).ModerationPeriod = value;
			}
		}

		public UPnPModeratedStateVariable.IAccumulator Accumulator_frompos
		{
			get
			{
				return(		(UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("frompos")).Accumulator;
			}
			set
			{
								((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("frompos")).Accumulator = value;
							}
		}

		public double ModerationDuration_frompos
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("frompos")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("frompos")).ModerationPeriod = value;
			}
		}

		public UPnPModeratedStateVariable.IAccumulator Accumulator_severity
		{
			get
			{
				return(		(UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("severity")).Accumulator;
			}
			set
			{
								((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("severity")).Accumulator = value;
							}
		}

		public double ModerationDuration_severity
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("severity")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("severity")).ModerationPeriod = value;
			}
		}

		public UPnPModeratedStateVariable.IAccumulator Accumulator_distance
		{
			get
			{
				return(		(UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("distance")).Accumulator;
			}
			set
			{
								((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("distance")).Accumulator = value;
							}
		}

		public double ModerationDuration_distance
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("distance")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("distance")).ModerationPeriod = value;
			}
		}

		public UPnPModeratedStateVariable.IAccumulator Accumulator__IoTStateVariableMetaData_
		{
			get
			{
				return(		(UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("_IoTStateVariableMetaData_")).Accumulator;
			}
			set
			{
								((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("_IoTStateVariableMetaData_")).Accumulator = value;
							}
		}

		public double ModerationDuration__IoTStateVariableMetaData_
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("_IoTStateVariableMetaData_")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("_IoTStateVariableMetaData_")).ModerationPeriod = value;
			}
		}

		public UPnPModeratedStateVariable.IAccumulator Accumulator_key
		{
			get
			{
				return(		(UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("key")).Accumulator;
			}
			set
			{
								((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("key")).Accumulator = value;
							}
		}

		public double ModerationDuration_key
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("key")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("key")).ModerationPeriod = value;
			}
		}

		public UPnPModeratedStateVariable.IAccumulator Accumulator_traffic
		{
			get
			{
				return(		(UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("traffic")).Accumulator;
			}
			set
			{
								((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("traffic")).Accumulator = value;
							}
		}

		public double ModerationDuration_traffic
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("traffic")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("traffic")).ModerationPeriod = value;
			}
		}

		public UPnPModeratedStateVariable.IAccumulator Accumulator_currentpos
		{
			get
			{
				return(		(UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("currentpos")).Accumulator;
			}
			set
			{
								((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("currentpos")).Accumulator = value;
							}
		}

		public double ModerationDuration_currentpos
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("currentpos")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("currentpos")).ModerationPeriod = value;
			}
		}

		public UPnPModeratedStateVariable.IAccumulator Accumulator_currentaddress
		{
			get
			{
				return(		(UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("currentaddress")).Accumulator;
			}
			set
			{
								((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("currentaddress")).Accumulator = value;
							}
		}

		public double ModerationDuration_currentaddress
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("currentaddress")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("currentaddress")).ModerationPeriod = value;
			}
		}

		public UPnPModeratedStateVariable.IAccumulator Accumulator_toposition
		{
			get
			{
				return(		(UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("toposition")).Accumulator;
			}
			set
			{
								((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("toposition")).Accumulator = value;
							}
		}

		public double ModerationDuration_toposition
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("toposition")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("toposition")).ModerationPeriod = value;
			}
		}

		public UPnPModeratedStateVariable.IAccumulator Accumulator__IoTActionMetaData_
		{
			get
			{
				return(		(UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("_IoTActionMetaData_")).Accumulator;
			}
			set
			{
								((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("_IoTActionMetaData_")).Accumulator = value;
							}
		}

		public double ModerationDuration__IoTActionMetaData_
		{
			get
			{
				return(((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("_IoTActionMetaData_")).ModerationPeriod);
			}
			set
			{
				((UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("_IoTActionMetaData_")).ModerationPeriod = value;
			}
		}

		#endregion
		#region State Variable Removal Methods
		/// <summary>
		/// After removal, the maparea property, its accumulator properties and its change hook no
		/// longer have a variable to act on.
		/// </summary>
		public void RemoveStateVariable_maparea()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("maparea"));
		}
		public void RemoveStateVariable_route()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("route"));
		}
		public void RemoveStateVariable__IoTResourceMetaData_()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("_IoTResourceMetaData_"));
		}
		public void RemoveStateVariable_frompos()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("frompos"));
		}
		public void RemoveStateVariable_severity()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("severity"));
		}
		public void RemoveStateVariable_distance()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("distance"));
		}
		public void RemoveStateVariable__IoTStateVariableMetaData_()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("_IoTStateVariableMetaData_"));
		}
		public void RemoveStateVariable_key()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("key"));
		}
		public void RemoveStateVariable_traffic()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("traffic"));
		}
		public void RemoveStateVariable_currentpos()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("currentpos"));
		}
		public void RemoveStateVariable_currentaddress()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("currentaddress"));
		}
		public void RemoveStateVariable_toposition()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("toposition"));
		}
		public void RemoveStateVariable__IoTActionMetaData_()
		{
			_S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("_IoTActionMetaData_"));
		}
		#endregion
		#region Action Removal Methods
		/// <summary>
		/// Removes the action from the published service; the dispatch methods and stubs in this
		/// class stay in place.
		/// </summary>
		public void RemoveAction_GetCurrentAddress()
		{
			_S.GetUPnPService().RemoveMethod("GetCurrentAddress");
		}
		public void RemoveAction_GetCurrentPosition()
		{
			_S.GetUPnPService().RemoveMethod("GetCurrentPosition");
		}
		public void RemoveAction_GetDistanceTo()
		{
			_S.GetUPnPService().RemoveMethod("GetDistanceTo");
		}
		public void RemoveAction_GetRouteFrom()
		{
			_S.GetUPnPService().RemoveMethod("GetRouteFrom");
		}
		public void RemoveAction_GetRouteTo()
		{
			_S.GetUPnPService().RemoveMethod("GetRouteTo");
		}
		public void RemoveAction_GetTrafficIncidents()
		{
			_S.GetUPnPService().RemoveMethod("GetTrafficIncidents");
		}
		public void RemoveAction_SetCurrentAddress()
		{
			_S.GetUPnPService().RemoveMethod("SetCurrentAddress");
		}
		public void RemoveAction_SetCurrentPosition()
		{
			_S.GetUPnPService().RemoveMethod("SetCurrentPosition");
		}
		public void RemoveAction_SetKey()
		{
			_S.GetUPnPService().RemoveMethod("SetKey");
		}
		#endregion
		
		#region Event Sinks

		/// <summary>
		/// Assign these to give the actions real behaviour; a non-null value takes precedence over
		/// the default stub.
		/// </summary>
		public Delegate_GetCurrentAddress External_GetCurrentAddress = null;
		public Delegate_GetCurrentPosition External_GetCurrentPosition = null;
		public Delegate_GetDistanceTo External_GetDistanceTo = null;
		public Delegate_GetRouteFrom External_GetRouteFrom = null;
		public Delegate_GetRouteTo External_GetRouteTo = null;
		public Delegate_GetTrafficIncidents External_GetTrafficIncidents = null;
		public Delegate_SetCurrentAddress External_SetCurrentAddress = null;
		public Delegate_SetCurrentPosition External_SetCurrentPosition = null;
		public Delegate_SetKey External_SetKey = null;
		#endregion
		/// <summary>
		/// This is the URN that identifies this UPnP Service
		/// </summary>
		public static string URN = "urn:schemas-upnp-org:service:LocationService::1";

		/// <summary>
		/// The inner service must exist before anything else, since every hookup below looks up
		/// variables on it by name; each name must match one created in BuildUPnPService or the
		/// lookup fails.
		/// </summary>
		public DvLocationService()
		{
			_S = new _DvLocationService(this);
			_S.GetUPnPService().GetStateVariableObject("maparea").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_maparea);
			_S.GetUPnPService().GetStateVariableObject("route").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_route);
			_S.GetUPnPService().GetStateVariableObject("_IoTResourceMetaData_").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink__IoTResourceMetaData_);
			_S.GetUPnPService().GetStateVariableObject("frompos").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_frompos);
			_S.GetUPnPService().GetStateVariableObject("severity").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_severity);
			_S.GetUPnPService().GetStateVariableObject("distance").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_distance);
			_S.GetUPnPService().GetStateVariableObject("_IoTStateVariableMetaData_").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink__IoTStateVariableMetaData_);
			_S.GetUPnPService().GetStateVariableObject("key").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_key);
			_S.GetUPnPService().GetStateVariableObject("traffic").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_traffic);
			_S.GetUPnPService().GetStateVariableObject("currentpos").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_currentpos);
			_S.GetUPnPService().GetStateVariableObject("currentaddress").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_currentaddress);
			_S.GetUPnPService().GetStateVariableObject("toposition").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink_toposition);
			_S.GetUPnPService().GetStateVariableObject("_IoTActionMetaData_").OnModified += new UPnPStateVariable.ModifiedHandler(OnModifiedSink__IoTActionMetaData_);
			// The Sink_ delegates point at the stubs below, so an action with no External_ handler
			// always ends in the stub.
			_S.Sink_GetCurrentAddress = new Delegate_GetCurrentAddress(GetCurrentAddress);
			_S.Sink_GetCurrentPosition = new Delegate_GetCurrentPosition(GetCurrentPosition);
			_S.Sink_GetDistanceTo = new Delegate_GetDistanceTo(GetDistanceTo);
			_S.Sink_GetRouteFrom = new Delegate_GetRouteFrom(GetRouteFrom);
			_S.Sink_GetRouteTo = new Delegate_GetRouteTo(GetRouteTo);
			_S.Sink_GetTrafficIncidents = new Delegate_GetTrafficIncidents(GetTrafficIncidents);
			_S.Sink_SetCurrentAddress = new Delegate_SetCurrentAddress(SetCurrentAddress);
			_S.Sink_SetCurrentPosition = new Delegate_SetCurrentPosition(SetCurrentPosition);
			_S.Sink_SetKey = new Delegate_SetKey(SetKey);
		}

		/// <summary>
		/// The service ID is replaced only after the default constructor has built the service with
		/// its fixed ID.
		/// </summary>
		public DvLocationService(string ID) : this()
		{
			_S.GetUPnPService().ServiceID = ID;
		}

		public UPnPService GetUPnPService()
		{
			return(_S.GetUPnPService());
		}

		/// <summary>
		/// Raises the public event with this wrapper as sender; the new value is not passed on, so
		/// subscribers read it back through the property.
		/// </summary>
		private void OnModifiedSink_maparea(UPnPStateVariable sender, object NewValue)
		{
			// The null check skips raising when there are no subscribers; the field is read twice
			// without the lock, so an unsubscribe in between is not guarded.
			if (_OnStateVariableModified_maparea_Event != null) _OnStateVariableModified_maparea_Event(this);
		}
		private void OnModifiedSink_route(UPnPStateVariable sender, object NewValue)
		{
			if (_OnStateVariableModified_route_Event != null) _OnStateVariableModified_route_Event(this);
		}
		private void OnModifiedSink__IoTResourceMetaData_(UPnPStateVariable sender, object NewValue)
		{
			if (_OnStateVariableModified__IoTResourceMetaData__Event != null) _OnStateVariableModified__IoTResourceMetaData__Event(this);
		}
		private void OnModifiedSink_frompos(UPnPStateVariable sender, object NewValue)
		{
			if (_OnStateVariableModified_frompos_Event != null) _OnStateVariableModified_frompos_Event(this);
		}
		private void OnModifiedSink_severity(UPnPStateVariable sender, object NewValue)
		{
			if (_OnStateVariableModified_severity_Event != null) _OnStateVariableModified_severity_Event(this);
		}
		private void OnModifiedSink_distance(UPnPStateVariable sender, object NewValue)
		{
			if (_OnStateVariableModified_distance_Event != null) _OnStateVariableModified_distance_Event(this);
		}
		private void OnModifiedSink__IoTStateVariableMetaData_(UPnPStateVariable sender, object NewValue)
		{
			if (_OnStateVariableModified__IoTStateVariableMetaData__Event != null) _OnStateVariableModified__IoTStateVariableMetaData__Event(this);
		}
		private void OnModifiedSink_key(UPnPStateVariable sender, object NewValue)
		{
			if (_OnStateVariableModified_key_Event != null) _OnStateVariableModified_key_Event(this);
		}
		private void OnModifiedSink_traffic(UPnPStateVariable sender, object NewValue)
		{
			if (_OnStateVariableModified_traffic_Event != null) _OnStateVariableModified_traffic_Event(this);
		}
		private void OnModifiedSink_currentpos(UPnPStateVariable sender, object NewValue)
		{
			if (_OnStateVariableModified_currentpos_Event != null) _OnStateVariableModified_currentpos_Event(this);
		}
		private void OnModifiedSink_currentaddress(UPnPStateVariable sender, object NewValue)
		{
			if (_OnStateVariableModified_currentaddress_Event != null) _OnStateVariableModified_currentaddress_Event(this);
		}
		private void OnModifiedSink_toposition(UPnPStateVariable sender, object NewValue)
		{
			if (_OnStateVariableModified_toposition_Event != null) _OnStateVariableModified_toposition_Event(this);
		}
		private void OnModifiedSink__IoTActionMetaData_(UPnPStateVariable sender, object NewValue)
		{
			if (_OnStateVariableModified__IoTActionMetaData__Event != null) _OnStateVariableModified__IoTActionMetaData__Event(this);
		}
		
		// Delegates for the UPnP actions
		public delegate string Delegate_GetCurrentAddress();
		public delegate string Delegate_GetCurrentPosition();
		public delegate string Delegate_GetDistanceTo(string ToPosition);
		public delegate string Delegate_GetRouteFrom(string FromPos);
		public delegate string Delegate_GetRouteTo(string position);
		public delegate string Delegate_GetTrafficIncidents(string MapArea, string Severity);
		public delegate void Delegate_SetCurrentAddress(string CurrentAddress);
		public delegate void Delegate_SetCurrentPosition(string CurrentPos);
		public delegate void Delegate_SetKey(string Key);

		// Default Stub Functions
		public string GetCurrentAddress()
		{	throw(new OpenSource.UPnP.UPnPCustomException(800,"This method has not been completely implemented..."));}

		public string GetCurrentPosition()
		{	throw(new OpenSource.UPnP.UPnPCustomException(800,"This method has not been completely implemented..."));}

		public string GetDistanceTo(string ToPosition)
		{	throw(new OpenSource.UPnP.UPnPCustomException(800,"This method has not been completely implemented..."));}

		public string GetRouteFrom(string FromPos)
		{	throw(new OpenSource.UPnP.UPnPCustomException(800,"This method has not been completely implemented..."));}

		public string GetRouteTo(string position)
		{	throw(new OpenSource.UPnP.UPnPCustomException(800,"This method has not been completely implemented..."));}

		public string GetTrafficIncidents(string MapArea, string Severity)
		{	throw(new OpenSource.UPnP.UPnPCustomException(800,"This method has not been completely implemented..."));}

		public void SetCurrentAddress(string CurrentAddress)
		{	throw(new OpenSource.UPnP.UPnPCustomException(800,"This method has not been completely implemented..."));}

		public void SetCurrentPosition(string CurrentPos)
		{	throw(new OpenSource.UPnP.UPnPCustomException(800,"This method has not been completely implemented..."));}

		public void SetKey(string Key)
		{	throw(new OpenSource.UPnP.UPnPCustomException(800,"This method has not been completely implemented..."));}

		#region Basic UPnP Engine Interaction Methods
		/// <summary>
		/// Created once in the constructor and never replaced; every property and method of the
		/// outer class goes through it.
		/// </summary>
		private _DvLocationService _S;

		/// <summary>
		/// Do not modify this class in any way.  It is auto-generated from CodeGenerator.xml
		///and will be overwritten should changes be neccesary.
		/// </summary>
		private class _DvLocationService
		{
			/// <summary>
			/// This class definition should never be modified, and is used purely
			/// by the UPnP engine to access external methods/state variables.
			/// </summary>
			UPnPService S;
			public Delegate_GetCurrentAddress Sink_GetCurrentAddress;
			public Delegate_GetCurrentPosition Sink_GetCurrentPosition;
			public Delegate_GetDistanceTo Sink_GetDistanceTo;
			public Delegate_GetRouteFrom Sink_GetRouteFrom;
			public Delegate_GetRouteTo Sink_GetRouteTo;
			public Delegate_GetTrafficIncidents Sink_GetTrafficIncidents;
			public Delegate_SetCurrentAddress Sink_SetCurrentAddress;
			public Delegate_SetCurrentPosition Sink_SetCurrentPosition;
			public Delegate_SetKey Sink_SetKey;
			/// <summary>
			/// Keep a reference to the instance of the service implementation that exposes
			///the externally visible methods and state variables for this service
			///implementation class.
			/// </summary>
			DvLocationService Outer = null;

			/// <summary>
			/// Constructor for the class, which requires the outer instance to the
			///class.
			/// </summary>
			/// <param name="n"></param>
			internal _DvLocationService(DvLocationService n)
			{
				// Outer must be set before the service is built, because the action methods
				// dispatch through Outer to reach the External_ delegates.
				this.Outer = n;
				// The service is built once per instance; each DvLocationService therefore owns
				// its own UPnPService and state variables.
				S = BuildUPnPService();
			}

			/// <summary>
			/// The UPnP Engine will call this method to mirror variables with the
			///UPnPService instance.
			/// </summary>
			/// <returns></returns>
			public UPnPService GetUPnPService()
			{
				// Returns the same instance on every call; all wrappers in the outer class act on
				// this one object.
				return(S);
			}

			public void SetStateVariable(string VarName, object VarValue)
			{
				// Writes go straight to the service; any change notice comes back through the
				// OnModified handlers wired in the outer constructor.
				S.SetStateVariable(VarName,VarValue);
			}
			public object GetStateVariable(string VarName)
			{
				return(S.GetStateVariable(VarName));
			}

			/// <summary>
			/// Builds an instance of the UPnPService object based on the information
			///from the service object.
			/// </summary>
			/// <returns></returns>
			protected UPnPService BuildUPnPService()
			{
				// Thirteen slots, one per state variable; the array length and the indices below
				// must stay in step, because the loop that registers them walks every slot and an
				// unfilled slot would be passed to AddStateVariable as null.
				UPnPStateVariable[] stateVars = new UPnPStateVariable[13];
				// Every variable is built as a moderated variable, which is what lets the
				// Accumulator_ and ModerationDuration_ properties cast the object from
				// GetStateVariableObject to UPnPModeratedStateVariable without a failing cast.
				stateVars[0] = new UPnPModeratedStateVariable("maparea",typeof(string),false);
				stateVars[0].AddAssociation("GetTrafficIncidents","MapArea");
				stateVars[1] = new UPnPModeratedStateVariable("route",typeof(string),false);
				// GetRouteFrom and GetRouteTo share this variable for their Route return value,
				// which is the name given in their ReturnArgument attributes.
				stateVars[1].AddAssociation("GetRouteFrom","Route");
				stateVars[1].AddAssociation("GetRouteTo","Route");
				stateVars[2] = new UPnPModeratedStateVariable("_IoTResourceMetaData_",typeof(string),false);
				// A default value is set only on the three metadata variables; every other
				// variable starts with no value, so its getter can return null until something
				// sets it.
				stateVars[2].DefaultValue = @"<?xml version='1.0' encoding='utf-8'?><serviceAnnotations xmlns='IoT'><name>LocationService</name><version>1</version><date>2015-06-04</date><shortDescription>Provides a service for location related information such as position, address, route, traffic, distance</shortDescription><longDescription>Provides a service for location related information such as position, address, route, traffic, distance</longDescription><referenceUrl></referenceUrl></serviceAnnotations>";
				stateVars[3] = new UPnPModeratedStateVariable("frompos",typeof(string),false);
				stateVars[3].AddAssociation("GetRouteFrom","FromPos");
				stateVars[4] = new UPnPModeratedStateVariable("severity",typeof(string),false);
				stateVars[4].AddAssociation("GetTrafficIncidents","Severity");
				stateVars[5] = new UPnPModeratedStateVariable("distance",typeof(string),false);
				stateVars[5].AddAssociation("GetDistanceTo","Distance");
				stateVars[6] = new UPnPModeratedStateVariable("_IoTStateVariableMetaData_",typeof(string),false);
				// Held as one literal string; its contents are not parsed or checked anywhere in
				// this class.
				stateVars[6].DefaultValue = @"<?xml version='1.0' encoding='utf-8'?><statevariablemetadata xmlns='IoT'><statevariableList><statevariable name='_template_'><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description>IDA Indoor Air Quality according to DIN 13779</description><referenceUrl>http://de.wikipedia.org/wiki/EN_13779</referenceUrl><valueset><entry><value>IDA1</value><description> HIGH :  CO2 PPM &lt; 400</description></entry><entry><value>IDA2</value><description>MEDIUM :  CO2 PPM &gt; 399, PPM &lt; 600</description></entry></valueset><vsReferenceUrl>http://de.wikipedia.org/wiki/EN_13779</vsReferenceUrl></statevariable><statevariable name='currentpos'><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>true</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description>The current geographical position of  the physical entity managed by the IoT resource</description><referenceUrl></referenceUrl><valueset></valueset><vsReferenceUrl></vsReferenceUrl></statevariable><statevariable name='toposition'><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description></description><referenceUrl></referenceUrl><valueset></valueset><vsReferenceUrl></vsReferenceUrl></statevariable><statevariable name='frompos'><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description></description><referenceUrl></referenceUrl><valueset></valueset><vsReferenceUrl></vsReferenceUrl></statevariable><statevariable name='route'><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description></description><referenceUrl></referenceUrl><valueset></valueset><vsReferenceUrl></vsReferenceUrl></statevariable><statevariable name='distance'><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM>M</IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description></description><referenceUrl></referenceUrl><valueset></valueset><vsReferenceUrl></vsReferenceUrl></statevariable><statevariable name='traffic'><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description></description><referenceUrl></referenceUrl><valueset></valueset><vsReferenceUrl></vsReferenceUrl></statevariable><statevariable name='currentaddress'><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description></description><referenceUrl></referenceUrl><valueset></valueset><vsReferenceUrl></vsReferenceUrl></statevariable><statevariable name='severity'><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description></description><referenceUrl></referenceUrl><valueset><entry><value>4</value><description>Serious</description></entry><entry><value>3</value><description>Moderate</description></entry><entry><value>2</value><description>Minor</description></entry><entry><value>1</value><description>Lowimpact</description></entry></valueset><vsReferenceUrl></vsReferenceUrl></statevariable><statevariable name='maparea'><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description>A rectangle:45.219,-122.325,47.610,-122.107</description><referenceUrl></referenceUrl><valueset></valueset><vsReferenceUrl></vsReferenceUrl></statevariable><statevariable name='Key'><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description></description><referenceUrl></referenceUrl><valueset></valueset><vsReferenceUrl></vsReferenceUrl></statevariable><statevariable name='key'><IoTEvent>false</IoTEvent><!-- checkbox - Generates IoT event when state changes --><IoTStored>false</IoTStored><!-- checkbox - Store state changes automatically using storage manager --><IoTUoM></IoTUoM><!-- Valueset? - Unit of Measurement C, cm, kg....etc --><description></description><referenceUrl></referenceUrl><valueset></valueset><vsReferenceUrl></vsReferenceUrl></statevariable></statevariableList></statevariablemetadata>";
				stateVars[7] = new UPnPModeratedStateVariable("key",typeof(string),false);
				// The key is stored as an ordinary state variable, so it can be read through the
				// key property like any other value.
				stateVars[7].AddAssociation("SetKey","Key");
				stateVars[8] = new UPnPModeratedStateVariable("traffic",typeof(string),false);
				stateVars[8].AddAssociation("GetTrafficIncidents","Traffic");
				stateVars[9] = new UPnPModeratedStateVariable("currentpos",typeof(string),false);
				// Getter and setter actions share one variable, so reading and writing the current
				// position use the same argument type.
				stateVars[9].AddAssociation("GetCurrentPosition","CurrentPos");
				stateVars[9].AddAssociation("SetCurrentPosition","CurrentPos");
				stateVars[10] = new UPnPModeratedStateVariable("currentaddress",typeof(string),false);
				stateVars[10].AddAssociation("GetCurrentAddress","CurrentAddress");
				stateVars[10].AddAssociation("SetCurrentAddress","CurrentAddress");
				stateVars[11] = new UPnPModeratedStateVariable("toposition",typeof(string),false);
				stateVars[11].AddAssociation("GetDistanceTo","ToPosition");
				// The same variable types the ToPosition argument of GetDistanceTo and the
				// position argument of GetRouteTo; the argument names must match the parameter
				// names of the action methods of this class exactly.
				stateVars[11].AddAssociation("GetRouteTo","position");
				stateVars[12] = new UPnPModeratedStateVariable("_IoTActionMetaData_",typeof(string),false);
				stateVars[12].DefaultValue = @"<?xml version='1.0' encoding='utf-8'?><actionmetadata xmlns='IoT'><actionList><action name='_template_'><description></description><referenceUrl></referenceUrl><effects><effect><stateVariable></stateVariable><description></description><referenceUrl></referenceUrl></effect></effects></action><action name='GetCurrentPosition'><description>Returns the geographical position where the physical IoT entity for the IoT resource is located</description><referenceUrl></referenceUrl><effects></effects></action><action name='SetCurrentPosition'><description>Sets the geographical position of the physical IoT entity managed byt the IoT resource</description><referenceUrl></referenceUrl><effects></effects></action><action name='GetCurrentAddress'><description>Returns the closest address to where the physical IoT entity for the IoT resource is located</description><referenceUrl></referenceUrl><effects></effects></action><action name='SetCurrentAddress'><description>Sets the address of the physical IoT entity managed byt the IoT resource</description><referenceUrl></referenceUrl><effects></effects></action><action name='GetRouteTo'><description>Calculates the route to a given position from the position of the physical IoT entity managed by the IoT Resource</description><referenceUrl></referenceUrl><effects></effects></action><action name='GetRouteFrom'><description>Calculates the route from a given position to the position of the physical IoT entity managed by the IoT Resource</description><referenceUrl></referenceUrl><effects></effects></action><action name='GetDistanceTo'><description>Calculates the distance rom the position of the IoT Resource to a given position</description><referenceUrl></referenceUrl><effects></effects></action><action name='GetTrafficIncidents'><description>Gets report about traffic incidents in a given area</description><referenceUrl></referenceUrl><effects></effects></action><action name='SetKey'><description>Sets the key to access Bing Maps</description><referenceUrl></referenceUrl><effects></effects></action></actionList></actionmetadata>";
				// Version 1.0 here is what the VERSION property later reads back and parses as a
				// double.
				UPnPService tmpService = new UPnPService(1.0,
				"urn:upnp-org:serviceId:LocationService:1",
				DvLocationService.URN,
				true,
				this);
				// State variables are added before the methods; each variable already carries its
				// action and argument associations, so the methods registered next can be matched
				// to the variables that type their arguments.
				for(int i=0;i<stateVars.Length;++i) tmpService.AddStateVariable(stateVars[i]);
				tmpService.AddMethod("GetCurrentAddress");
				tmpService.AddMethod("GetCurrentPosition");
				tmpService.AddMethod("GetDistanceTo");
				tmpService.AddMethod("GetRouteFrom");
				tmpService.AddMethod("GetRouteTo");
				tmpService.AddMethod("GetTrafficIncidents");
				tmpService.AddMethod("SetCurrentAddress");
				tmpService.AddMethod("SetCurrentPosition");
				tmpService.AddMethod("SetKey");
				return(tmpService);
			}
			/// <summary>
			/// This function is accessible as a UPnP action.  The following remarks
			///reflect what needs to be done for a successful action implementation,
			///which can be done either outside the class, but within the implementation
			///assembly (if the class has been made partial via the property), otherwise
			///the method can be modified below.  The method name/parameters must
			///not be modified.  To avoid being overwritten, the method can be moved
			///to other source files as given the code is properly organized into
			///partial classes.
			/// </summary>
			/// <returns></returns>
			[ReturnArgument("CurrentAddress")]
			public string GetCurrentAddress()
			{
				object returnObject = null;
				// An External_ delegate, when assigned, takes priority; otherwise the call falls
				// to the Sink_, which the outer constructor always points at the stub that throws
				// error 800.
				if (Outer.External_GetCurrentAddress != null)
				{
					returnObject = Outer.External_GetCurrentAddress();
				}
				else
				{
					returnObject = Sink_GetCurrentAddress();
				}
				// The result is cast back to string; a null from the handler passes through as
				// null.
				return((string)returnObject);
			}
			/// <summary>
			/// This function is accessible as a UPnP action.  The following remarks
			///reflect what needs to be done for a successful action implementation,
			///which can be done either outside the class, but within the implementation
			///assembly (if the class has been made partial via the property), otherwise
			///the method can be modified below.  The method name/parameters must
			///not be modified.  To avoid being overwritten, the method can be moved
			///to other source files as given the code is properly organized into
			///partial classes.
			/// </summary>
			/// <returns></returns>
			[ReturnArgument("CurrentPos")]
			public string GetCurrentPosition()
			{
				object returnObject = null;
				if (Outer.External_GetCurrentPosition != null)
				{
					returnObject = Outer.External_GetCurrentPosition();
				}
				else
				{
					returnObject = Sink_GetCurrentPosition();
				}
				// Same dispatch rule as GetCurrentAddress: the external handler first, the
				// throwing stub otherwise.
				return((string)returnObject);
			}
			/// <summary>
			/// This function is accessible as a UPnP action.  The following remarks
			///reflect what needs to be done for a successful action implementation,
			///which can be done either outside the class, but within the implementation
			///assembly (if the class has been made partial via the property), otherwise
			///the method can be modified below.  The method name/parameters must
			///not be modified.  To avoid being overwritten, the method can be moved
			///to other source files as given the code is properly organized into
			///partial classes.
			/// </summary>
			/// <returns></returns>
			/// <param name="ToPosition">UPnP Argument</param>
			[ReturnArgument("Distance")]
			public string GetDistanceTo(string ToPosition)
			{
				object returnObject = null;
				if (Outer.External_GetDistanceTo != null)
				{
					returnObject = Outer.External_GetDistanceTo(ToPosition);
				}
				else
				{
					returnObject = Sink_GetDistanceTo(ToPosition);
				}
				// The distance comes back as a string, not a number; callers parse it themselves.
				return((string)returnObject);
			}
			/// <summary>
			/// This function is accessible as a UPnP action.  The following remarks
			///reflect what needs to be done for a successful action implementation,
			///which can be done either outside the class, but within the implementation
			///assembly (if the class has been made partial via the property), otherwise
			///the method can be modified below.  The method name/parameters must
			///not be modified.  To avoid being overwritten, the method can be moved
			///to other source files as given the code is properly organized into
			///partial classes.
			/// </summary>
			/// <returns></returns>
			/// <param name="FromPos">UPnP Argument</param>
			[ReturnArgument("Route")]
			public string GetRouteFrom(string FromPos)
			{
				object returnObject = null;
				if (Outer.External_GetRouteFrom != null)
				{
					returnObject = Outer.External_GetRouteFrom(FromPos);
				}
				else
				{
					returnObject = Sink_GetRouteFrom(FromPos);
				}
				return((string)returnObject);
			}
			/// <summary>
			/// This function is accessible as a UPnP action.  The following remarks
			///reflect what needs to be done for a successful action implementation,
			///which can be done either outside the class, but within the implementation
			///assembly (if the class has been made partial via the property), otherwise
			///the method can be modified below.  The method name/parameters must
			///not be modified.  To avoid being overwritten, the method can be moved
			///to other source files as given the code is properly organized into
			///partial classes.
			/// </summary>
			/// <returns></returns>
			/// <param name="position">UPnP Argument</param>
			[ReturnArgument("Route")]
			public string GetRouteTo(string position)
			{
				object returnObject = null;
				if (Outer.External_GetRouteTo != null)
				{
					returnObject = Outer.External_GetRouteTo(position);
				}
				else
				{
					returnObject = Sink_GetRouteTo(position);
				}
				return((string)returnObject);
			}
			/// <summary>
			/// This function is accessible as a UPnP action.  The following remarks
			///reflect what needs to be done for a successful action implementation,
			///which can be done either outside the class, but within the implementation
			///assembly (if the class has been made partial via the property), otherwise
			///the method can be modified below.  The method name/parameters must
			///not be modified.  To avoid being overwritten, the method can be moved
			///to other source files as given the code is properly organized into
			///partial classes.
			/// </summary>
			/// <returns></returns>
			/// <param name="MapArea">UPnP Argument</param>
			/// <param name="Severity">UPnP Argument</param>
			[ReturnArgument("Traffic")]
			public string GetTrafficIncidents(string MapArea, string Severity)
			{
				object returnObject = null;
				if (Outer.External_GetTrafficIncidents != null)
				{
					returnObject = Outer.External_GetTrafficIncidents(MapArea, Severity);
				}
				else
				{
					returnObject = Sink_GetTrafficIncidents(MapArea, Severity);
				}
				// Both the area and the severity are passed through unchanged; no range or format
				// is checked here.
				return((string)returnObject);
			}
			/// <summary>
			/// This function is accessible as a UPnP action.  The following remarks
			///reflect what needs to be done for a successful action implementation,
			///which can be done either outside the class, but within the implementation
			///assembly (if the class has been made partial via the property), otherwise
			///the method can be modified below.  The method name/parameters must
			///not be modified.  To avoid being overwritten, the method can be moved
			///to other source files as given the code is properly organized into
			///partial classes.
			/// </summary>
			/// <returns></returns>
			/// <param name="CurrentAddress">UPnP Argument</param>
			public void SetCurrentAddress(string CurrentAddress)
			{
				// Void actions follow the same rule; with no external handler the stub throws, so
				// nothing is stored.
				if (Outer.External_SetCurrentAddress != null)
				{
					Outer.External_SetCurrentAddress(CurrentAddress);
				}
				else
				{
					Sink_SetCurrentAddress(CurrentAddress);
				}
			}
			/// <summary>
			/// This function is accessible as a UPnP action.  The following remarks
			///reflect what needs to be done for a successful action implementation,
			///which can be done either outside the class, but within the implementation
			///assembly (if the class has been made partial via the property), otherwise
			///the method can be modified below.  The method name/parameters must
			///not be modified.  To avoid being overwritten, the method can be moved
			///to other source files as given the code is properly organized into
			///partial classes.
			/// </summary>
			/// <returns></returns>
			/// <param name="CurrentPos">UPnP Argument</param>
			public void SetCurrentPosition(string CurrentPos)
			{
				if (Outer.External_SetCurrentPosition != null)
				{
					Outer.External_SetCurrentPosition(CurrentPos);
				}
				else
				{
					Sink_SetCurrentPosition(CurrentPos);
				}
			}
			/// <summary>
			/// This function is accessible as a UPnP action.  The following remarks
			///reflect what needs to be done for a successful action implementation,
			///which can be done either outside the class, but within the implementation
			///assembly (if the class has been made partial via the property), otherwise
			///the method can be modified below.  The method name/parameters must
			///not be modified.  To avoid being overwritten, the method can be moved
			///to other source files as given the code is properly organized into
			///partial classes.
			/// </summary>
			/// <returns></returns>
			/// <param name="Key">UPnP Argument</param>
			public void SetKey(string Key)
			{
				// The key is handed to the handler only; nothing in this method writes it into the
				// key state variable.
				if (Outer.External_SetKey != null)
				{
					Outer.External_SetKey(Key);
				}
				else
				{
					Sink_SetKey(Key);
				}
			}
			#endregion
		}
	}
}
