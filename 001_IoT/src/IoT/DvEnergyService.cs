/*
 * Exposes an energy-reporting UPnP service as a device-side object with fourteen string state
 * variables, fifteen named actions and one change event per variable. A private nested class
 * builds and holds the UPnPService. That nested object is also the instance handed to the service,
 * so its public methods answer the actions. Each of those methods first tries a caller-assigned
 * External_ delegate on the outer class. If none is set, it falls back to a Sink_ delegate that
 * the outer constructor binds to the outer method of the same name. Properties read and write the
 * variables through the holder, and the constructor hooks each variable's OnModified so that a
 * change is re-raised as the matching OnStateVariableModified_ event.
 */
using System;
using System.Net;
using OpenSource.UPnP;
using System.ServiceModel;

using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace IoT
{
    /// <summary>
    /// Wraps one UPnPService instance; every member below reaches it through the _S holder created
    /// first in the constructor, so no member is usable before construction finishes.
    /// </summary>
    public class DvEnergyService : IUPnPService
    {
        /// <summary>
        /// Parses the version text reported by the underlying service with the invariant culture. A
        /// value such as "1.0" therefore reads as 1.0 even where the current culture uses a comma
        /// as decimal separator; text that is not a number throws FormatException on every read.
        /// </summary>
        public double VERSION { get { return double.Parse(this._S.GetUPnPService().Version, System.Globalization.CultureInfo.InvariantCulture); } }
        /// <summary>
        /// Raised with this object as sender whenever the library signals OnModified for
        /// RemainingLifeTime. The new value is not passed along, so a handler reads the
        /// RemainingLifeTime property to see it.
        /// </summary>
        public event DvEnergyService.OnStateVariableModifiedHandler OnStateVariableModified_RemainingLifeTime;
        /// <summary>
        /// Like the other change events, this is only raised because the constructor subscribed
        /// OnModifiedSink_EnergyClassification; a new variable needs both a sink and a subscription
        /// line there.
        /// </summary>
        public event DvEnergyService.OnStateVariableModifiedHandler OnStateVariableModified_EnergyClassification;
        public event DvEnergyService.OnStateVariableModifiedHandler OnStateVariableModified_CurrentEffect;
        public event DvEnergyService.OnStateVariableModifiedHandler OnStateVariableModified_EnergyMode;
        public event DvEnergyService.OnStateVariableModifiedHandler OnStateVariableModified_MinimumRuntime;
        public event DvEnergyService.OnStateVariableModifiedHandler OnStateVariableModified_TotalUsage;
        public event DvEnergyService.OnStateVariableModifiedHandler OnStateVariableModified_MaxEffect;
        public event DvEnergyService.OnStateVariableModifiedHandler OnStateVariableModified_AverageEffect;
        public event DvEnergyService.OnStateVariableModifiedHandler OnStateVariableModified_Turnedontime;
        public event DvEnergyService.OnStateVariableModifiedHandler OnStateVariableModified_EnergyProfile;
        public event DvEnergyService.OnStateVariableModifiedHandler OnStateVariableModified_ExpectedLifeTime;
        public event DvEnergyService.OnStateVariableModifiedHandler OnStateVariableModified_MinEffect;
        public event DvEnergyService.OnStateVariableModifiedHandler OnStateVariableModified_EnergyPolicyStatus;
        /// <summary>
        /// Last of the fourteen change events, one per state variable declared in BuildUPnPService;
        /// the order here matches that declaration order.
        /// </summary>
        public event DvEnergyService.OnStateVariableModifiedHandler OnStateVariableModified_DeviceEnergyPolicy;
        /// <summary>
        /// Reads and writes RemainingLifeTime by name through the holder. The getter's cast to
        /// string matches the typeof(string) declaration in BuildUPnPService, and a null stored
        /// value comes back as null because casting null to string does not throw. BuildUPnPService
        /// ties this variable to the remainingLifeTime output of GetRemainingLifeTime.
        /// </summary>
        public string RemainingLifeTime
        {
            get
            {
                return (string)this._S.GetStateVariable("RemainingLifeTime");
            }
            set
            {
                this._S.SetStateVariable("RemainingLifeTime", value);
            }
        }
        /// <summary>
        /// Backs the energyClass output of the GetEnergyClass action; note the variable name and
        /// the action name do not share a stem, so searching by one will not find the other.
        /// </summary>
        public string EnergyClassification
        {
            get
            {
                return (string)this._S.GetStateVariable("EnergyClassification");
            }
            set
            {
                this._S.SetStateVariable("EnergyClassification", value);
            }
        }
        /// <summary>
        /// Backs the currentEffect output of the GetCurrentUsage action, not an action named after
        /// the variable.
        /// </summary>
        public string CurrentEffect
        {
            get
            {
                return (string)this._S.GetStateVariable("CurrentEffect");
            }
            set
            {
                this._S.SetStateVariable("CurrentEffect", value);
            }
        }
        /// <summary>
        /// Same pattern: string cast on read, pass-through on write, tied to the energyMode output
        /// of GetEnergyMode.
        /// </summary>
        public string EnergyMode
        {
            get
            {
                return (string)this._S.GetStateVariable("EnergyMode");
            }
            set
            {
                this._S.SetStateVariable("EnergyMode", value);
            }
        }
        /// <summary>
        /// No action argument is associated with MinimumRuntime in BuildUPnPService, so this
        /// property and the change event are the only ways this class touches it.
        /// </summary>
        public string MinimumRuntime
        {
            get
            {
                return (string)this._S.GetStateVariable("MinimumRuntime");
            }
            set
            {
                this._S.SetStateVariable("MinimumRuntime", value);
            }
        }
        /// <summary>
        /// Backs the totalusage output of GetTotalUsage, the one action that also takes an input.
        /// </summary>
        public string TotalUsage
        {
            get
            {
                return (string)this._S.GetStateVariable("TotalUsage");
            }
            set
            {
                this._S.SetStateVariable("TotalUsage", value);
            }
        }
        /// <summary>
        /// Tied to the maxeffect output of GetMaxEffect; the lower-case argument name must stay in
        /// step with the ReturnArgument attribute on the dispatcher.
        /// </summary>
        public string MaxEffect
        {
            get
            {
                return (string)this._S.GetStateVariable("MaxEffect");
            }
            set
            {
                this._S.SetStateVariable("MaxEffect", value);
            }
        }
        /// <summary>
        /// Tied to the averageeffect output of GetAverageEffect.
        /// </summary>
        public string AverageEffect
        {
            get
            {
                return (string)this._S.GetStateVariable("AverageEffect");
            }
            set
            {
                this._S.SetStateVariable("AverageEffect", value);
            }
        }
        /// <summary>
        /// Backs the since input of GetTotalUsage rather than any output, so its value describes
        /// the argument a remote caller sends.
        /// </summary>
        public string Turnedontime
        {
            get
            {
                return (string)this._S.GetStateVariable("Turnedontime");
            }
            set
            {
                this._S.SetStateVariable("Turnedontime", value);
            }
        }
        /// <summary>
        /// One variable behind three arguments: the output of GetEnergyProfile and the inputs of
        /// SetEnergyProfile and SetEnergyProfileFromURL. The setter dispatchers never write it, so
        /// a handler that should change it must assign this property itself.
        /// </summary>
        public string EnergyProfile
        {
            get
            {
                return (string)this._S.GetStateVariable("EnergyProfile");
            }
            set
            {
                this._S.SetStateVariable("EnergyProfile", value);
            }
        }
        /// <summary>
        /// Like MinimumRuntime, ExpectedLifeTime has no association with any action argument.
        /// </summary>
        public string ExpectedLifeTime
        {
            get
            {
                return (string)this._S.GetStateVariable("ExpectedLifeTime");
            }
            set
            {
                this._S.SetStateVariable("ExpectedLifeTime", value);
            }
        }
        /// <summary>
        /// Tied to the mineffect output of GetMinEffect.
        /// </summary>
        public string MinEffect
        {
            get
            {
                return (string)this._S.GetStateVariable("MinEffect");
            }
            set
            {
                this._S.SetStateVariable("MinEffect", value);
            }
        }
        /// <summary>
        /// Tied to the energyPolicyStatus output of GetEnergyPolicyStatus.
        /// </summary>
        public string EnergyPolicyStatus
        {
            get
            {
                return (string)this._S.GetStateVariable("EnergyPolicyStatus");
            }
            set
            {
                this._S.SetStateVariable("EnergyPolicyStatus", value);
            }
        }
        /// <summary>
        /// Backs the output of GetDeviceEnergyPolicy and the inputs of both device-policy setters;
        /// as with EnergyProfile, nothing in the setter path writes it back here.
        /// </summary>
        public string DeviceEnergyPolicy
        {
            get
            {
                return (string)this._S.GetStateVariable("DeviceEnergyPolicy");
            }
            set
            {
                this._S.SetStateVariable("DeviceEnergyPolicy", value);
            }
        }
        /// <summary>
        /// Fetches the library object for RemainingLifeTime and casts it to
        /// UPnPModeratedStateVariable. The cast holds because BuildUPnPService creates all fourteen
        /// variables as that type. The lookup is repeated on every get and set; nothing is cached
        /// in this class.
        /// </summary>
        public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_RemainingLifeTime
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("RemainingLifeTime")).Accumulator;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("RemainingLifeTime")).Accumulator = value;
            }
        }
        /// <summary>
        /// Reads or writes the variable's ModerationPeriod directly, with no range check here, so
        /// zero or negative values reach the library unchanged; the unit is whatever the library
        /// uses.
        /// </summary>
        public double ModerationDuration_RemainingLifeTime
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("RemainingLifeTime")).ModerationPeriod;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("RemainingLifeTime")).ModerationPeriod = value;
            }
        }
        /// <summary>
        /// Same lookup-and-cast as the other accessor pairs; a renamed variable in BuildUPnPService
        /// must be renamed in these string literals too, since the lookup is by name.
        /// </summary>
        public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_EnergyClassification
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("EnergyClassification")).Accumulator;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("EnergyClassification")).Accumulator = value;
            }
        }
        /// <summary>
        /// ModerationPeriod for EnergyClassification, passed straight through to the variable
        /// object.
        /// </summary>
        public double ModerationDuration_EnergyClassification
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("EnergyClassification")).ModerationPeriod;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("EnergyClassification")).ModerationPeriod = value;
            }
        }
        /// <summary>
        /// Accumulator for CurrentEffect; assigning replaces the one the variable object holds.
        /// </summary>
        public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_CurrentEffect
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("CurrentEffect")).Accumulator;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("CurrentEffect")).Accumulator = value;
            }
        }
        /// <summary>
        /// ModerationPeriod for CurrentEffect, unchecked pass-through.
        /// </summary>
        public double ModerationDuration_CurrentEffect
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("CurrentEffect")).ModerationPeriod;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("CurrentEffect")).ModerationPeriod = value;
            }
        }
        /// <summary>
        /// Accumulator for EnergyMode via the same cast.
        /// </summary>
        public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_EnergyMode
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("EnergyMode")).Accumulator;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("EnergyMode")).Accumulator = value;
            }
        }
        /// <summary>
        /// ModerationPeriod for EnergyMode.
        /// </summary>
        public double ModerationDuration_EnergyMode
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("EnergyMode")).ModerationPeriod;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("EnergyMode")).ModerationPeriod = value;
            }
        }
        /// <summary>
        /// Accumulator for MinimumRuntime; it still applies even though no action argument is
        /// associated with this variable.
        /// </summary>
        public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_MinimumRuntime
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("MinimumRuntime")).Accumulator;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("MinimumRuntime")).Accumulator = value;
            }
        }
        /// <summary>
        /// ModerationPeriod for MinimumRuntime.
        /// </summary>
        public double ModerationDuration_MinimumRuntime
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("MinimumRuntime")).ModerationPeriod;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("MinimumRuntime")).ModerationPeriod = value;
            }
        }
        /// <summary>
        /// Accumulator for TotalUsage.
        /// </summary>
        public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_TotalUsage
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("TotalUsage")).Accumulator;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("TotalUsage")).Accumulator = value;
            }
        }
        /// <summary>
        /// ModerationPeriod for TotalUsage.
        /// </summary>
        public double ModerationDuration_TotalUsage
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("TotalUsage")).ModerationPeriod;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("TotalUsage")).ModerationPeriod = value;
            }
        }
        /// <summary>
        /// Accumulator for MaxEffect.
        /// </summary>
        public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_MaxEffect
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("MaxEffect")).Accumulator;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("MaxEffect")).Accumulator = value;
            }
        }
        /// <summary>
        /// ModerationPeriod for MaxEffect.
        /// </summary>
        public double ModerationDuration_MaxEffect
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("MaxEffect")).ModerationPeriod;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("MaxEffect")).ModerationPeriod = value;
            }
        }
        /// <summary>
        /// Accumulator for AverageEffect.
        /// </summary>
        public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_AverageEffect
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("AverageEffect")).Accumulator;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("AverageEffect")).Accumulator = value;
            }
        }
        /// <summary>
        /// ModerationPeriod for AverageEffect.
        /// </summary>
        public double ModerationDuration_AverageEffect
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("AverageEffect")).ModerationPeriod;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("AverageEffect")).ModerationPeriod = value;
            }
        }
        /// <summary>
        /// Accumulator for Turnedontime, the variable behind the since input of GetTotalUsage.
        /// </summary>
        public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_Turnedontime
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("Turnedontime")).Accumulator;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("Turnedontime")).Accumulator = value;
            }
        }
        /// <summary>
        /// ModerationPeriod for Turnedontime.
        /// </summary>
        public double ModerationDuration_Turnedontime
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("Turnedontime")).ModerationPeriod;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("Turnedontime")).ModerationPeriod = value;
            }
        }
        /// <summary>
        /// Accumulator for EnergyProfile, shared by the three actions associated with that
        /// variable.
        /// </summary>
        public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_EnergyProfile
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("EnergyProfile")).Accumulator;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("EnergyProfile")).Accumulator = value;
            }
        }
        /// <summary>
        /// ModerationPeriod for EnergyProfile.
        /// </summary>
        public double ModerationDuration_EnergyProfile
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("EnergyProfile")).ModerationPeriod;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("EnergyProfile")).ModerationPeriod = value;
            }
        }
        /// <summary>
        /// Accumulator for ExpectedLifeTime.
        /// </summary>
        public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_ExpectedLifeTime
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("ExpectedLifeTime")).Accumulator;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("ExpectedLifeTime")).Accumulator = value;
            }
        }
        /// <summary>
        /// ModerationPeriod for ExpectedLifeTime.
        /// </summary>
        public double ModerationDuration_ExpectedLifeTime
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("ExpectedLifeTime")).ModerationPeriod;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("ExpectedLifeTime")).ModerationPeriod = value;
            }
        }
        /// <summary>
        /// Accumulator for MinEffect.
        /// </summary>
        public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_MinEffect
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("MinEffect")).Accumulator;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("MinEffect")).Accumulator = value;
            }
        }
        /// <summary>
        /// ModerationPeriod for MinEffect.
        /// </summary>
        public double ModerationDuration_MinEffect
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("MinEffect")).ModerationPeriod;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("MinEffect")).ModerationPeriod = value;
            }
        }
        /// <summary>
        /// Accumulator for EnergyPolicyStatus.
        /// </summary>
        public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_EnergyPolicyStatus
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("EnergyPolicyStatus")).Accumulator;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("EnergyPolicyStatus")).Accumulator = value;
            }
        }
        /// <summary>
        /// ModerationPeriod for EnergyPolicyStatus.
        /// </summary>
        public double ModerationDuration_EnergyPolicyStatus
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("EnergyPolicyStatus")).ModerationPeriod;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("EnergyPolicyStatus")).ModerationPeriod = value;
            }
        }
        /// <summary>
        /// Accumulator for DeviceEnergyPolicy.
        /// </summary>
        public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_DeviceEnergyPolicy
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("DeviceEnergyPolicy")).Accumulator;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("DeviceEnergyPolicy")).Accumulator = value;
            }
        }
        /// <summary>
        /// ModerationPeriod for DeviceEnergyPolicy, last of the fourteen accessor pairs.
        /// </summary>
        public double ModerationDuration_DeviceEnergyPolicy
        {
            get
            {
                return ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("DeviceEnergyPolicy")).ModerationPeriod;
            }
            set
            {
                ((UPnPModeratedStateVariable)this._S.GetUPnPService().GetStateVariableObject("DeviceEnergyPolicy")).ModerationPeriod = value;
            }
        }
        /// <summary>
        /// Looks the variable up by name and removes that object from the service. The OnModified
        /// subscription made in the constructor, the property and the accessor pair are not undone
        /// here. Later use of RemainingLifeTime or its accessors then depends on how the service
        /// handles a name it no longer holds.
        /// </summary>
        public void RemoveStateVariable_RemainingLifeTime()
        {
            this._S.GetUPnPService().RemoveStateVariable(this._S.GetUPnPService().GetStateVariableObject("RemainingLifeTime"));
        }
        /// <summary>
        /// Removes EnergyClassification; the GetEnergyClass action stays registered unless
        /// RemoveAction_GetEnergyClass is also called.
        /// </summary>
        public void RemoveStateVariable_EnergyClassification()
        {
            this._S.GetUPnPService().RemoveStateVariable(this._S.GetUPnPService().GetStateVariableObject("EnergyClassification"));
        }
        /// <summary>
        /// Removes CurrentEffect; GetCurrentUsage stays registered on its own.
        /// </summary>
        public void RemoveStateVariable_CurrentEffect()
        {
            this._S.GetUPnPService().RemoveStateVariable(this._S.GetUPnPService().GetStateVariableObject("CurrentEffect"));
        }
        /// <summary>
        /// Removes EnergyMode from the service by object lookup.
        /// </summary>
        public void RemoveStateVariable_EnergyMode()
        {
            this._S.GetUPnPService().RemoveStateVariable(this._S.GetUPnPService().GetStateVariableObject("EnergyMode"));
        }
        /// <summary>
        /// Removes MinimumRuntime; no action refers to it, so no action registration is affected by
        /// this.
        /// </summary>
        public void RemoveStateVariable_MinimumRuntime()
        {
            this._S.GetUPnPService().RemoveStateVariable(this._S.GetUPnPService().GetStateVariableObject("MinimumRuntime"));
        }
        /// <summary>
        /// Removes TotalUsage; GetTotalUsage also uses Turnedontime for its input, which stays.
        /// </summary>
        public void RemoveStateVariable_TotalUsage()
        {
            this._S.GetUPnPService().RemoveStateVariable(this._S.GetUPnPService().GetStateVariableObject("TotalUsage"));
        }
        /// <summary>
        /// Removes MaxEffect from the service.
        /// </summary>
        public void RemoveStateVariable_MaxEffect()
        {
            this._S.GetUPnPService().RemoveStateVariable(this._S.GetUPnPService().GetStateVariableObject("MaxEffect"));
        }
        /// <summary>
        /// Removes AverageEffect from the service.
        /// </summary>
        public void RemoveStateVariable_AverageEffect()
        {
            this._S.GetUPnPService().RemoveStateVariable(this._S.GetUPnPService().GetStateVariableObject("AverageEffect"));
        }
        /// <summary>
        /// Removes Turnedontime, the variable behind the since input of GetTotalUsage.
        /// </summary>
        public void RemoveStateVariable_Turnedontime()
        {
            this._S.GetUPnPService().RemoveStateVariable(this._S.GetUPnPService().GetStateVariableObject("Turnedontime"));
        }
        /// <summary>
        /// Removes EnergyProfile, which three actions refer to; those actions stay registered.
        /// </summary>
        public void RemoveStateVariable_EnergyProfile()
        {
            this._S.GetUPnPService().RemoveStateVariable(this._S.GetUPnPService().GetStateVariableObject("EnergyProfile"));
        }
        /// <summary>
        /// Removes ExpectedLifeTime, which has no action associations.
        /// </summary>
        public void RemoveStateVariable_ExpectedLifeTime()
        {
            this._S.GetUPnPService().RemoveStateVariable(this._S.GetUPnPService().GetStateVariableObject("ExpectedLifeTime"));
        }
        /// <summary>
        /// Removes MinEffect from the service.
        /// </summary>
        public void RemoveStateVariable_MinEffect()
        {
            this._S.GetUPnPService().RemoveStateVariable(this._S.GetUPnPService().GetStateVariableObject("MinEffect"));
        }
        /// <summary>
        /// Removes EnergyPolicyStatus from the service.
        /// </summary>
        public void RemoveStateVariable_EnergyPolicyStatus()
        {
            this._S.GetUPnPService().RemoveStateVariable(this._S.GetUPnPService().GetStateVariableObject("EnergyPolicyStatus"));
        }
        /// <summary>
        /// Removes DeviceEnergyPolicy, which three actions refer to; those actions stay registered.
        /// </summary>
        public void RemoveStateVariable_DeviceEnergyPolicy()
        {
            this._S.GetUPnPService().RemoveStateVariable(this._S.GetUPnPService().GetStateVariableObject("DeviceEnergyPolicy"));
        }
        /// <summary>
        /// Unregisters the action by name. The nested dispatcher method and the External_ and Sink_
        /// delegates stay in place, so this class itself still holds a working path; only the
        /// service's registration is dropped.
        /// </summary>
        public void RemoveAction_GetAverageEffect()
        {
            this._S.GetUPnPService().RemoveMethod("GetAverageEffect");
        }
        /// <summary>
        /// Unregisters GetCurrentUsage; the CurrentEffect variable stays.
        /// </summary>
        public void RemoveAction_GetCurrentUsage()
        {
            this._S.GetUPnPService().RemoveMethod("GetCurrentUsage");
        }
        /// <summary>
        /// Unregisters GetDeviceEnergyPolicy by name.
        /// </summary>
        public void RemoveAction_GetDeviceEnergyPolicy()
        {
            this._S.GetUPnPService().RemoveMethod("GetDeviceEnergyPolicy");
        }
        /// <summary>
        /// Unregisters GetEnergyClass by name.
        /// </summary>
        public void RemoveAction_GetEnergyClass()
        {
            this._S.GetUPnPService().RemoveMethod("GetEnergyClass");
        }
        /// <summary>
        /// Unregisters GetEnergyMode by name.
        /// </summary>
        public void RemoveAction_GetEnergyMode()
        {
            this._S.GetUPnPService().RemoveMethod("GetEnergyMode");
        }
        /// <summary>
        /// Unregisters GetEnergyPolicyStatus by name.
        /// </summary>
        public void RemoveAction_GetEnergyPolicyStatus()
        {
            this._S.GetUPnPService().RemoveMethod("GetEnergyPolicyStatus");
        }
        /// <summary>
        /// Unregisters GetEnergyProfile by name.
        /// </summary>
        public void RemoveAction_GetEnergyProfile()
        {
            this._S.GetUPnPService().RemoveMethod("GetEnergyProfile");
        }
        /// <summary>
        /// Unregisters GetMaxEffect by name.
        /// </summary>
        public void RemoveAction_GetMaxEffect()
        {
            this._S.GetUPnPService().RemoveMethod("GetMaxEffect");
        }
        /// <summary>
        /// Unregisters GetMinEffect by name.
        /// </summary>
        public void RemoveAction_GetMinEffect()
        {
            this._S.GetUPnPService().RemoveMethod("GetMinEffect");
        }
        /// <summary>
        /// Unregisters GetRemainingLifeTime by name.
        /// </summary>
        public void RemoveAction_GetRemainingLifeTime()
        {
            this._S.GetUPnPService().RemoveMethod("GetRemainingLifeTime");
        }
        /// <summary>
        /// Unregisters GetTotalUsage by name.
        /// </summary>
        public void RemoveAction_GetTotalUsage()
        {
            this._S.GetUPnPService().RemoveMethod("GetTotalUsage");
        }
        /// <summary>
        /// Unregisters SetDeviceEnergyPolicy by name.
        /// </summary>
        public void RemoveAction_SetDeviceEnergyPolicy()
        {
            this._S.GetUPnPService().RemoveMethod("SetDeviceEnergyPolicy");
        }
        /// <summary>
        /// Unregisters SetDeviceEnergyPolicyFromURL by name.
        /// </summary>
        public void RemoveAction_SetDeviceEnergyPolicyFromURL()
        {
            this._S.GetUPnPService().RemoveMethod("SetDeviceEnergyPolicyFromURL");
        }
        /// <summary>
        /// Unregisters SetEnergyProfile by name.
        /// </summary>
        public void RemoveAction_SetEnergyProfile()
        {
            this._S.GetUPnPService().RemoveMethod("SetEnergyProfile");
        }
        /// <summary>
        /// Unregisters SetEnergyProfileFromURL, the last of the fifteen action names registered in
        /// BuildUPnPService.
        /// </summary>
        public void RemoveAction_SetEnergyProfileFromURL()
        {
            this._S.GetUPnPService().RemoveMethod("SetEnergyProfileFromURL");
        }
        /// <summary>
        /// Returns whatever endpoint the underlying service reports as the caller; this class keeps
        /// no endpoint of its own, so the value comes entirely from the service.
        /// </summary>
        public IPEndPoint GetCaller()
        {
            return this._S.GetUPnPService().GetCaller();
        }
        /// <summary>
        /// Returns the local endpoint as reported by the underlying service; like GetCaller it is a
        /// plain pass-through.
        /// </summary>
        public IPEndPoint GetReceiver()
        {
            return this._S.GetUPnPService().GetReceiver();
        }
        /// <summary>
        /// Nothing in this class reads this field; its text equals the last string literal passed
        /// to the UPnPService constructor in BuildUPnPService.
        /// </summary>
        public static string URN = "urn:schemas-upnp-org:energyservice::1";
        /// <summary>
        /// Optional handler for GetAverageEffect. When non-null, the nested dispatcher calls it
        /// instead of Sink_GetAverageEffect, so assigning a delegate here supplies the value
        /// returned to the remote caller. Setting it back to null restores the fallback. The field
        /// is read on each call, so it can be swapped at run time.
        /// </summary>
        public DvEnergyService.Delegate_GetAverageEffect External_GetAverageEffect = null;
        /// <summary>
        /// Optional handler for GetCurrentUsage; non-null wins over the Sink_ fallback on each
        /// call.
        /// </summary>
        public DvEnergyService.Delegate_GetCurrentUsage External_GetCurrentUsage = null;
        /// <summary>
        /// Optional handler for GetDeviceEnergyPolicy, checked on each call.
        /// </summary>
        public DvEnergyService.Delegate_GetDeviceEnergyPolicy External_GetDeviceEnergyPolicy = null;
        /// <summary>
        /// Optional handler for GetEnergyClass, checked on each call.
        /// </summary>
        public DvEnergyService.Delegate_GetEnergyClass External_GetEnergyClass = null;
        /// <summary>
        /// Optional handler for GetEnergyMode.
        /// </summary>
        public DvEnergyService.Delegate_GetEnergyMode External_GetEnergyMode = null;
        /// <summary>
        /// Optional handler for GetEnergyPolicyStatus.
        /// </summary>
        public DvEnergyService.Delegate_GetEnergyPolicyStatus External_GetEnergyPolicyStatus = null;
        /// <summary>
        /// Optional handler for GetEnergyProfile.
        /// </summary>
        public DvEnergyService.Delegate_GetEnergyProfile External_GetEnergyProfile = null;
        /// <summary>
        /// Optional handler for GetMaxEffect.
        /// </summary>
        public DvEnergyService.Delegate_GetMaxEffect External_GetMaxEffect = null;
        /// <summary>
        /// Optional handler for GetMinEffect.
        /// </summary>
        public DvEnergyService.Delegate_GetMinEffect External_GetMinEffect = null;
        /// <summary>
        /// Optional handler for GetRemainingLifeTime.
        /// </summary>
        public DvEnergyService.Delegate_GetRemainingLifeTime External_GetRemainingLifeTime = null;
        /// <summary>
        /// Optional handler for GetTotalUsage; it receives the since argument unchanged from the
        /// dispatcher.
        /// </summary>
        public DvEnergyService.Delegate_GetTotalUsage External_GetTotalUsage = null;
        /// <summary>
        /// Optional handler for SetDeviceEnergyPolicy. The dispatcher only forwards the input and
        /// does not write the DeviceEnergyPolicy variable, so the handler must do that if the
        /// stored value should change.
        /// </summary>
        public DvEnergyService.Delegate_SetDeviceEnergyPolicy External_SetDeviceEnergyPolicy = null;
        /// <summary>
        /// Optional handler for SetDeviceEnergyPolicyFromURL; the URL text is passed unchanged and
        /// nothing here fetches it.
        /// </summary>
        public DvEnergyService.Delegate_SetDeviceEnergyPolicyFromURL External_SetDeviceEnergyPolicyFromURL = null;
        /// <summary>
        /// Optional handler for SetEnergyProfile; as with the device policy, the EnergyProfile
        /// variable is not updated by the dispatcher.
        /// </summary>
        public DvEnergyService.Delegate_SetEnergyProfile External_SetEnergyProfile = null;
        /// <summary>
        /// Optional handler for SetEnergyProfileFromURL, receiving the URL text unchanged.
        /// </summary>
        public DvEnergyService.Delegate_SetEnergyProfileFromURL External_SetEnergyProfileFromURL = null;
        /// <summary>
        /// The single holder of the service, assigned once as the constructor's first step and
        /// never replaced.
        /// </summary>
        private DvEnergyService._DvEnergyService _S;
        /// <summary>
        /// Builds the holder and service, subscribes to all fourteen variables' changes, then binds
        /// the fifteen fallback sinks. Each step depends on the previous one having run.
        /// </summary>
        public DvEnergyService()
        {
            // Must come first: the holder's constructor builds the UPnPService, and every
            // following line looks up objects inside it.
            this._S = new _DvEnergyService(this);
            // Routes the library's OnModified for this variable to a private sink that re-raises
            // the public event. The subscriptions are made once here and never removed.
            this._S.GetUPnPService().GetStateVariableObject("RemainingLifeTime").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_RemainingLifeTime);
            this._S.GetUPnPService().GetStateVariableObject("EnergyClassification").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_EnergyClassification);
            this._S.GetUPnPService().GetStateVariableObject("CurrentEffect").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_CurrentEffect);
            this._S.GetUPnPService().GetStateVariableObject("EnergyMode").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_EnergyMode);
            this._S.GetUPnPService().GetStateVariableObject("MinimumRuntime").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_MinimumRuntime);
            this._S.GetUPnPService().GetStateVariableObject("TotalUsage").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_TotalUsage);
            this._S.GetUPnPService().GetStateVariableObject("MaxEffect").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_MaxEffect);
            this._S.GetUPnPService().GetStateVariableObject("AverageEffect").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_AverageEffect);
            this._S.GetUPnPService().GetStateVariableObject("Turnedontime").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_Turnedontime);
            this._S.GetUPnPService().GetStateVariableObject("EnergyProfile").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_EnergyProfile);
            this._S.GetUPnPService().GetStateVariableObject("ExpectedLifeTime").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_ExpectedLifeTime);
            this._S.GetUPnPService().GetStateVariableObject("MinEffect").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_MinEffect);
            this._S.GetUPnPService().GetStateVariableObject("EnergyPolicyStatus").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_EnergyPolicyStatus);
            this._S.GetUPnPService().GetStateVariableObject("DeviceEnergyPolicy").OnModified += new UPnPStateVariable.ModifiedHandler(this.OnModifiedSink_DeviceEnergyPolicy);
            // Binds the fallback for each dispatcher to this class's own method of the same name;
            // a dispatcher uses it only when the matching External_ field is null.
            this._S.Sink_GetAverageEffect = new DvEnergyService.Delegate_GetAverageEffect(GetAverageEffect);
            this._S.Sink_GetCurrentUsage = new DvEnergyService.Delegate_GetCurrentUsage(GetCurrentUsage);
            this._S.Sink_GetDeviceEnergyPolicy = new DvEnergyService.Delegate_GetDeviceEnergyPolicy(GetDeviceEnergyPolicy);
            this._S.Sink_GetEnergyClass = new DvEnergyService.Delegate_GetEnergyClass(GetEnergyClass);
            this._S.Sink_GetEnergyMode = new DvEnergyService.Delegate_GetEnergyMode(GetEnergyMode);
            this._S.Sink_GetEnergyPolicyStatus = new DvEnergyService.Delegate_GetEnergyPolicyStatus(GetEnergyPolicyStatus);
            this._S.Sink_GetEnergyProfile = new DvEnergyService.Delegate_GetEnergyProfile(GetEnergyProfile);
            this._S.Sink_GetMaxEffect = new DvEnergyService.Delegate_GetMaxEffect(GetMaxEffect);
            this._S.Sink_GetMinEffect = new DvEnergyService.Delegate_GetMinEffect(GetMinEffect);
            this._S.Sink_GetRemainingLifeTime = new DvEnergyService.Delegate_GetRemainingLifeTime(GetRemainingLifeTime);
            this._S.Sink_GetTotalUsage = new DvEnergyService.Delegate_GetTotalUsage(GetTotalUsage);
            this._S.Sink_SetDeviceEnergyPolicy = new DvEnergyService.Delegate_SetDeviceEnergyPolicy(SetDeviceEnergyPolicy);
            this._S.Sink_SetDeviceEnergyPolicyFromURL = new DvEnergyService.Delegate_SetDeviceEnergyPolicyFromURL(SetDeviceEnergyPolicyFromURL);
            this._S.Sink_SetEnergyProfile = new DvEnergyService.Delegate_SetEnergyProfile(SetEnergyProfile);
            this._S.Sink_SetEnergyProfileFromURL = new DvEnergyService.Delegate_SetEnergyProfileFromURL(SetEnergyProfileFromURL);
        }
        /// <summary>
        /// Runs the parameterless constructor first so the service exists, then overwrites its
        /// ServiceID with the given text. For example, new DvEnergyService("x") yields a service
        /// whose ServiceID is "x".
        /// </summary>
        public DvEnergyService(string ID)
            : this()
        {
            this._S.GetUPnPService().ServiceID = ID;
        }
        /// <summary>
        /// Exposes the built service so other code can work with it directly. Changes made through
        /// it, such as removals, are seen by every member of this class.
        /// </summary>
        public UPnPService GetUPnPService()
        {
            return this._S.GetUPnPService();
        }
        /// <summary>
        /// Ignores sender and NewValue and raises the matching public event with this object. The
        /// null check skips the call when no handler is attached, which would otherwise throw
        /// NullReferenceException.
        /// </summary>
        private void OnModifiedSink_RemainingLifeTime(UPnPStateVariable sender, object NewValue)
        {
            if (this.OnStateVariableModified_RemainingLifeTime != null)
            {
                this.OnStateVariableModified_RemainingLifeTime(this);
            }
        }
        /// <summary>
        /// Re-raises the change of EnergyClassification as
        /// OnStateVariableModified_EnergyClassification, guarded against having no subscribers.
        /// </summary>
        private void OnModifiedSink_EnergyClassification(UPnPStateVariable sender, object NewValue)
        {
            if (this.OnStateVariableModified_EnergyClassification != null)
            {
                this.OnStateVariableModified_EnergyClassification(this);
            }
        }
        /// <summary>
        /// Re-raises the change of CurrentEffect, with the same null guard.
        /// </summary>
        private void OnModifiedSink_CurrentEffect(UPnPStateVariable sender, object NewValue)
        {
            if (this.OnStateVariableModified_CurrentEffect != null)
            {
                this.OnStateVariableModified_CurrentEffect(this);
            }
        }
        /// <summary>
        /// Re-raises the change of EnergyMode, with the same null guard.
        /// </summary>
        private void OnModifiedSink_EnergyMode(UPnPStateVariable sender, object NewValue)
        {
            if (this.OnStateVariableModified_EnergyMode != null)
            {
                this.OnStateVariableModified_EnergyMode(this);
            }
        }
        /// <summary>
        /// Re-raises the change of MinimumRuntime; the new value is dropped, as in every sink here.
        /// </summary>
        private void OnModifiedSink_MinimumRuntime(UPnPStateVariable sender, object NewValue)
        {
            if (this.OnStateVariableModified_MinimumRuntime != null)
            {
                this.OnStateVariableModified_MinimumRuntime(this);
            }
        }
        /// <summary>
        /// Re-raises the change of TotalUsage, with the same null guard.
        /// </summary>
        private void OnModifiedSink_TotalUsage(UPnPStateVariable sender, object NewValue)
        {
            if (this.OnStateVariableModified_TotalUsage != null)
            {
                this.OnStateVariableModified_TotalUsage(this);
            }
        }
        /// <summary>
        /// Re-raises the change of MaxEffect, with the same null guard.
        /// </summary>
        private void OnModifiedSink_MaxEffect(UPnPStateVariable sender, object NewValue)
        {
            if (this.OnStateVariableModified_MaxEffect != null)
            {
                this.OnStateVariableModified_MaxEffect(this);
            }
        }
        /// <summary>
        /// Re-raises the change of AverageEffect, with the same null guard.
        /// </summary>
        private void OnModifiedSink_AverageEffect(UPnPStateVariable sender, object NewValue)
        {
            if (this.OnStateVariableModified_AverageEffect != null)
            {
                this.OnStateVariableModified_AverageEffect(this);
            }
        }
        /// <summary>
        /// Re-raises the change of Turnedontime, with the same null guard.
        /// </summary>
        private void OnModifiedSink_Turnedontime(UPnPStateVariable sender, object NewValue)
        {
            if (this.OnStateVariableModified_Turnedontime != null)
            {
                this.OnStateVariableModified_Turnedontime(this);
            }
        }
        /// <summary>
        /// Re-raises the change of EnergyProfile, with the same null guard.
        /// </summary>
        private void OnModifiedSink_EnergyProfile(UPnPStateVariable sender, object NewValue)
        {
            if (this.OnStateVariableModified_EnergyProfile != null)
            {
                this.OnStateVariableModified_EnergyProfile(this);
            }
        }
        /// <summary>
        /// Re-raises the change of ExpectedLifeTime, with the same null guard.
        /// </summary>
        private void OnModifiedSink_ExpectedLifeTime(UPnPStateVariable sender, object NewValue)
        {
            if (this.OnStateVariableModified_ExpectedLifeTime != null)
            {
                this.OnStateVariableModified_ExpectedLifeTime(this);
            }
        }
        /// <summary>
        /// Re-raises the change of MinEffect, with the same null guard.
        /// </summary>
        private void OnModifiedSink_MinEffect(UPnPStateVariable sender, object NewValue)
        {
            if (this.OnStateVariableModified_MinEffect != null)
            {
                this.OnStateVariableModified_MinEffect(this);
            }
        }
        /// <summary>
        /// Re-raises the change of EnergyPolicyStatus, with the same null guard.
        /// </summary>
        private void OnModifiedSink_EnergyPolicyStatus(UPnPStateVariable sender, object NewValue)
        {
            if (this.OnStateVariableModified_EnergyPolicyStatus != null)
            {
                this.OnStateVariableModified_EnergyPolicyStatus(this);
            }
        }
        /// <summary>
        /// Re-raises the change of DeviceEnergyPolicy, the last of the fourteen sinks the
        /// constructor subscribes.
        /// </summary>
        private void OnModifiedSink_DeviceEnergyPolicy(UPnPStateVariable sender, object NewValue)
        {
            if (this.OnStateVariableModified_DeviceEnergyPolicy != null)
            {
                this.OnStateVariableModified_DeviceEnergyPolicy(this);
            }
        }
        /// <summary>
        /// Bound as Sink_GetAverageEffect in the constructor; the nested dispatcher calls it only
        /// when External_GetAverageEffect is null.
        /// </summary>
        public string GetAverageEffect()
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        /// <summary>
        /// Fallback for GetCurrentUsage, reached only when External_GetCurrentUsage is null.
        /// </summary>
        public string GetCurrentUsage()
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        /// <summary>
        /// Fallback for GetDeviceEnergyPolicy, reached only when its External_ field is null.
        /// </summary>
        public string GetDeviceEnergyPolicy()
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        /// <summary>
        /// Fallback for GetEnergyClass.
        /// </summary>
        public string GetEnergyClass()
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        /// <summary>
        /// Fallback for GetEnergyMode.
        /// </summary>
        public string GetEnergyMode()
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        /// <summary>
        /// Fallback for GetEnergyPolicyStatus.
        /// </summary>
        public string GetEnergyPolicyStatus()
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        /// <summary>
        /// Fallback for GetEnergyProfile.
        /// </summary>
        public string GetEnergyProfile()
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        /// <summary>
        /// Fallback for GetMaxEffect.
        /// </summary>
        public string GetMaxEffect()
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        /// <summary>
        /// Fallback for GetMinEffect.
        /// </summary>
        public string GetMinEffect()
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        /// <summary>
        /// Fallback for GetRemainingLifeTime.
        /// </summary>
        public string GetRemainingLifeTime()
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        /// <summary>
        /// Fallback for GetTotalUsage; since arrives unchanged from the dispatcher, and
        /// BuildUPnPService associates it with the Turnedontime variable.
        /// </summary>
        public string GetTotalUsage(string since)
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        /// <summary>
        /// Fallback for SetDeviceEnergyPolicy, reached only when External_SetDeviceEnergyPolicy is
        /// null.
        /// </summary>
        public void SetDeviceEnergyPolicy(string deviceEnergyPolicy)
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        /// <summary>
        /// Fallback for SetDeviceEnergyPolicyFromURL.
        /// </summary>
        public void SetDeviceEnergyPolicyFromURL(string deviceEnergyPolicyURL)
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        /// <summary>
        /// Fallback for SetEnergyProfile.
        /// </summary>
        public void SetEnergyProfile(string energyProfile)
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        /// <summary>
        /// Fallback for SetEnergyProfileFromURL.
        /// </summary>
        public void SetEnergyProfileFromURL(string energyProfileURL)
        {
            throw new UPnPCustomException(800, "This method has not been completely implemented...");
        }
        /// <summary>
        /// Signature shared by all fourteen change events: only the service object is passed, not
        /// the variable or its new value.
        /// </summary>
        public delegate void OnStateVariableModifiedHandler(DvEnergyService sender);
        /// <summary>
        /// Each action has its own delegate type, used by both the External_ and Sink_ fields. A
        /// replacement handler must keep the same parameters and return type.
        /// </summary>
        public delegate string Delegate_GetAverageEffect();
        public delegate string Delegate_GetCurrentUsage();
        public delegate string Delegate_GetDeviceEnergyPolicy();
        public delegate string Delegate_GetEnergyClass();
        public delegate string Delegate_GetEnergyMode();
        public delegate string Delegate_GetEnergyPolicyStatus();
        public delegate string Delegate_GetEnergyProfile();
        public delegate string Delegate_GetMaxEffect();
        public delegate string Delegate_GetMinEffect();
        public delegate string Delegate_GetRemainingLifeTime();
        /// <summary>
        /// The only action signature with both an input and a result: since goes in and the
        /// returned string becomes the totalusage output.
        /// </summary>
        public delegate string Delegate_GetTotalUsage(string since);
        /// <summary>
        /// Setter signatures return nothing, so their dispatchers have no output argument and carry
        /// no ReturnArgument attribute.
        /// </summary>
        public delegate void Delegate_SetDeviceEnergyPolicy(string deviceEnergyPolicy);
        public delegate void Delegate_SetDeviceEnergyPolicyFromURL(string deviceEnergyPolicyURL);
        public delegate void Delegate_SetEnergyProfile(string energyProfile);
        public delegate void Delegate_SetEnergyProfileFromURL(string energyProfileURL);
        /// <summary>
        /// Owns the UPnPService and is the object handed to its constructor, so its public action
        /// methods are the ones registered by name through AddMethod. It keeps a back-reference to
        /// the outer class to reach the External_ fields on every call.
        /// </summary>
        private class _DvEnergyService
        {
            /// <summary>
            /// Set once by BuildUPnPService during construction and only read afterwards.
            /// </summary>
            private UPnPService S;
            /// <summary>
            /// Fallback handlers, assigned by the outer constructor after this object is built;
            /// they are null until that constructor reaches its last block.
            /// </summary>
            public DvEnergyService.Delegate_GetAverageEffect Sink_GetAverageEffect;
            public DvEnergyService.Delegate_GetCurrentUsage Sink_GetCurrentUsage;
            public DvEnergyService.Delegate_GetDeviceEnergyPolicy Sink_GetDeviceEnergyPolicy;
            public DvEnergyService.Delegate_GetEnergyClass Sink_GetEnergyClass;
            public DvEnergyService.Delegate_GetEnergyMode Sink_GetEnergyMode;
            public DvEnergyService.Delegate_GetEnergyPolicyStatus Sink_GetEnergyPolicyStatus;
            public DvEnergyService.Delegate_GetEnergyProfile Sink_GetEnergyProfile;
            public DvEnergyService.Delegate_GetMaxEffect Sink_GetMaxEffect;
            public DvEnergyService.Delegate_GetMinEffect Sink_GetMinEffect;
            public DvEnergyService.Delegate_GetRemainingLifeTime Sink_GetRemainingLifeTime;
            public DvEnergyService.Delegate_GetTotalUsage Sink_GetTotalUsage;
            public DvEnergyService.Delegate_SetDeviceEnergyPolicy Sink_SetDeviceEnergyPolicy;
            public DvEnergyService.Delegate_SetDeviceEnergyPolicyFromURL Sink_SetDeviceEnergyPolicyFromURL;
            public DvEnergyService.Delegate_SetEnergyProfile Sink_SetEnergyProfile;
            public DvEnergyService.Delegate_SetEnergyProfileFromURL Sink_SetEnergyProfileFromURL;
            /// <summary>
            /// Back-reference read by every dispatcher to check the External_ fields at call time
            /// rather than copying them.
            /// </summary>
            private DvEnergyService Outer = null;
            /// <summary>
            /// Outer is assigned before the build, so it is already set by the time the service
            /// holds a reference to this object.
            /// </summary>
            internal _DvEnergyService(DvEnergyService n)
            {
                Outer = n;
                this.S = this.BuildUPnPService();
            }
            public UPnPService GetUPnPService()
            {
                return this.S;
            }
            /// <summary>
            /// Pass-through to the service by variable name; only the outer properties call it,
            /// each with a fixed name.
            /// </summary>
            public void SetStateVariable(string VarName, object VarValue)
            {
                this.S.SetStateVariable(VarName, VarValue);
            }
            /// <summary>
            /// Returns the stored value as object; the outer properties do the string cast.
            /// </summary>
            public object GetStateVariable(string VarName)
            {
                return this.S.GetStateVariable(VarName);
            }
            /// <summary>
            /// Works in three steps: declare the fourteen variables and tie each to the action
            /// arguments it describes, create the service with this object as its handler instance,
            /// then add the variables and register the fifteen actions by name.
            /// </summary>
            protected UPnPService BuildUPnPService()
            {
                // The array size must equal the number of slots filled below, since the loop
                // passes every slot to AddStateVariable.
                UPnPStateVariable[] stateVars = new UPnPStateVariable[14];
                // AddAssociation pairs an action name with one of that action's argument names.
                // Those names must match the ReturnArgument attributes and parameter names further
                // down; for example, averageeffect matches GetAverageEffect.
                stateVars[0] = new UPnPModeratedStateVariable("RemainingLifeTime", typeof(string), false);
                stateVars[0].AddAssociation("GetRemainingLifeTime", "remainingLifeTime");
                stateVars[1] = new UPnPModeratedStateVariable("EnergyClassification", typeof(string), false);
                stateVars[1].AddAssociation("GetEnergyClass", "energyClass");
                stateVars[2] = new UPnPModeratedStateVariable("CurrentEffect", typeof(string), false);
                // CurrentEffect backs the currentEffect output of GetCurrentUsage, so the variable
                // and action do not share a stem.
                stateVars[2].AddAssociation("GetCurrentUsage", "currentEffect");
                stateVars[3] = new UPnPModeratedStateVariable("EnergyMode", typeof(string), false);
                stateVars[3].AddAssociation("GetEnergyMode", "energyMode");
                // MinimumRuntime gets no association, and neither does ExpectedLifeTime.
                stateVars[4] = new UPnPModeratedStateVariable("MinimumRuntime", typeof(string), false);
                stateVars[5] = new UPnPModeratedStateVariable("TotalUsage", typeof(string), false);
                stateVars[5].AddAssociation("GetTotalUsage", "totalusage");
                stateVars[6] = new UPnPModeratedStateVariable("MaxEffect", typeof(string), false);
                stateVars[6].AddAssociation("GetMaxEffect", "maxeffect");
                stateVars[7] = new UPnPModeratedStateVariable("AverageEffect", typeof(string), false);
                stateVars[7].AddAssociation("GetAverageEffect", "averageeffect");
                stateVars[8] = new UPnPModeratedStateVariable("Turnedontime", typeof(string), false);
                // Turnedontime backs the since input of GetTotalUsage, not an output.
                stateVars[8].AddAssociation("GetTotalUsage", "since");
                stateVars[9] = new UPnPModeratedStateVariable("EnergyProfile", typeof(string), false);
                // One variable can back several arguments: EnergyProfile is the output of
                // GetEnergyProfile and the input of both setters, including the URL form.
                stateVars[9].AddAssociation("GetEnergyProfile", "energyProfile");
                stateVars[9].AddAssociation("SetEnergyProfile", "energyProfile");
                stateVars[9].AddAssociation("SetEnergyProfileFromURL", "energyProfileURL");
                stateVars[10] = new UPnPModeratedStateVariable("ExpectedLifeTime", typeof(string), false);
                stateVars[11] = new UPnPModeratedStateVariable("MinEffect", typeof(string), false);
                stateVars[11].AddAssociation("GetMinEffect", "mineffect");
                stateVars[12] = new UPnPModeratedStateVariable("EnergyPolicyStatus", typeof(string), false);
                stateVars[12].AddAssociation("GetEnergyPolicyStatus", "energyPolicyStatus");
                stateVars[13] = new UPnPModeratedStateVariable("DeviceEnergyPolicy", typeof(string), false);
                stateVars[13].AddAssociation("GetDeviceEnergyPolicy", "deviceEnergyPolicy");
                stateVars[13].AddAssociation("SetDeviceEnergyPolicy", "deviceEnergyPolicy");
                stateVars[13].AddAssociation("SetDeviceEnergyPolicyFromURL", "deviceEnergyPolicyURL");
                // Passes this object as the handler instance so the service can reach the public
                // methods below; the version 1.0 here is what the outer VERSION property later
                // reads back as text.
                UPnPService service = new UPnPService(1.0, "urn:schemas-upnp-org:energyservice:1", "urn:schemas-upnp-org:energyservice::1", true, this);
                // Adds every declared variable in array order, which is also the order used for
                // the outer events and properties.
                for (int i = 0; i < stateVars.Length; i++)
                {
                    service.AddStateVariable(stateVars[i]);
                }
                // The fifteen names match the public methods below on the object passed to the
                // service; renaming one side without the other breaks the pairing.
                service.AddMethod("GetAverageEffect");
                service.AddMethod("GetCurrentUsage");
                service.AddMethod("GetDeviceEnergyPolicy");
                service.AddMethod("GetEnergyClass");
                service.AddMethod("GetEnergyMode");
                service.AddMethod("GetEnergyPolicyStatus");
                service.AddMethod("GetEnergyProfile");
                service.AddMethod("GetMaxEffect");
                service.AddMethod("GetMinEffect");
                service.AddMethod("GetRemainingLifeTime");
                service.AddMethod("GetTotalUsage");
                service.AddMethod("SetDeviceEnergyPolicy");
                service.AddMethod("SetDeviceEnergyPolicyFromURL");
                service.AddMethod("SetEnergyProfile");
                service.AddMethod("SetEnergyProfileFromURL");
                return service;
            }
            /// <summary>
            /// Prefers the outer External_GetAverageEffect and otherwise calls
            /// Sink_GetAverageEffect, which the outer constructor binds to the outer
            /// GetAverageEffect. The ReturnArgument name matches the association made for
            /// AverageEffect. The result is not checked, and a null string passes through the cast
            /// unchanged.
            /// </summary>
            [ReturnArgument("averageeffect")]
            public string GetAverageEffect()
            {
                object result = null;
                if (Outer.External_GetAverageEffect != null)
                {
                    result = Outer.External_GetAverageEffect();
                }
                else
                {
                    result = Sink_GetAverageEffect();
                }
                return (string)result;
            }

            /// <summary>
            /// Same choice between the External_ and Sink_ delegates; the output is named
            /// currentEffect to match the CurrentEffect association, not the action name.
            /// </summary>
            [ReturnArgument("currentEffect")]
            public string GetCurrentUsage()
            {
                object result = null;
                if (Outer.External_GetCurrentUsage != null)
                {
                    result = Outer.External_GetCurrentUsage();
                }
                else
                {
                    result = Sink_GetCurrentUsage();
                }
                return (string)result;
            }

            /// <summary>
            /// Output deviceEnergyPolicy matches the association on the DeviceEnergyPolicy
            /// variable; the handler is chosen again on each call.
            /// </summary>
            [ReturnArgument("deviceEnergyPolicy")]
            public string GetDeviceEnergyPolicy()
            {
                object result = null;
                if (Outer.External_GetDeviceEnergyPolicy != null)
                {
                    result = Outer.External_GetDeviceEnergyPolicy();
                }
                else
                {
                    result = Sink_GetDeviceEnergyPolicy();
                }
                return (string)result;
            }

            /// <summary>
            /// Output energyClass matches the association on EnergyClassification.
            /// </summary>
            [ReturnArgument("energyClass")]
            public string GetEnergyClass()
            {
                object result = null;
                if (Outer.External_GetEnergyClass != null)
                {
                    result = Outer.External_GetEnergyClass();
                }
                else
                {
                    result = Sink_GetEnergyClass();
                }
                return (string)result;
            }

            /// <summary>
            /// Output energyMode matches the association on EnergyMode.
            /// </summary>
            [ReturnArgument("energyMode")]
            public string GetEnergyMode()
            {
                object result = null;
                if (Outer.External_GetEnergyMode != null)
                {
                    result = Outer.External_GetEnergyMode();
                }
                else
                {
                    result = Sink_GetEnergyMode();
                }
                return (string)result;
            }

            /// <summary>
            /// Output energyPolicyStatus matches the association on EnergyPolicyStatus.
            /// </summary>
            [ReturnArgument("energyPolicyStatus")]
            public string GetEnergyPolicyStatus()
            {
                object result = null;
                if (Outer.External_GetEnergyPolicyStatus != null)
                {
                    result = Outer.External_GetEnergyPolicyStatus();
                }
                else
                {
                    result = Sink_GetEnergyPolicyStatus();
                }
                return (string)result;
            }

            /// <summary>
            /// Output energyProfile matches the first of the three associations on EnergyProfile.
            /// </summary>
            [ReturnArgument("energyProfile")]
            public string GetEnergyProfile()
            {
                object result = null;
                if (Outer.External_GetEnergyProfile != null)
                {
                    result = Outer.External_GetEnergyProfile();
                }
                else
                {
                    result = Sink_GetEnergyProfile();
                }
                return (string)result;
            }

            /// <summary>
            /// Output maxeffect matches the association on MaxEffect.
            /// </summary>
            [ReturnArgument("maxeffect")]
            public string GetMaxEffect()
            {
                object result = null;
                if (Outer.External_GetMaxEffect != null)
                {
                    result = Outer.External_GetMaxEffect();
                }
                else
                {
                    result = Sink_GetMaxEffect();
                }
                return (string)result;
            }

            /// <summary>
            /// Output mineffect matches the association on MinEffect.
            /// </summary>
            [ReturnArgument("mineffect")]
            public string GetMinEffect()
            {
                object result = null;
                if (Outer.External_GetMinEffect != null)
                {
                    result = Outer.External_GetMinEffect();
                }
                else
                {
                    result = Sink_GetMinEffect();
                }
                return (string)result;
            }

            /// <summary>
            /// Output remainingLifeTime matches the association on RemainingLifeTime.
            /// </summary>
            [ReturnArgument("remainingLifeTime")]
            public string GetRemainingLifeTime()
            {
                object result = null;
                if (Outer.External_GetRemainingLifeTime != null)
                {
                    result = Outer.External_GetRemainingLifeTime();
                }
                else
                {
                    result = Sink_GetRemainingLifeTime();
                }
                return (string)result;
            }

            /// <summary>
            /// Forwards since unchanged to whichever handler is chosen; the returned string becomes
            /// the totalusage output tied to TotalUsage.
            /// </summary>
            [ReturnArgument("totalusage")]
            public string GetTotalUsage(string since)
            {
                object result = null;
                if (Outer.External_GetTotalUsage != null)
                {
                    result = Outer.External_GetTotalUsage(since);
                }
                else
                {
                    result = Sink_GetTotalUsage(since);
                }
                return (string)result;
            }

            /// <summary>
            /// Forwards the input unchanged. This class does not write the DeviceEnergyPolicy
            /// variable, so a handler that should update it must set the outer property itself.
            /// </summary>
            public void SetDeviceEnergyPolicy(string deviceEnergyPolicy)
            {
                if (Outer.External_SetDeviceEnergyPolicy != null)
                {
                    Outer.External_SetDeviceEnergyPolicy(deviceEnergyPolicy);
                }
                else
                {
                    Sink_SetDeviceEnergyPolicy(deviceEnergyPolicy);
                }
            }

            /// <summary>
            /// Forwards the URL text unchanged; nothing here reads the URL or updates
            /// DeviceEnergyPolicy.
            /// </summary>
            public void SetDeviceEnergyPolicyFromURL(string deviceEnergyPolicyURL)
            {
                if (Outer.External_SetDeviceEnergyPolicyFromURL != null)
                {
                    Outer.External_SetDeviceEnergyPolicyFromURL(deviceEnergyPolicyURL);
                }
                else
                {
                    Sink_SetDeviceEnergyPolicyFromURL(deviceEnergyPolicyURL);
                }
            }

            /// <summary>
            /// Forwards the profile text unchanged, leaving the EnergyProfile variable as it was
            /// unless the handler assigns it.
            /// </summary>
            public void SetEnergyProfile(string energyProfile)
            {
                if (Outer.External_SetEnergyProfile != null)
                {
                    Outer.External_SetEnergyProfile(energyProfile);
                }
                else
                {
                    Sink_SetEnergyProfile(energyProfile);
                }
            }

            /// <summary>
            /// Last dispatcher: the URL text goes to the External_ handler if set, otherwise to the
            /// outer SetEnergyProfileFromURL through the Sink_ delegate.
            /// </summary>
            public void SetEnergyProfileFromURL(string energyProfileURL)
            {
                if (Outer.External_SetEnergyProfileFromURL != null)
                {
                    Outer.External_SetEnergyProfileFromURL(energyProfileURL);
                }
                else
                {
                    Sink_SetEnergyProfileFromURL(energyProfileURL);
                }
            }
        }
    }
}
