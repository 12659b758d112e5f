namespace MeterDevice.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2001.2001.2001.2001")]
        public string gatewayHID {
            get {
                return ((string)(this["gatewayHID"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://api.cosm.com/v2")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string cosmBaseUri {
            get {
                return ((string)(this["cosmBaseUri"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("YOUR_COSM_API_KEY")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string cosmAPIKey {
            get {
                return ((string)(this["cosmAPIKey"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("none")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string addmissingreadingmodel {
            get {
                return ((string)(this["addmissingreadingmodel"]));
            }
        }
    }
}
