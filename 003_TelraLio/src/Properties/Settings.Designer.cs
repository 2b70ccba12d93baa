namespace TelraLio.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Address of the PCI clearing web service (clsTelraLioWS). The config file sets it.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.telralio.example/pci/clsTelraLioWS.asmx")]
        public string TelraLio_il_co_telralio_www_clsTelraLioWS {
            get {
                return ((string)(this["TelraLio_il_co_telralio_www_clsTelraLioWS"]));
            }
        }
        
        /// <summary>
        /// Address of the cheque-guarantee web service (clsICheckWS). The config file sets it.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.telralio.example/check/clsICheckWS.asmx")]
        public string TelraLio_ICheckWS_clsICheckWS {
            get {
                return ((string)(this["TelraLio_ICheckWS_clsICheckWS"]));
            }
        }
    }
}
