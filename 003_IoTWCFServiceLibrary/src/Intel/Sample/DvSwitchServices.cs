/*
 * Publishes a UPnP switch service whose description, one moderated string variable named status
 * plus four actions, is built by the nested _DvSwitchServices class, which also serves the
 * actions. Each action call arriving there goes to the matching public External_ delegate when one
 * is set, and otherwise to a Sink_ delegate that the outer constructor points at the outer class's
 * own method. Changes to status come back out through the OnStateVariableModified_status event.
 * Every accessor reads or writes through the one UPnPService instance held by _S.
 */
namespace Intel.Sample {
    using System;
    using System.Net;
    using OpenSource.UPnP;
    public class DvSwitchServices : OpenSource.UPnP.IUPnPService
    {
        /// <summary>
        /// Same string that BuildUPnPService passes to UPnPService as the service type.
        /// </summary>
        public static string URN = "urn:schemas-upnp-org:service:switchservice::1";

        public double VERSION
        {
            get
            {
                // Parses with the invariant culture, so a version such as "1.0" reads the same
                // in a locale that uses a comma decimal separator.
                return double.Parse(_S.GetUPnPService().Version, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    
        public delegate void OnStateVariableModifiedHandler(DvSwitchServices sender);
        /// <summary>
        /// Raised with this wrapper as sender when the underlying status variable's OnModified
        /// fires.
        /// </summary>
        public event OnStateVariableModifiedHandler OnStateVariableModified_status;
    
        public string status
        {
            get
            {
                return((string)_S.GetStateVariable("status"));
            }
            set
            {
                _S.SetStateVariable("status", value);
                return;
            }
        }
    

    /// <summary>
    /// The cast relies on BuildUPnPService creating status as a UPnPModeratedStateVariable; this
    /// property and ModerationDuration_status look the variable up by name on every access.
    /// </summary>
    public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_status
    {
    	get
        {
            return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("status")).Accumulator;
    	}
    	set
        {
            ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("status")).Accumulator = value;
    	}
    }
    public double ModerationDuration_status
    {
    	set
        {
            ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("status")).ModerationPeriod = value;
    	}
    	get
        {
            return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("status")).ModerationPeriod;
    	}
    }
    /// <summary>
    /// After this, the status accessors above look up a variable that is no longer in the service,
    /// so use them only before calling it.
    /// </summary>
    public void RemoveStateVariable_status()
    {
        _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("status"));
    }

    /// <summary>
    /// Drops an action by the name BuildUPnPService registered it under; the delegates and methods
    /// for that action in this class are left as they are.
    /// </summary>
    public void RemoveAction_GetSwitchStatus()
    {
    	_S.GetUPnPService().RemoveMethod("GetSwitchStatus");
    }
    public void RemoveAction_SetSwitchStatus()
    {
    	_S.GetUPnPService().RemoveMethod("SetSwitchStatus");
    }
    public void RemoveAction_TurnOff()
    {
    	_S.GetUPnPService().RemoveMethod("TurnOff");
    }
    public void RemoveAction_TurnOn()
    {
    	_S.GetUPnPService().RemoveMethod("TurnOn");
    }
    
    public delegate string Delegate_GetSwitchStatus();
    /// <summary>
    /// When non-null, this takes precedence over the class's own GetSwitchStatus for incoming
    /// calls; the other External_ fields act the same way for their actions.
    /// </summary>
    public Delegate_GetSwitchStatus External_GetSwitchStatus = null;
    
    public delegate void Delegate_SetSwitchStatus(string status);
    public Delegate_SetSwitchStatus External_SetSwitchStatus = null;
    
    public delegate void Delegate_TurnOff();
    public Delegate_TurnOff External_TurnOff = null;
    
    public delegate void Delegate_TurnOn();
    public Delegate_TurnOn External_TurnOn = null;

    private _DvSwitchServices _S;
    public DvSwitchServices()
    {
        // Must run first, since every later line and every accessor reaches the service through
        // _S.
        _S = new _DvSwitchServices(this);
        _S.GetUPnPService().GetStateVariableObject("status").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_status);
        
        // The Sink_ delegates are the fallback used when the matching External_ field is null.
        _S.Sink_GetSwitchStatus = new Delegate_GetSwitchStatus(GetSwitchStatus);
        _S.Sink_SetSwitchStatus = new Delegate_SetSwitchStatus(SetSwitchStatus);
        _S.Sink_TurnOff = new Delegate_TurnOff(TurnOff);
        _S.Sink_TurnOn = new Delegate_TurnOn(TurnOn);
    }
    /// <summary>
    /// Chains to the parameterless constructor so the service exists, then overrides the service ID
    /// that BuildUPnPService set.
    /// </summary>
    public DvSwitchServices(System.String ID) : this()
    {
        _S.GetUPnPService().ServiceID = ID;
    }
    public OpenSource.UPnP.UPnPService GetUPnPService()
    {
        return(_S.GetUPnPService());
    }
    public System.Net.IPEndPoint GetCaller()
    {
        return(_S.GetUPnPService().GetCaller());
    }
    public System.Net.IPEndPoint GetReceiver()
    {
        return(_S.GetUPnPService().GetReceiver());
    }

/// <summary>
/// Passes neither the variable nor the new value on, so subscribers get only this wrapper and read
/// status themselves. The null check keeps a change with no subscribers from throwing.
/// </summary>
private void OnModifiedSink_status(OpenSource.UPnP.UPnPStateVariable sender, System.Object NewValue)
{
    if (this.OnStateVariableModified_status != null)
    {
        this.OnStateVariableModified_status(this);
    }
}
    public string GetSwitchStatus()
    {
        throw (new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
    }
    public void SetSwitchStatus(string status)
    {
        throw (new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
    }
    public void TurnOff()
    {
        throw (new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
    }
    public void TurnOn()
    {
        throw (new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
    }
    private class _DvSwitchServices
    {
        private OpenSource.UPnP.UPnPService S;
        public Delegate_GetSwitchStatus Sink_GetSwitchStatus;
        public Delegate_SetSwitchStatus Sink_SetSwitchStatus;
        public Delegate_TurnOff Sink_TurnOff;
        public Delegate_TurnOn Sink_TurnOn;
        
        
        /// <summary>
        /// Back-reference for reading the External_ fields at call time, so assigning one after
        /// construction still takes effect.
        /// </summary>
        private DvSwitchServices Outer = null;
        
        internal _DvSwitchServices(DvSwitchServices n)
        {
            Outer = n;
            S = BuildUPnPService();
        }
        
        public OpenSource.UPnP.UPnPService GetUPnPService()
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
        
        /// <summary>
        /// Runs inside the constructor before the outer class sets the Sink_ delegates, so it only
        /// declares the variable and the actions.
        /// </summary>
        protected OpenSource.UPnP.UPnPService BuildUPnPService()
        {
            OpenSource.UPnP.UPnPService tS;

            OpenSource.UPnP.UPnPStateVariable[] stateVars = new OpenSource.UPnP.UPnPStateVariable[1];
            stateVars[0] = new OpenSource.UPnP.UPnPModeratedStateVariable("status", typeof(string), false);
            // Ties status to the two actions that carry it, as GetSwitchStatus's result and
            // SetSwitchStatus's input.
            stateVars[0].AddAssociation("GetSwitchStatus", "status");
            stateVars[0].AddAssociation("SetSwitchStatus", "status");

            tS = new UPnPService(1.0, "urn:upnp-org:serviceId:switchservice:1", "urn:schemas-upnp-org:service:switchservice::1", true, this);
            
            for(int i=0;i<stateVars.Length;++i) tS.AddStateVariable(stateVars[i]);

            tS.AddMethod("GetSwitchStatus");
            tS.AddMethod("SetSwitchStatus");
            tS.AddMethod("TurnOff");
            tS.AddMethod("TurnOn");
            return(tS);
        }

        /// <summary>
        /// The returned value is named status, matching the association made in BuildUPnPService.
        /// </summary>
        [OpenSource.UPnP.ReturnArgument("status")]
        public string GetSwitchStatus()
        {
            
            Object retval = null;
            
            if (Outer.External_GetSwitchStatus != null)
            {
                retval = Outer.External_GetSwitchStatus();
            }
            else
            {
                retval = Sink_GetSwitchStatus();
            }
            return((string)retval);
        }
        
        public void SetSwitchStatus(string status)
        {
            
            // An External_ handler replaces the sink rather than running alongside it; TurnOff and
            // TurnOn below follow the same rule.
            if (Outer.External_SetSwitchStatus != null)
            {
                Outer.External_SetSwitchStatus(status);
                return;
            }
            Sink_SetSwitchStatus(status);
            return;
        }
        
        public void TurnOff()
        {
            
            if (Outer.External_TurnOff != null)
            {
                Outer.External_TurnOff();
                return;
            }
            Sink_TurnOff();
            return;
        }
        
        public void TurnOn()
        {
            
            if (Outer.External_TurnOn != null)
            {
                Outer.External_TurnOn();
                return;
            }
            Sink_TurnOn();
            return;
        }
    }

}
}
