/*
 * Publishes a UPnP device-side service that has nine moderated state variables and ten actions,
 * built on the OpenSource.UPnP library. A private nested object builds the UPnPService and keeps
 * it. Typed properties read and write the variables by name through that object, and each
 * variable's OnModified notification is relayed to its own public event. Each action method in the
 * nested class calls the matching External_ delegate when one is set. Otherwise it falls back to a
 * Sink_ delegate bound to the outer method of the same name, which throws UPnPCustomException with
 * code 800. Helpers can strip variables or actions from the built service.
 */
namespace IoT
{
  /// <summary>
  /// Public face of the service. It implements IUPnPService by handing everything to the nested
  /// _DvMemoryService held in _S, so all reads, writes and removals act on that one UPnPService
  /// instance.
  /// </summary>
  public class DvMemoryService : OpenSource.UPnP.IUPnPService
  {
    /// <summary>
    /// Assigned once, as the first statement of the parameterless constructor. Every property,
    /// removal helper and OnModified hook goes through it, and the hooks are attached to the
    /// variables of the service it built. Replacing it would leave those hooks on the old service's
    /// variables.
    /// </summary>
    private _DvMemoryService _S;
    public double VERSION
    {
      get 
	  {
        // Version is read as text from the UPnP service and parsed on every call. The parse uses
        // the invariant culture.
        return double.Parse(_S.GetUPnPService().Version, System.Globalization.CultureInfo.InvariantCulture);
	  }
    }
    /// <summary>
    /// Handlers receive only the DvMemoryService instance and not the new value. A subscriber reads
    /// the value back through the matching property, for example logkey for
    /// OnStateVariableModified_logkey.
    /// </summary>
    public delegate void OnStateVariableModifiedHandler(DvMemoryService sender);
    /// <summary>
    /// Null while nobody is subscribed. The add and remove accessors below are the only code that
    /// writes it, and OnModifiedSink_statemodel is the only code that reads it to raise the event.
    /// </summary>
    private OnStateVariableModifiedHandler __statemodelEvent = null;
    /// <summary>
    /// Each add and remove accessor updates its delegate field with a compare-and-swap loop instead
    /// of a lock. If another thread changed the field between the read and the swap,
    /// CompareExchange returns a different value than comparand, and the loop retries against the newer
    /// value. Without the loop, concurrent subscribers could overwrite each other.
    /// </summary>
    public event OnStateVariableModifiedHandler OnStateVariableModified_statemodel
    {
      add
      {
        // The field is read once before the loop, and each pass retries with what CompareExchange
        // last returned. Example: A is subscribed and thread 1 reads A. Thread 2 then stores A+B,
        // so thread 1's swap finds A+B instead of A and returns it. The next pass uses comparand
        // A+B and stores A+B+C, so neither subscriber is lost.
        OnStateVariableModifiedHandler handler = __statemodelEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          // Combine with a null comparand returns value itself, so the first subscriber becomes
          // the whole field. Combining a null value returns comparand unchanged, and the swap then
          // succeeds with no change.
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Combine(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __statemodelEvent, updated, comparand);
        } while ((handler != comparand));
      }
      remove
      {
        OnStateVariableModifiedHandler handler = __statemodelEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          // Delegate.Remove drops the last occurrence of value from the invocation list. It
          // returns comparand unchanged when value was never added. Removing the only handler
          // yields null, which turns the raise in OnModifiedSink_statemodel into a no-op.
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Remove(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __statemodelEvent, updated, comparand);
        } while ((handler != comparand));
      }
    }
    /// <summary>
    /// Backing field for the timestamp event, raised only by OnModifiedSink_timestamp and updated
    /// by the same swap loop as the statemodel field.
    /// </summary>
    private OnStateVariableModifiedHandler __timestampEvent = null;
    /// <summary>
    /// Fires when the string variable timestamp is modified. This is the variable that
    /// BuildUPnPService associates with the From and To arguments of the two log-retrieval actions.
    /// </summary>
    public event OnStateVariableModifiedHandler OnStateVariableModified_timestamp
    {
      add
      {
        OnStateVariableModifiedHandler handler = __timestampEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Combine(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __timestampEvent, updated, comparand);
        } while ((handler != comparand));
      }
      remove
      {
        OnStateVariableModifiedHandler handler = __timestampEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Remove(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __timestampEvent, updated, comparand);
        } while ((handler != comparand));
      }
    }
    /// <summary>
    /// Backing field for the logkey event. It is null until the first add and returns to null after
    /// the last remove.
    /// </summary>
    private OnStateVariableModifiedHandler __logkeyEvent = null;
    /// <summary>
    /// Fires when logkey is modified. logkey is the variable that types the key argument of seven
    /// of the actions.
    /// </summary>
    public event OnStateVariableModifiedHandler OnStateVariableModified_logkey
    {
      add
      {
        OnStateVariableModifiedHandler handler = __logkeyEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Combine(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __logkeyEvent, updated, comparand);
        } while ((handler != comparand));
      }
      remove
      {
        OnStateVariableModifiedHandler handler = __logkeyEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Remove(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __logkeyEvent, updated, comparand);
        } while ((handler != comparand));
      }
    }
    /// <summary>
    /// Backing field for the eventlog event, read by OnModifiedSink_eventlog.
    /// </summary>
    private OnStateVariableModifiedHandler __eventlogEvent = null;
    /// <summary>
    /// Fires when eventlog is modified. eventlog is the variable associated with the eventlog
    /// return argument of RetrieveEventLog.
    /// </summary>
    public event OnStateVariableModifiedHandler OnStateVariableModified_eventlog
    {
      add
      {
        OnStateVariableModifiedHandler handler = __eventlogEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Combine(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __eventlogEvent, updated, comparand);
        } while ((handler != comparand));
      }
      remove
      {
        OnStateVariableModifiedHandler handler = __eventlogEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Remove(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __eventlogEvent, updated, comparand);
        } while ((handler != comparand));
      }
    }
    /// <summary>
    /// Backing field for the logmodel event.
    /// </summary>
    private OnStateVariableModifiedHandler __logmodelEvent = null;
    /// <summary>
    /// Fires when logmodel is modified. logmodel backs the logmodel argument of both GetLogModel
    /// and SetLogModel.
    /// </summary>
    public event OnStateVariableModifiedHandler OnStateVariableModified_logmodel
    {
      add
      {
        OnStateVariableModifiedHandler handler = __logmodelEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Combine(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __logmodelEvent, updated, comparand);
        } while ((handler != comparand));
      }
      remove
      {
        OnStateVariableModifiedHandler handler = __logmodelEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Remove(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __logmodelEvent, updated, comparand);
        } while ((handler != comparand));
      }
    }
    /// <summary>
    /// Backing field for the loginterval event. This is the only event whose variable holds an int
    /// rather than a string.
    /// </summary>
    private OnStateVariableModifiedHandler __logintervalEvent = null;
    /// <summary>
    /// This event's backing field is __logintervalEvent. OnModifiedSink_loginterval raises the same
    /// field, so changes to loginterval reach subscribers of this event.
    /// </summary>
    public event OnStateVariableModifiedHandler OnStateVariableModified_loginterval
    {
      add
      {
        OnStateVariableModifiedHandler handler = __logintervalEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Combine(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __logintervalEvent, updated, comparand);
        } while ((handler != comparand));
      }
      remove
      {
        OnStateVariableModifiedHandler handler = __logintervalEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Remove(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __logintervalEvent, updated, comparand);
        } while ((handler != comparand));
      }
    }
    /// <summary>
    /// Backing field for the saveproperty event. saveproperty has no action argument associated
    /// with it in BuildUPnPService.
    /// </summary>
    private OnStateVariableModifiedHandler __savepropertyEvent = null;
    /// <summary>
    /// Fires when saveproperty is modified. This happens only through the saveproperty property or
    /// other direct writes to the variable, since no action argument refers to it.
    /// </summary>
    public event OnStateVariableModifiedHandler OnStateVariableModified_saveproperty
    {
      add
      {
        OnStateVariableModifiedHandler handler = __savepropertyEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Combine(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __savepropertyEvent, updated, comparand);
        } while ((handler != comparand));
      }
      remove
      {
        OnStateVariableModifiedHandler handler = __savepropertyEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Remove(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __savepropertyEvent, updated, comparand);
        } while ((handler != comparand));
      }
    }
    /// <summary>
    /// Backing field for the savekey event.
    /// </summary>
    private OnStateVariableModifiedHandler __savekeyEvent = null;
    /// <summary>
    /// Fires when savekey is modified. savekey, not logkey, is the variable that types the key
    /// argument of ReloadState and SaveState.
    /// </summary>
    public event OnStateVariableModifiedHandler OnStateVariableModified_savekey
    {
      add
      {
        OnStateVariableModifiedHandler handler = __savekeyEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Combine(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __savekeyEvent, updated, comparand);
        } while ((handler != comparand));
      }
      remove
      {
        OnStateVariableModifiedHandler handler = __savekeyEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Remove(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __savekeyEvent, updated, comparand);
        } while ((handler != comparand));
      }
    }
    /// <summary>
    /// Backing field for the logproperty event.
    /// </summary>
    private OnStateVariableModifiedHandler __logpropertyEvent = null;
    /// <summary>
    /// Fires when logproperty is modified. logproperty backs the property argument of LogProperty
    /// and the log return argument of RetrievePropertyLog.
    /// </summary>
    public event OnStateVariableModifiedHandler OnStateVariableModified_logproperty
    {
      add
      {
        OnStateVariableModifiedHandler handler = __logpropertyEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Combine(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __logpropertyEvent, updated, comparand);
        } while ((handler != comparand));
      }
      remove
      {
        OnStateVariableModifiedHandler handler = __logpropertyEvent;
        OnStateVariableModifiedHandler comparand;
        do
        {
          comparand = handler;
          OnStateVariableModifiedHandler updated = (OnStateVariableModifiedHandler) System.Delegate.Remove(comparand, value);
          handler = System.Threading.Interlocked.CompareExchange<OnStateVariableModifiedHandler>(ref __logpropertyEvent, updated, comparand);
        } while ((handler != comparand));
      }
    }
    
    /// <summary>
    /// The getter casts the stored object to string, so a null value comes back as null. The setter
    /// writes through _S by name, and the name must equal the one registered in BuildUPnPService.
    /// </summary>
    public string statemodel
    {
      get {return (string) _S.GetStateVariable("statemodel");}
      set {_S.SetStateVariable("statemodel", value);}
    }
    /// <summary>
    /// Same name-based read and write as statemodel, against the timestamp variable.
    /// </summary>
    public string timestamp
    {
      get {return (string) _S.GetStateVariable("timestamp");}
      set {_S.SetStateVariable("timestamp", value);}
    }
    /// <summary>
    /// Reads and writes logkey by name through _S.
    /// </summary>
    public string logkey
    {
      get {return (string) _S.GetStateVariable("logkey");}
      set {_S.SetStateVariable("logkey", value);}
    }
    /// <summary>
    /// Reads and writes eventlog by name through _S.
    /// </summary>
    public string eventlog
    {
      get {return (string) _S.GetStateVariable("eventlog");}
      set {_S.SetStateVariable("eventlog", value);}
    }
    /// <summary>
    /// Reads and writes logmodel by name through _S.
    /// </summary>
    public string logmodel
    {
      get {return (string) _S.GetStateVariable("logmodel");}
      set {_S.SetStateVariable("logmodel", value);}
    }
    /// <summary>
    /// The only int property. The getter unboxes with (int), which throws if the stored object is
    /// null or a different boxed type; a boxed long, for example, raises InvalidCastException.
    /// </summary>
    public int loginterval
    {
      get {return (int) _S.GetStateVariable("loginterval");}
      set {_S.SetStateVariable("loginterval", value);}
    }
    /// <summary>
    /// Reads and writes saveproperty by name through _S.
    /// </summary>
    public string saveproperty
    {
      get {return (string) _S.GetStateVariable("saveproperty");}
      set {_S.SetStateVariable("saveproperty", value);}
    }
    /// <summary>
    /// Reads and writes savekey by name through _S.
    /// </summary>
    public string savekey
    {
      get {return (string) _S.GetStateVariable("savekey");}
      set {_S.SetStateVariable("savekey", value);}
    }
    /// <summary>
    /// Reads and writes logproperty by name through _S.
    /// </summary>
    public string logproperty
    {
      get {return (string) _S.GetStateVariable("logproperty");}
      set {_S.SetStateVariable("logproperty", value);}
    }
    /// <summary>
    /// Looks the variable object up by name on every access and casts it to
    /// UPnPModeratedStateVariable. The cast holds because BuildUPnPService creates all nine
    /// variables as UPnPModeratedStateVariable.
    /// </summary>
    public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_statemodel
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("statemodel")).Accumulator;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("statemodel")).Accumulator = value;
	  }
    }

    /// <summary>
    /// Exposes the library's ModerationPeriod under the name ModerationDuration. It reads and
    /// writes the same object that Accumulator_statemodel uses.
    /// </summary>
    public double ModerationDuration_statemodel
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("statemodel")).ModerationPeriod;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("statemodel")).ModerationPeriod = value;
	  }
    }
    /// <summary>
    /// Accumulator for timestamp, fetched by name and cast the same way as for statemodel.
    /// </summary>
    public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_timestamp
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("timestamp")).Accumulator;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("timestamp")).Accumulator = value;
	  }
    }

    /// <summary>
    /// ModerationPeriod of the timestamp variable, as a double.
    /// </summary>
    public double ModerationDuration_timestamp
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("timestamp")).ModerationPeriod;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("timestamp")).ModerationPeriod = value;
	  }
    }
    /// <summary>
    /// Accumulator for logkey.
    /// </summary>
    public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_logkey
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("logkey")).Accumulator;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("logkey")).Accumulator = value;
	  }
    }

    /// <summary>
    /// ModerationPeriod of the logkey variable.
    /// </summary>
    public double ModerationDuration_logkey
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("logkey")).ModerationPeriod;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("logkey")).ModerationPeriod = value;
	  }
    }
    /// <summary>
    /// Accumulator for eventlog.
    /// </summary>
    public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_eventlog
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("eventlog")).Accumulator;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("eventlog")).Accumulator = value;
	  }
    }

    /// <summary>
    /// ModerationPeriod of the eventlog variable.
    /// </summary>
    public double ModerationDuration_eventlog
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("eventlog")).ModerationPeriod;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("eventlog")).ModerationPeriod = value;
	  }
    }
    /// <summary>
    /// Accumulator for logmodel.
    /// </summary>
    public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_logmodel
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("logmodel")).Accumulator;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("logmodel")).Accumulator = value;
	  }
    }

    /// <summary>
    /// ModerationPeriod of the logmodel variable.
    /// </summary>
    public double ModerationDuration_logmodel
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("logmodel")).ModerationPeriod;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("logmodel")).ModerationPeriod = value;
	  }
    }
    /// <summary>
    /// Accumulator for the int variable loginterval; the accessor is typed the same as the string
    /// ones.
    /// </summary>
    public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_loginterval
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("loginterval")).Accumulator;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("loginterval")).Accumulator = value;
	  }
    }

    /// <summary>
    /// ModerationPeriod of the loginterval variable.
    /// </summary>
    public double ModerationDuration_loginterval
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("loginterval")).ModerationPeriod;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("loginterval")).ModerationPeriod = value;
	  }
    }
    /// <summary>
    /// Accumulator for saveproperty.
    /// </summary>
    public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_saveproperty
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("saveproperty")).Accumulator;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("saveproperty")).Accumulator = value;
	  }
    }

    /// <summary>
    /// ModerationPeriod of the saveproperty variable.
    /// </summary>
    public double ModerationDuration_saveproperty
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("saveproperty")).ModerationPeriod;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("saveproperty")).ModerationPeriod = value;
	  }
    }
    /// <summary>
    /// Accumulator for savekey.
    /// </summary>
    public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_savekey
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("savekey")).Accumulator;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("savekey")).Accumulator = value;
	  }
    }

    /// <summary>
    /// ModerationPeriod of the savekey variable.
    /// </summary>
    public double ModerationDuration_savekey
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("savekey")).ModerationPeriod;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("savekey")).ModerationPeriod = value;
	  }
    }
    /// <summary>
    /// Accumulator for logproperty.
    /// </summary>
    public OpenSource.UPnP.UPnPModeratedStateVariable.IAccumulator Accumulator_logproperty
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("logproperty")).Accumulator;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("logproperty")).Accumulator = value;
	  }
    }

    /// <summary>
    /// ModerationPeriod of the logproperty variable.
    /// </summary>
    public double ModerationDuration_logproperty
    {
      get 
	  {
        return ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("logproperty")).ModerationPeriod;
	  }
      set 
	  {
        ((OpenSource.UPnP.UPnPModeratedStateVariable)_S.GetUPnPService().GetStateVariableObject("logproperty")).ModerationPeriod = value;
	  }
    }        

    /// <summary>
    /// The variable object is fetched by name first because RemoveStateVariable takes the object
    /// and not the name.
    /// </summary>
    public void RemoveStateVariable_statemodel()
    {
      _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("statemodel"));
    }
    /// <summary>
    /// Removes timestamp, the variable associated with the From and To arguments of
    /// RetrieveEventLog and RetrievePropertyLog.
    /// </summary>
    public void RemoveStateVariable_timestamp()
    {
      _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("timestamp"));
    }
    public void RemoveStateVariable_logkey()
    {
      // Removes logkey, the variable associated with the key argument of seven actions.
      _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("logkey"));
    }
    public void RemoveStateVariable_eventlog()
    {
      // Removes eventlog from the built service.
      _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("eventlog"));
    }
    public void RemoveStateVariable_logmodel()
    {
      // Removes logmodel from the built service.
      _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("logmodel"));
    }
    public void RemoveStateVariable_loginterval()
    {
      // Removes loginterval, the variable associated with LogProperty's interval argument.
      _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("loginterval"));
    }
    public void RemoveStateVariable_saveproperty()
    {
      // Removes saveproperty from the built service.
      _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("saveproperty"));
    }
    public void RemoveStateVariable_savekey()
    {
      // Removes savekey, the variable associated with the key argument of ReloadState and
      // SaveState.
      _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("savekey"));
    }
    public void RemoveStateVariable_logproperty()
    {
      // Removes logproperty from the built service.
      _S.GetUPnPService().RemoveStateVariable(_S.GetUPnPService().GetStateVariableObject("logproperty"));
    }

	//METHODS	

    public void RemoveAction_GetLogModel()
    {
      // Removal is by action name, so the string must equal the one passed to AddMethod in
      // BuildUPnPService.
      _S.GetUPnPService().RemoveMethod("GetLogModel");
    }
    public void RemoveAction_LogProperty()
    {
      // Removes LogProperty by name.
      _S.GetUPnPService().RemoveMethod("LogProperty");
    }
    public void RemoveAction_ReloadState()
    {
      // Removes ReloadState by name.
      _S.GetUPnPService().RemoveMethod("ReloadState");
    }
    public void RemoveAction_RetrieveEventLog()
    {
      // Removes RetrieveEventLog by name.
      _S.GetUPnPService().RemoveMethod("RetrieveEventLog");
    }
    public void RemoveAction_RetrieveModelLog()
    {
      // Removes RetrieveModelLog by name.
      _S.GetUPnPService().RemoveMethod("RetrieveModelLog");
    }
    public void RemoveAction_RetrievePropertyLog()
    {
      // Removes RetrievePropertyLog by name.
      _S.GetUPnPService().RemoveMethod("RetrievePropertyLog");
    }
    public void RemoveAction_SaveState()
    {
      // Removes SaveState by name.
      _S.GetUPnPService().RemoveMethod("SaveState");
    }
    public void RemoveAction_SetLogModel()
    {
      // Removes SetLogModel by name.
      _S.GetUPnPService().RemoveMethod("SetLogModel");
    }
    public void RemoveAction_StartModelLog()
    {
      // Removes StartModelLog by name.
      _S.GetUPnPService().RemoveMethod("StartModelLog");
    }
    public void RemoveAction_StopModelLog()
    {
      // Removes StopModelLog by name.
      _S.GetUPnPService().RemoveMethod("StopModelLog");
    }

    /// <summary>
    /// Forwards to the UPnPService built in _S and returns its IPEndPoint as is.
    /// </summary>
    public System.Net.IPEndPoint GetCaller() 
	{
	  return _S.GetUPnPService().GetCaller(); 
	}
    /// <summary>
    /// Forwards to the same service's GetReceiver and returns its IPEndPoint as is.
    /// </summary>
    public System.Net.IPEndPoint GetReceiver() 
	{ 
      return _S.GetUPnPService().GetReceiver(); 
	}

    /// <summary>
    /// <para>urn:schemas-upnp-org:memoryservice::1</para>
    /// </summary>
    public static string URN = "urn:schemas-upnp-org:memoryservice::1";
    /// <summary>
    /// Each delegate type mirrors one action's arguments. Only the three actions that have a return
    /// argument (GetLogModel, RetrieveEventLog, RetrievePropertyLog) return string.
    /// </summary>
    public delegate string Delegate_GetLogModel(string key);
    /// <summary>
    /// Public field, null by default. When set, _DvMemoryService.GetLogModel calls it instead of
    /// the outer GetLogModel, because the check is made on every call.
    /// </summary>
    public Delegate_GetLogModel External_GetLogModel = null;
    public delegate void Delegate_LogProperty(string key, string property, int interval);
    /// <summary>
    /// When set, LogProperty actions run this handler with key, property and interval.
    /// </summary>
    public Delegate_LogProperty External_LogProperty = null;
    public delegate void Delegate_ReloadState(string key);
    /// <summary>
    /// When set, ReloadState actions run this handler.
    /// </summary>
    public Delegate_ReloadState External_ReloadState = null;
    public delegate string Delegate_RetrieveEventLog(string From, string To);
    /// <summary>
    /// When set, this handler supplies the string that RetrieveEventLog returns.
    /// </summary>
    public Delegate_RetrieveEventLog External_RetrieveEventLog = null;
    public delegate void Delegate_RetrieveModelLog(string key);
    /// <summary>
    /// When set, RetrieveModelLog actions run this handler.
    /// </summary>
    public Delegate_RetrieveModelLog External_RetrieveModelLog = null;
    public delegate string Delegate_RetrievePropertyLog(string key, string From, string To);
    /// <summary>
    /// When set, this handler supplies the string that RetrievePropertyLog returns.
    /// </summary>
    public Delegate_RetrievePropertyLog External_RetrievePropertyLog = null;
    public delegate void Delegate_SaveState(string key);
    /// <summary>
    /// When set, SaveState actions run this handler.
    /// </summary>
    public Delegate_SaveState External_SaveState = null;
    public delegate void Delegate_SetLogModel(string key, string logmodel);
    /// <summary>
    /// When set, SetLogModel actions run this handler with key and logmodel.
    /// </summary>
    public Delegate_SetLogModel External_SetLogModel = null;
    public delegate void Delegate_StartModelLog(string key);
    /// <summary>
    /// When set, StartModelLog actions run this handler.
    /// </summary>
    public Delegate_StartModelLog External_StartModelLog = null;
    public delegate void Delegate_StopModelLog(string key);
    /// <summary>
    /// When set, StopModelLog actions run this handler.
    /// </summary>
    public Delegate_StopModelLog External_StopModelLog = null;
    /// <summary>
    /// The order inside matters. _S is created first because every later line asks it for the
    /// service. The OnModified hooks come next, and the Sink_ fallbacks are bound last.
    /// </summary>
    public DvMemoryService()
    {
      _S = new _DvMemoryService(this);

      // Each hook forwards one variable's change to its own sink method, which raises the matching
      // public event. GetStateVariableObject uses the names registered in BuildUPnPService.
      _S.GetUPnPService().GetStateVariableObject("statemodel").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_statemodel);
      _S.GetUPnPService().GetStateVariableObject("timestamp").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_timestamp);
      _S.GetUPnPService().GetStateVariableObject("logkey").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_logkey);
      _S.GetUPnPService().GetStateVariableObject("eventlog").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_eventlog);
      _S.GetUPnPService().GetStateVariableObject("logmodel").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_logmodel);
      _S.GetUPnPService().GetStateVariableObject("loginterval").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_loginterval);
      _S.GetUPnPService().GetStateVariableObject("saveproperty").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_saveproperty);
      _S.GetUPnPService().GetStateVariableObject("savekey").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_savekey);
      _S.GetUPnPService().GetStateVariableObject("logproperty").OnModified += new OpenSource.UPnP.UPnPStateVariable.ModifiedHandler(OnModifiedSink_logproperty);

      // Binds each fallback to the outer method of the same name. An External_ delegate assigned
      // later still wins, because the nested methods test External_ before Sink_ on every call.
      _S.Sink_GetLogModel = new Delegate_GetLogModel(GetLogModel);
      _S.Sink_LogProperty = new Delegate_LogProperty(LogProperty);
      _S.Sink_ReloadState = new Delegate_ReloadState(ReloadState);
      _S.Sink_RetrieveEventLog = new Delegate_RetrieveEventLog(RetrieveEventLog);
      _S.Sink_RetrieveModelLog = new Delegate_RetrieveModelLog(RetrieveModelLog);
      _S.Sink_RetrievePropertyLog = new Delegate_RetrievePropertyLog(RetrievePropertyLog);
      _S.Sink_SaveState = new Delegate_SaveState(SaveState);
      _S.Sink_SetLogModel = new Delegate_SetLogModel(SetLogModel);
      _S.Sink_StartModelLog = new Delegate_StartModelLog(StartModelLog);
      _S.Sink_StopModelLog = new Delegate_StopModelLog(StopModelLog);
    }
    /// <summary>
    /// The chained this() runs first, so _S and its service exist before ServiceID is set. Without
    /// the chain, _S would still be null at this point.
    /// </summary>
    public DvMemoryService(string ID):this()
    {
      _S.GetUPnPService().ServiceID = (ID);
    }
    /// <summary>
    /// Returns the same service instance that _S built, so changes made through it show up in this
    /// object's properties.
    /// </summary>
    public OpenSource.UPnP.UPnPService GetUPnPService()
    {
      return _S.GetUPnPService();
    }
    /// <summary>
    /// NewValue is not forwarded; subscribers get only this. The null test skips the call when
    /// nobody is subscribed.
    /// </summary>
    private void OnModifiedSink_statemodel(OpenSource.UPnP.UPnPStateVariable sender, object NewValue)
    {
      if (__statemodelEvent != null) __statemodelEvent(this);
    }
    /// <summary>
    /// Relays the timestamp change to OnStateVariableModified_timestamp.
    /// </summary>
    private void OnModifiedSink_timestamp(OpenSource.UPnP.UPnPStateVariable sender, object NewValue)
    {
      if (__timestampEvent != null) __timestampEvent(this);
    }
    /// <summary>
    /// Relays the logkey change to OnStateVariableModified_logkey.
    /// </summary>
    private void OnModifiedSink_logkey(OpenSource.UPnP.UPnPStateVariable sender, object NewValue)
    {
      if (__logkeyEvent != null) __logkeyEvent(this);
    }
    /// <summary>
    /// Relays the eventlog change to OnStateVariableModified_eventlog.
    /// </summary>
    private void OnModifiedSink_eventlog(OpenSource.UPnP.UPnPStateVariable sender, object NewValue)
    {
      if (__eventlogEvent != null) __eventlogEvent(this);
    }
    /// <summary>
    /// Relays the logmodel change to OnStateVariableModified_logmodel.
    /// </summary>
    private void OnModifiedSink_logmodel(OpenSource.UPnP.UPnPStateVariable sender, object NewValue)
    {
      if (__logmodelEvent != null) __logmodelEvent(this);
    }
    /// <summary>
    /// Relays the loginterval change through __logintervalEvent.
    /// </summary>
    private void OnModifiedSink_loginterval(OpenSource.UPnP.UPnPStateVariable sender, object NewValue)
    {
      if (__logintervalEvent != null) __logintervalEvent(this);
    }
    /// <summary>
    /// Relays the saveproperty change to OnStateVariableModified_saveproperty.
    /// </summary>
    private void OnModifiedSink_saveproperty(OpenSource.UPnP.UPnPStateVariable sender, object NewValue)
    {
      if (__savepropertyEvent != null) __savepropertyEvent(this);
    }
    /// <summary>
    /// Relays the savekey change to OnStateVariableModified_savekey.
    /// </summary>
    private void OnModifiedSink_savekey(OpenSource.UPnP.UPnPStateVariable sender, object NewValue)
    {
      if (__savekeyEvent != null) __savekeyEvent(this);
    }
    /// <summary>
    /// Relays the logproperty change to OnStateVariableModified_logproperty.
    /// </summary>
    private void OnModifiedSink_logproperty(OpenSource.UPnP.UPnPStateVariable sender, object NewValue)
    {
      if (__logpropertyEvent != null) __logpropertyEvent(this);
    }

    /********************************************************
    * Override the following functions to
    * implement the logic for your UPnP Service
    *********************************************************/
    /// <returns>logmodel</returns>
    public string GetLogModel(string key)
    {
       // _S.Sink_GetLogModel points here, so a GetLogModel call with no External_GetLogModel set
       // ends in this UPnPCustomException with code 800.
       throw (new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
    }
    public void LogProperty(string key, string property, int interval)
    {
       // Reached through Sink_LogProperty when External_LogProperty is null, and always throws
       // code 800.
       throw (new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
    }
    public void ReloadState(string key)
    {
       // Reached through Sink_ReloadState when External_ReloadState is null, and throws code 800.
       throw (new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
    }
    /// <returns>eventlog</returns>
    public string RetrieveEventLog(string From,string To)
    {
       // Reached through Sink_RetrieveEventLog, and throws before any eventlog value is produced.
       throw (new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
    }
    public void RetrieveModelLog(string key)
    {
       // Reached through Sink_RetrieveModelLog when no external handler is set, and throws code
       // 800.
       throw (new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
    }
    /// <returns>log</returns>
    public string RetrievePropertyLog(string key,string From,string To)
    {
       // Reached through Sink_RetrievePropertyLog, and throws before any log value is produced.
       throw (new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
    }
    public void SaveState(string key)
    {
       // Reached through Sink_SaveState when External_SaveState is null, and throws code 800.
       throw (new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
    }
    public void SetLogModel(string key,string logmodel)
    {
       // Reached through Sink_SetLogModel when no external handler is set, and throws code 800.
       throw (new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
    }
    public void StartModelLog(string key)
    {
       // Reached through Sink_StartModelLog, and throws code 800.
       throw (new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
    }
    public void StopModelLog(string key)
    {
       // Reached through Sink_StopModelLog, and throws code 800.
       throw (new OpenSource.UPnP.UPnPCustomException(800, "This method has not been completely implemented..."));
    }
    /// <summary>
    /// Builds and owns the UPnPService and holds the action methods that pick between the outer
    /// class's External_ and Sink_ delegates. It is passed to the service constructor as its last
    /// argument.
    /// </summary>
    class _DvMemoryService
    {
      /// <summary>
      /// The one service instance, created in the constructor and returned unchanged by
      /// GetUPnPService.
      /// </summary>
      private OpenSource.UPnP.UPnPService S;
      /// <summary>
      /// The Sink_ fields stay null until the outer constructor assigns them after creating this
      /// object.
      /// </summary>
      public Delegate_GetLogModel Sink_GetLogModel;
      public Delegate_LogProperty Sink_LogProperty;
      public Delegate_ReloadState Sink_ReloadState;
      public Delegate_RetrieveEventLog Sink_RetrieveEventLog;
      public Delegate_RetrieveModelLog Sink_RetrieveModelLog;
      public Delegate_RetrievePropertyLog Sink_RetrievePropertyLog;
      public Delegate_SaveState Sink_SaveState;
      public Delegate_SetLogModel Sink_SetLogModel;
      public Delegate_StartModelLog Sink_StartModelLog;
      public Delegate_StopModelLog Sink_StopModelLog;
      /// <summary>
      /// Back-reference to the owning DvMemoryService. The action methods read its External_ fields
      /// on every call.
      /// </summary>
      private DvMemoryService Outer = null;
      internal _DvMemoryService(DvMemoryService n)
      {
        Outer = n;
        // Outer is set before the service is built, and BuildUPnPService passes this object into
        // the new UPnPService.
        S = BuildUPnPService();
      }
      public OpenSource.UPnP.UPnPService GetUPnPService()
      {
        return (this.S);
      }
      public void SetStateVariable(string VarName, object VarValue)
      {
        // Passes the name and value straight to the service; the outer typed properties are its
        // only callers here.
        this.S.SetStateVariable(VarName, VarValue);
      }
      public object GetStateVariable(string VarName)
      {
        // Returns the raw stored object; the outer properties do the casting.
        return this.S.GetStateVariable(VarName);
      }
      protected OpenSource.UPnP.UPnPService BuildUPnPService()
      {
        // Array order is relied on below: the AddAssociation calls address variables by index.
        // Index 0 is statemodel, 1 timestamp, 2 logkey, 3 eventlog, 4 logmodel, 5 loginterval, 6
        // saveproperty, 7 savekey and 8 logproperty. Reordering the array would attach arguments
        // to the wrong variables.
        OpenSource.UPnP.UPnPStateVariable[] stateVars = new OpenSource.UPnP.UPnPStateVariable[]
        {
          new OpenSource.UPnP.UPnPModeratedStateVariable("statemodel",typeof(string),false),
          new OpenSource.UPnP.UPnPModeratedStateVariable("timestamp",typeof(string),false),
          new OpenSource.UPnP.UPnPModeratedStateVariable("logkey",typeof(string),false),
          new OpenSource.UPnP.UPnPModeratedStateVariable("eventlog",typeof(string),false),
          new OpenSource.UPnP.UPnPModeratedStateVariable("logmodel",typeof(string),false),
          new OpenSource.UPnP.UPnPModeratedStateVariable("loginterval",typeof(int),false),
          new OpenSource.UPnP.UPnPModeratedStateVariable("saveproperty",typeof(string),false),
          new OpenSource.UPnP.UPnPModeratedStateVariable("savekey",typeof(string),false),
          new OpenSource.UPnP.UPnPModeratedStateVariable("logproperty",typeof(string),false)
        };
        // Index 1, timestamp, becomes the related state variable for the From and To arguments of
        // both retrieval actions, so those arguments are typed string.
        stateVars[1].AddAssociation("RetrieveEventLog", "From");
        stateVars[1].AddAssociation("RetrieveEventLog", "To");
        stateVars[1].AddAssociation("RetrievePropertyLog", "From");
        stateVars[1].AddAssociation("RetrievePropertyLog", "To");
        // Index 2, logkey, types the key argument of seven actions. ReloadState and SaveState
        // instead take their key from index 7.
        stateVars[2].AddAssociation("GetLogModel", "key");
        stateVars[2].AddAssociation("LogProperty", "key");
        stateVars[2].AddAssociation("RetrieveModelLog", "key");
        stateVars[2].AddAssociation("RetrievePropertyLog", "key");
        stateVars[2].AddAssociation("SetLogModel", "key");
        stateVars[2].AddAssociation("StartModelLog", "key");
        stateVars[2].AddAssociation("StopModelLog", "key");
        // Index 3, eventlog, backs the eventlog return argument named in the
        // ReturnArgumentAttribute on RetrieveEventLog.
        stateVars[3].AddAssociation("RetrieveEventLog", "eventlog");
        // Index 4, logmodel, backs both the return of GetLogModel and the input of SetLogModel.
        stateVars[4].AddAssociation("GetLogModel", "logmodel");
        stateVars[4].AddAssociation("SetLogModel", "logmodel");
        // Index 5, loginterval, is typeof(int), which is why LogProperty's interval parameter is
        // an Int32.
        stateVars[5].AddAssociation("LogProperty", "interval");
        // Index 7, savekey, types the key of ReloadState and SaveState. Indexes 0 (statemodel) and
        // 6 (saveproperty) get no association.
        stateVars[7].AddAssociation("ReloadState", "key");
        stateVars[7].AddAssociation("SaveState", "key");
        // Index 8, logproperty, types LogProperty's property input and the log return of
        // RetrievePropertyLog.
        stateVars[8].AddAssociation("LogProperty", "property");
        stateVars[8].AddAssociation("RetrievePropertyLog", "log");

        // Passes version 1.0, two URN strings, true, and this nested object. The third string
        // argument is the same text as the outer URN field.
        OpenSource.UPnP.UPnPService S = new OpenSource.UPnP.UPnPService(1.0, "urn:schemas-upnp-org:memoryservice:1", "urn:schemas-upnp-org:memoryservice::1", true, this);
        // Variables are added in array order, after all associations are set.
        for (int i = 0; i < stateVars.Length; ++i)
        {
          S.AddStateVariable(stateVars[i]);
        }
        // The ten action names below are repeated in the RemoveAction_ helpers and match the
        // public methods of this nested class.
        S.AddMethod("GetLogModel");
        S.AddMethod("LogProperty");
        S.AddMethod("ReloadState");
        S.AddMethod("RetrieveEventLog");
        S.AddMethod("RetrieveModelLog");
        S.AddMethod("RetrievePropertyLog");
        S.AddMethod("SaveState");
        S.AddMethod("SetLogModel");
        S.AddMethod("StartModelLog");
        S.AddMethod("StopModelLog");

        return (S);
      }
      /// <summary>
      /// Names the return value "logmodel", the same name that was associated with stateVars[4].
      /// </summary>
      [OpenSource.UPnP.ReturnArgumentAttribute("logmodel")]
      public string GetLogModel(System.String key)
      {
        // Only index 0 of the two-slot array is written. It is cast back to string, so a null
        // result is returned as null.
        object[] outValues = new object[2];
        // Checked on each call, so assigning or clearing External_GetLogModel at run time takes
        // effect on the next action.
        if (Outer.External_GetLogModel != null)
        {
          outValues[0] = Outer.External_GetLogModel(key);
        } else {
        // Sink_GetLogModel is bound to the outer GetLogModel, which throws code 800.
        outValues[0] = Sink_GetLogModel(key);
        }
        return (string) outValues[0];
      }
      /// <summary>
      /// No return argument. The call goes to External_LogProperty if set, otherwise to the outer
      /// method, which throws.
      /// </summary>
      public void LogProperty(System.String key, System.String property, System.Int32 interval)
      {
        if (Outer.External_LogProperty != null)
        {
          Outer.External_LogProperty(key,property,interval);
        } else {
        Sink_LogProperty(key,property,interval);
        }
      }
      /// <summary>
      /// Same External-then-Sink choice for ReloadState.
      /// </summary>
      public void ReloadState(System.String key)
      {
        if (Outer.External_ReloadState != null)
        {
          Outer.External_ReloadState(key);
        } else {
        Sink_ReloadState(key);
        }
      }
      /// <summary>
      /// Names the return value "eventlog", matching the association on stateVars[3].
      /// </summary>
      [OpenSource.UPnP.ReturnArgumentAttribute("eventlog")]
      public string RetrieveEventLog(System.String From, System.String To)
      {
        // The result lands in slot 0 and is cast to string on return.
        object[] outValues = new object[2];
        if (Outer.External_RetrieveEventLog != null)
        {
          outValues[0] = Outer.External_RetrieveEventLog(From,To);
        } else {
        outValues[0] = Sink_RetrieveEventLog(From,To);
        }
        return (string) outValues[0];
      }
      /// <summary>
      /// Same External-then-Sink choice for RetrieveModelLog, which returns nothing.
      /// </summary>
      public void RetrieveModelLog(System.String key)
      {
        if (Outer.External_RetrieveModelLog != null)
        {
          Outer.External_RetrieveModelLog(key);
        } else {
        Sink_RetrieveModelLog(key);
        }
      }
      /// <summary>
      /// Names the return value "log", matching the association on stateVars[8].
      /// </summary>
      [OpenSource.UPnP.ReturnArgumentAttribute("log")]
      public string RetrievePropertyLog(System.String key, System.String From, System.String To)
      {
        // The result lands in slot 0, whether it came from the external handler or the sink.
        object[] outValues = new object[2];
        if (Outer.External_RetrievePropertyLog != null)
        {
          outValues[0] = Outer.External_RetrievePropertyLog(key,From,To);
        } else {
        outValues[0] = Sink_RetrievePropertyLog(key,From,To);
        }
        return (string) outValues[0];
      }
      /// <summary>
      /// Same External-then-Sink choice for SaveState.
      /// </summary>
      public void SaveState(System.String key)
      {
        if (Outer.External_SaveState != null)
        {
          Outer.External_SaveState(key);
        } else {
        Sink_SaveState(key);
        }
      }
      /// <summary>
      /// Passes key and logmodel to whichever delegate is chosen.
      /// </summary>
      public void SetLogModel(System.String key, System.String logmodel)
      {
        if (Outer.External_SetLogModel != null)
        {
          Outer.External_SetLogModel(key,logmodel);
        } else {
        Sink_SetLogModel(key,logmodel);
        }
      }
      /// <summary>
      /// Same External-then-Sink choice for StartModelLog.
      /// </summary>
      public void StartModelLog(System.String key)
      {
        if (Outer.External_StartModelLog != null)
        {
          Outer.External_StartModelLog(key);
        } else {
        Sink_StartModelLog(key);
        }
      }
      /// <summary>
      /// Same External-then-Sink choice for StopModelLog; without External_StopModelLog the outer
      /// method throws code 800.
      /// </summary>
      public void StopModelLog(System.String key)
      {
        if (Outer.External_StopModelLog != null)
        {
          Outer.External_StopModelLog(key);
        } else {
        Sink_StopModelLog(key);
        }
      }
    }
  }
}
