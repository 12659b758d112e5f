// Stand-in for the outside UPnP device library (namespace OpenSource.UPnP), written from its
// callers in this repository. This file holds UPnPService: state variables, actions bound by
// reflection to the service object's public methods, the service description (SCPD) and
// invocation: here, or by a SOAP request straight to an absolute control URL.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Xml;

namespace OpenSource.UPnP
{
    public class UPnPService
    {
        private readonly object sync = new object();
        private readonly object serviceInstance;
        private readonly List<UPnPStateVariable> stateVariables = new List<UPnPStateVariable>();
        private readonly List<UPnPAction> actions = new List<UPnPAction>();
        private string controlUrlOverride;

        public UPnPService(double version, string serviceID, string serviceType, bool standard, object serviceInstance)
        {
            Version = version.ToString(CultureInfo.InvariantCulture);
            ServiceID = serviceID ?? "";
            ServiceURN = serviceType ?? "";
            this.serviceInstance = serviceInstance;
        }

        /// <summary>The version given to the constructor, invariant culture ("1" for 1.0).</summary>
        public string Version { get; private set; }

        /// <summary>The serviceId; the SCPD and control URLs follow it.</summary>
        public string ServiceID { get; set; }

        /// <summary>The serviceType.</summary>
        public string ServiceURN { get; private set; }

        /// <summary>Relative to the device base URL: "_" + ServiceID + "_scpd.xml".</summary>
        public string SCPDURL { get { return "_" + ServiceID + "_scpd.xml"; } }

        /// <summary>Relative to the device base URL: "_" + ServiceID + "_control".</summary>
        public string ControlURL { get { return "_" + ServiceID + "_control"; } }

        /// <summary>Relative to the device base URL: "_" + ServiceID + "_event" (not served: no eventing).</summary>
        public string EventURL { get { return "_" + ServiceID + "_event"; } }

        /// <summary>Control URL InvokeSync uses; defaults to ControlURL. An absolute http URL makes InvokeSync call there.</summary>
        public string __controlurl
        {
            get { return controlUrlOverride ?? ControlURL; }
            set { controlUrlOverride = value; }
        }

        // ---- state variables ----

        public void AddStateVariable(UPnPStateVariable stateVariable)
        {
            if (stateVariable == null)
                throw new ArgumentNullException("stateVariable");
            lock (sync)
            {
                stateVariables.RemoveAll(v => v.Name == stateVariable.Name);
                stateVariables.Add(stateVariable);
            }
        }

        public void RemoveStateVariable(UPnPStateVariable stateVariable)
        {
            if (stateVariable == null)
                return;
            lock (sync)
                stateVariables.Remove(stateVariable);
        }

        /// <summary>The registered variable of that name, or null.</summary>
        public UPnPStateVariable GetStateVariableObject(string name)
        {
            lock (sync)
                return stateVariables.Find(v => v.Name == name);
        }

        /// <summary>Sets the value (raises the variable's OnModified).</summary>
        public void SetStateVariable(string name, object value)
        {
            UPnPStateVariable v = GetStateVariableObject(name);
            if (v == null)
                throw new ArgumentException("No state variable named " + name, "name");
            v.Value = value;
        }

        /// <summary>The current value (default value or type default until set); null for an unknown name.</summary>
        public object GetStateVariable(string name)
        {
            UPnPStateVariable v = GetStateVariableObject(name);
            return v == null ? null : v.Value;
        }

        // ---- actions ----

        /// <summary>Registers an action bound to the service object's public method of that name.</summary>
        public void AddMethod(string methodName)
        {
            if (serviceInstance == null)
                throw new InvalidOperationException("The service has no object to bind actions to.");
            MethodInfo method = null;
            foreach (MethodInfo m in serviceInstance.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (m.Name == methodName && !m.IsGenericMethodDefinition)
                {
                    method = m;
                    break;
                }
            }
            if (method == null)
                throw new ArgumentException("No public method " + methodName + " on " + serviceInstance.GetType().FullName, "methodName");

            List<UPnPArgument> ins = new List<UPnPArgument>();
            List<UPnPArgument> outs = new List<UPnPArgument>();
            foreach (ParameterInfo p in method.GetParameters())
            {
                Type t = p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
                UPnPArgument a = new UPnPArgument(p.Name, null);
                a.Direction = (p.IsOut || p.ParameterType.IsByRef) ? "out" : "in";
                a.RelatedStateVar = RelatedVariable(methodName, p.Name, t);
                if (a.Direction == "in")
                    ins.Add(a);
                else
                    outs.Add(a);
            }
            List<UPnPArgument> all = new List<UPnPArgument>(ins);
            if (method.ReturnType != typeof(void))
            {
                string retName = ReturnArgumentName(method);
                UPnPArgument r = new UPnPArgument(retName, null);
                r.Direction = "out";
                r.IsReturnValue = true;
                r.RelatedStateVar = RelatedVariable(methodName, retName, method.ReturnType);
                all.Add(r);
            }
            all.AddRange(outs);

            UPnPAction action = new UPnPAction(methodName, method, all.ToArray());
            lock (sync)
            {
                actions.RemoveAll(x => x.Name == methodName);
                actions.Add(action);
            }
        }

        /// <summary>Drops the action; an unknown name is ignored.</summary>
        public void RemoveMethod(string methodName)
        {
            lock (sync)
                actions.RemoveAll(x => x.Name == methodName);
        }

        /// <summary>The action of that name, or null.</summary>
        public UPnPAction GetAction(string actionName)
        {
            lock (sync)
                return actions.Find(x => x.Name == actionName);
        }

        internal UPnPAction[] GetActions()
        {
            lock (sync)
                return actions.ToArray();
        }

        internal UPnPStateVariable[] GetStateVariables()
        {
            lock (sync)
                return stateVariables.ToArray();
        }

        private static string ReturnArgumentName(MethodInfo method)
        {
            object[] attrs = method.GetCustomAttributes(typeof(ReturnArgumentAttribute), true);
            if (attrs.Length == 0)
                attrs = method.ReturnParameter.GetCustomAttributes(typeof(ReturnArgumentAttribute), true);
            if (attrs.Length > 0 && !string.IsNullOrEmpty(((ReturnArgumentAttribute)attrs[0]).Name))
                return ((ReturnArgumentAttribute)attrs[0]).Name;
            return "ReturnValue";
        }

        /// <summary>
        /// The variable tied to (action, argument) by AddAssociation; else one named like the
        /// argument; else a new "A_ARG_TYPE_" variable of the argument's type.
        /// </summary>
        private UPnPStateVariable RelatedVariable(string action, string argument, Type type)
        {
            lock (sync)
            {
                UPnPStateVariable v = stateVariables.Find(s => s.IsAssociatedWith(action, argument));
                if (v == null)
                    v = stateVariables.Find(s => s.Name == argument);
                if (v == null)
                    v = stateVariables.Find(s => string.Equals(s.Name, argument, StringComparison.OrdinalIgnoreCase));
                if (v == null)
                {
                    string name = "A_ARG_TYPE_" + argument;
                    v = stateVariables.Find(s => s.Name == name && s.NetType == type);
                    if (v == null)
                    {
                        v = new UPnPStateVariable(name, type, false);
                        stateVariables.Add(v);
                    }
                }
                return v;
            }
        }

        // ---- invocation ----

        /// <summary>
        /// Runs an action with the given in-arguments (UPnPArgument, values as text or typed).
        /// Afterwards args holds the in-arguments (Direction "in") followed by the out-arguments
        /// (Direction "out"). Returns the return value as a UPnPArgument, or null for a void
        /// method. "QueryStateVariable" with a "varName" argument returns the variable's raw value.
        /// </summary>
        public object InvokeLocal(string methodName, ref ArrayList args)
        {
            return Run(methodName, ref args, true);
        }

        /// <summary>
        /// Like InvokeLocal, for REST calls: arguments are matched by name (case-insensitively if
        /// needed), missing ones get an empty/default value. Returns the return value as a
        /// UPnPArgument; for a void method the first out-argument, else null.
        /// </summary>
        public object IoTInvokeLocal(string methodName, ref ArrayList args)
        {
            object result = Run(methodName, ref args, false);
            if (result == null && methodName != "QueryStateVariable" && args != null)
            {
                foreach (object o in args)
                {
                    UPnPArgument a = o as UPnPArgument;
                    if (a != null && a.Direction == "out")
                        return a;
                }
            }
            return result;
        }

        /// <summary>
        /// Runs the action and returns the return value itself; out values are written back into
        /// args. On an absolute http __controlurl the action is sent there as a SOAP request (values
        /// come back as text), else it runs here.
        /// </summary>
        public object InvokeSync(string methodName, UPnPArgument[] args)
        {
            if (__controlurl.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
                return InvokeRemote(methodName, args);
            ArrayList list = new ArrayList();
            if (args != null)
                foreach (UPnPArgument a in args)
                    if (a != null && a.Direction != "out")
                        list.Add(a);
            object ret = Run(methodName, ref list, false);
            if (args != null)
            {
                foreach (object o in list)
                {
                    UPnPArgument r = (UPnPArgument)o;
                    if (r.Direction != "out")
                        continue;
                    foreach (UPnPArgument a in args)
                        if (a != null && a.Name == r.Name)
                            a.DataValue = r.DataValue;
                }
            }
            UPnPArgument retArg = ret as UPnPArgument;
            return retArg != null ? retArg.DataValue : ret;
        }

        private object InvokeRemote(string methodName, UPnPArgument[] args)
        {
            byte[] body = UPnPDevice.SoapEnvelope(w =>
            {
                w.WriteStartElement("u", methodName, ServiceURN);
                if (args != null)
                    foreach (UPnPArgument a in args)
                        if (a != null && a.Direction != "out")
                            w.WriteElementString(a.Name, SerializeObjectInstance(a.DataValue));
            });
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(__controlurl);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=\"utf-8\"";
            request.Headers.Add("SOAPACTION", "\"" + ServiceURN + "#" + methodName + "\"");
            using (Stream s = request.GetRequestStream())
                s.Write(body, 0, body.Length);

            XmlDocument doc = new XmlDocument();
            try
            {
                using (WebResponse response = request.GetResponse())
                    doc.Load(response.GetResponseStream());
            }
            catch (WebException e) when (e.Response != null)
            {
                using (WebResponse response = e.Response)
                    doc.Load(response.GetResponseStream());
                XmlNodeList code = doc.GetElementsByTagName("errorCode", UPnPDevice.ControlNs);
                XmlNodeList text = doc.GetElementsByTagName("errorDescription", UPnPDevice.ControlNs);
                if (code.Count == 0 || text.Count == 0)
                    throw;
                throw new UPnPCustomException(int.Parse(code[0].InnerText, CultureInfo.InvariantCulture), text[0].InnerText);
            }

            string returnName = null;
            UPnPAction action = GetAction(methodName);
            if (action != null)
                foreach (UPnPArgument a in action.Arguments)
                    if (a.IsReturnValue)
                        returnName = a.Name;
            object ret = null;
            foreach (XmlNode n in doc.GetElementsByTagName(methodName + "Response", "*")[0].ChildNodes)
            {
                if (!(n is XmlElement))
                    continue;
                if (n.LocalName == returnName)
                    ret = n.InnerText;
                else if (args != null)
                    foreach (UPnPArgument a in args)
                        if (a != null && a.Direction == "out" && a.Name == n.LocalName)
                            a.DataValue = n.InnerText;
            }
            return ret;
        }

        private object Run(string methodName, ref ArrayList args, bool strict)
        {
            if (args == null)
                args = new ArrayList();

            if (methodName == "QueryStateVariable")
            {
                string varName = null;
                foreach (object o in args)
                {
                    UPnPArgument a = o as UPnPArgument;
                    if (a != null && a.Name == "varName" && a.DataValue != null)
                        varName = a.DataValue.ToString().Trim();
                }
                UPnPStateVariable v = varName == null ? null : GetStateVariableObject(varName);
                if (v == null)
                    throw new UPnPCustomException(404, "Invalid Var");
                return v.Value;
            }

            UPnPAction action = GetAction(methodName);
            if (action == null)
                throw new UPnPCustomException(401, "Invalid Action: " + methodName);

            MethodInfo method = action.Method;
            ParameterInfo[] parameters = method.GetParameters();
            object[] values = new object[parameters.Length];
            ArrayList result = new ArrayList();

            for (int i = 0; i < parameters.Length; i++)
            {
                ParameterInfo p = parameters[i];
                Type t = p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
                UPnPArgument given = FindArgument(args, p.Name, !strict);
                if (p.ParameterType.IsByRef)
                {
                    // out/ref parameter: an out argument of the action; a ref one may take a given value
                    values[i] = (!p.IsOut && given != null) ? Convert(given.DataValue, t, p.Name)
                        : (t.IsValueType ? Activator.CreateInstance(t) : null);
                    continue;
                }
                if (given == null)
                {
                    if (strict)
                        throw new UPnPCustomException(402, "Invalid Args: missing " + p.Name);
                    values[i] = t == typeof(string) ? "" : (t.IsValueType ? Activator.CreateInstance(t) : null);
                }
                else
                {
                    values[i] = Convert(given.DataValue, t, p.Name);
                }
                UPnPArgument inArg = new UPnPArgument(p.Name, values[i]);
                inArg.Direction = "in";
                inArg.RelatedStateVar = ArgumentOf(action, p.Name);
                result.Add(inArg);
            }

            object ret;
            try
            {
                ret = method.Invoke(serviceInstance, values);
            }
            catch (TargetInvocationException e)
            {
                if (e.InnerException != null)
                    ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }

            for (int i = 0; i < parameters.Length; i++)
            {
                if (!parameters[i].ParameterType.IsByRef)
                    continue;
                UPnPArgument outArg = new UPnPArgument(parameters[i].Name, values[i]);
                outArg.Direction = "out";
                outArg.RelatedStateVar = ArgumentOf(action, parameters[i].Name);
                result.Add(outArg);
            }
            args = result;

            if (method.ReturnType == typeof(void))
                return null;
            UPnPArgument template = null;
            foreach (UPnPArgument a in action.Arguments)
                if (a.IsReturnValue)
                    template = a;
            UPnPArgument retArg = new UPnPArgument(template != null ? template.Name : "ReturnValue", ret);
            retArg.Direction = "out";
            retArg.IsReturnValue = true;
            if (template != null)
                retArg.RelatedStateVar = template.RelatedStateVar;
            return retArg;
        }

        private static UPnPStateVariable ArgumentOf(UPnPAction action, string name)
        {
            foreach (UPnPArgument a in action.Arguments)
                if (a.Name == name && !a.IsReturnValue)
                    return a.RelatedStateVar;
            return null;
        }

        private static UPnPArgument FindArgument(ArrayList args, string name, bool ignoreCase)
        {
            foreach (object o in args)
            {
                UPnPArgument a = o as UPnPArgument;
                if (a != null && a.Name == name)
                    return a;
            }
            if (ignoreCase)
            {
                foreach (object o in args)
                {
                    UPnPArgument a = o as UPnPArgument;
                    if (a != null && a.Name != null && string.Equals(a.Name.Trim(), name, StringComparison.OrdinalIgnoreCase))
                        return a;
                }
            }
            return null;
        }

        private static object Convert(object value, Type t, string argName)
        {
            if (value == null)
                return t == typeof(string) ? null : (t.IsValueType ? Activator.CreateInstance(t) : null);
            if (t.IsInstanceOfType(value))
                return value;
            try
            {
                if (value is string)
                    return UPnPStateVariable.FromText((string)value, t);
                return System.Convert.ChangeType(value, t, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                throw new UPnPCustomException(402, "Invalid Args: bad value for " + argName);
            }
        }

        // ---- description ----

        /// <summary>The service description (SCPD), UTF-8 without byte-order mark.</summary>
        public byte[] GetSCPDXml()
        {
            const string ns = "urn:schemas-upnp-org:service-1-0";
            return UPnPDevice.DescriptionDocument("scpd", ns, w =>
            {
                w.WriteStartElement("actionList", ns);
                foreach (UPnPAction a in GetActions())
                {
                    w.WriteStartElement("action", ns);
                    w.WriteElementString("name", ns, a.Name);
                    if (a.Arguments.Length > 0)
                    {
                        w.WriteStartElement("argumentList", ns);
                        foreach (UPnPArgument arg in a.Arguments)
                        {
                            w.WriteStartElement("argument", ns);
                            w.WriteElementString("name", ns, arg.Name);
                            w.WriteElementString("direction", ns, arg.Direction);
                            if (arg.IsReturnValue)
                            {
                                w.WriteStartElement("retval", ns);
                                w.WriteEndElement();
                            }
                            w.WriteElementString("relatedStateVariable", ns, arg.RelatedStateVar != null ? arg.RelatedStateVar.Name : "");
                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();
                }
                w.WriteEndElement();

                w.WriteStartElement("serviceStateTable", ns);
                foreach (UPnPStateVariable v in GetStateVariables())
                {
                    w.WriteStartElement("stateVariable", ns);
                    w.WriteAttributeString("sendEvents", v.SendEvent ? "yes" : "no");
                    w.WriteElementString("name", ns, v.Name);
                    w.WriteElementString("dataType", ns, v.ValueType);
                    if (v.DefaultValue != null)
                        w.WriteElementString("defaultValue", ns, SerializeObjectInstance(v.DefaultValue));
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            });
        }

        /// <summary>Text form of a value as it goes into SOAP and descriptions ("" for null, booleans "true"/"false", invariant numbers).</summary>
        public static string SerializeObjectInstance(object data)
        {
            return UPnPStateVariable.ToText(data);
        }

        // ---- compile-only members, with plain behaviour ----

        /// <summary>Kept for callers; InvokeSync calls a remote control URL directly, with no tunnel.</summary>
        public void SetSOAPTunnelAddress(string address, string tunnelPath, string tunnelSuffix, string port)
        {
        }

        /// <summary>Remote end of the HTTP request the current thread serves, else null.</summary>
        public IPEndPoint GetCaller()
        {
            HTTPSession s = HTTPSession.Current;
            return s == null ? null : s.Remote;
        }

        /// <summary>Local end of the HTTP request the current thread serves, else null.</summary>
        public IPEndPoint GetReceiver()
        {
            HTTPSession s = HTTPSession.Current;
            return s == null ? null : s.Local;
        }
    }
}
