// Stand-in for the outside UPnP device library (namespace OpenSource.UPnP), written from its
// callers in this repository. This file holds the small types: arguments, actions, state
// variables, the UPnP error exception, attributes and helpers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace OpenSource.UPnP
{
    /// <summary>A device-side service wrapper that can hand out its UPnPService.</summary>
    public interface IUPnPService
    {
        UPnPService GetUPnPService();
    }

    /// <summary>Names the out argument that carries an action method's return value.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.ReturnValue, AllowMultiple = false)]
    public class ReturnArgumentAttribute : Attribute
    {
        public ReturnArgumentAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>A UPnP error: goes out as a SOAP fault with errorCode and errorDescription.</summary>
    public class UPnPCustomException : Exception
    {
        public UPnPCustomException(int errorCode, string errorDescription)
            : base(errorDescription)
        {
            ErrorCode = errorCode;
            ErrorDescription = errorDescription;
        }

        public int ErrorCode { get; private set; }
        public string ErrorDescription { get; private set; }
    }

    /// <summary>XML text escaping.</summary>
    public static class UPnPStringFormatter
    {
        public static string EscapeString(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text ?? "";
            StringBuilder sb = new StringBuilder(text.Length + 16);
            foreach (char c in text)
            {
                switch (c)
                {
                    case '&': sb.Append("&amp;"); break;
                    case '<': sb.Append("&lt;"); break;
                    case '>': sb.Append("&gt;"); break;
                    case '"': sb.Append("&quot;"); break;
                    case '\'': sb.Append("&apos;"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>What the device records about the action a thread is running.</summary>
    public struct InvokerInfoStruct
    {
        public HTTPSession WebSession;
        public string MethodName;
        public string SOAPAction;
        public UPnPArgument RetArg;
        public UPnPArgument[] OutArgs;
    }

    /// <summary>An action argument, or a value passed to / returned from an action.</summary>
    public class UPnPArgument
    {
        public UPnPArgument(string name, object value)
        {
            Name = name;
            DataValue = value;
            Direction = "in";
        }

        public string Name { get; private set; }
        public object DataValue { get; set; }

        /// <summary>"in" or "out".</summary>
        public string Direction { get; set; }

        public bool IsReturnValue { get; set; }

        /// <summary>The UPnP data type (i4, string, ...) as set; nothing here reads it.</summary>
        public string DataType { get; set; }

        public UPnPStateVariable RelatedStateVar { get; internal set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>An action of a service, bound to a public method of the service object.</summary>
    public class UPnPAction
    {
        internal UPnPAction(string name, System.Reflection.MethodInfo method, UPnPArgument[] arguments)
        {
            Name = name;
            Method = method;
            Arguments = arguments;
        }

        public string Name { get; private set; }

        /// <summary>All arguments: in arguments, then the return argument, then other out arguments.</summary>
        public UPnPArgument[] Arguments { get; private set; }

        /// <summary>Same list as Arguments.</summary>
        public UPnPArgument[] ArgumentList { get { return Arguments; } }

        internal System.Reflection.MethodInfo Method { get; private set; }
    }

    /// <summary>A service state variable. No eventing: changes only raise OnModified locally.</summary>
    public class UPnPStateVariable
    {
        public delegate void ModifiedHandler(UPnPStateVariable sender, object NewValue);

        public event ModifiedHandler OnModified;

        private readonly List<KeyValuePair<string, string>> associations = new List<KeyValuePair<string, string>>();
        private object currentValue;
        private bool valueSet;
        private readonly object sync = new object();

        public UPnPStateVariable(string name, Type type, bool sendEvents)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            Name = name;
            NetType = type ?? typeof(string);
            SendEvent = sendEvents;
        }

        public string Name { get; private set; }

        /// <summary>The UPnP data type name: string, i4, ui4, boolean, r8, ...</summary>
        public string ValueType { get { return UPnPTypeOf(NetType); } }

        public bool SendEvent { get; private set; }

        /// <summary>Written as defaultValue in the service description; the value until one is set.</summary>
        public object DefaultValue { get; set; }

        /// <summary>Ties the argument of the action to this variable (relatedStateVariable).</summary>
        public void AddAssociation(string action, string argument)
        {
            lock (sync)
                associations.Add(new KeyValuePair<string, string>(action, argument));
        }

        internal Type NetType { get; private set; }

        internal bool IsAssociatedWith(string action, string argument)
        {
            lock (sync)
            {
                foreach (KeyValuePair<string, string> a in associations)
                    if (a.Key == action && a.Value == argument)
                        return true;
            }
            return false;
        }

        internal object Value
        {
            get
            {
                lock (sync)
                {
                    if (valueSet)
                        return currentValue;
                    if (DefaultValue != null)
                        return DefaultValue;
                    return NetType.IsValueType ? Activator.CreateInstance(NetType) : null;
                }
            }
            set
            {
                lock (sync)
                {
                    currentValue = value;
                    valueSet = true;
                }
                ModifiedHandler h = OnModified;
                if (h != null)
                    h(this, value);
            }
        }

        internal static string UPnPTypeOf(Type t)
        {
            if (t == null) return "string";
            if (t == typeof(string)) return "string";
            if (t == typeof(int)) return "i4";
            if (t == typeof(uint)) return "ui4";
            if (t == typeof(short)) return "i2";
            if (t == typeof(ushort)) return "ui2";
            if (t == typeof(sbyte)) return "i1";
            if (t == typeof(byte)) return "ui1";
            if (t == typeof(long)) return "i8";
            if (t == typeof(ulong)) return "ui8";
            if (t == typeof(bool)) return "boolean";
            if (t == typeof(double)) return "r8";
            if (t == typeof(float)) return "r4";
            if (t == typeof(decimal)) return "number";
            if (t == typeof(char)) return "char";
            if (t == typeof(DateTime)) return "dateTime";
            if (t == typeof(byte[])) return "bin.base64";
            if (t == typeof(Uri)) return "uri";
            if (t == typeof(Guid)) return "uuid";
            return "string";
        }

        /// <summary>Converts the text form of a value to the given .NET type.</summary>
        internal static object FromText(string text, Type t)
        {
            if (t == typeof(string) || t == typeof(object)) return text;
            if (text == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            string s = text.Trim();
            if (t == typeof(bool))
            {
                switch (s.ToLowerInvariant())
                {
                    case "1": case "true": case "yes": return true;
                    case "0": case "false": case "no": case "": return false;
                }
                throw new FormatException("Not a boolean: " + text);
            }
            if (t == typeof(byte[])) return Convert.FromBase64String(s);
            if (t == typeof(Uri)) return new Uri(s, UriKind.RelativeOrAbsolute);
            if (t == typeof(Guid)) return new Guid(s);
            if (t == typeof(DateTime)) return DateTime.Parse(s, CultureInfo.InvariantCulture);
            if (t.IsEnum) return Enum.Parse(t, s, true);
            if (s == "" && t.IsValueType) return Activator.CreateInstance(t);
            return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }

        /// <summary>Text form of a value as it goes into XML.</summary>
        internal static string ToText(object value)
        {
            if (value == null) return "";
            if (value is string) return (string)value;
            if (value is bool) return (bool)value ? "true" : "false";
            if (value is DateTime) return ((DateTime)value).ToString("s", CultureInfo.InvariantCulture);
            if (value is byte[]) return Convert.ToBase64String((byte[])value);
            if (value is double) return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is float) return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            if (value is Uri) return ((Uri)value).OriginalString;
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A state variable with moderation settings. Moderation is not applied: values change at once.</summary>
    public class UPnPModeratedStateVariable : UPnPStateVariable
    {
        /// <summary>What merges values between moderated updates (kept, not used).</summary>
        public interface IAccumulator
        {
        }

        public UPnPModeratedStateVariable(string name, Type type, bool sendEvent)
            : base(name, type, sendEvent)
        {
        }

        public IAccumulator Accumulator { get; set; }

        /// <summary>Seconds between evented updates (kept, not used: there is no eventing).</summary>
        public double ModerationPeriod { get; set; }
    }
}
