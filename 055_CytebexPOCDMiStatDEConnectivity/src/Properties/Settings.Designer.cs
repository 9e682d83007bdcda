namespace Cytebex.POC.DM.iStatDEConnectivity.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public bool DebugToolSaveToFile {
            get {
                return ((bool)(this["DebugToolSaveToFile"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/iSTATDMI/iSTATDMIWS.asmx")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string Cytebex_POC_DM_iStatDEConnectivity_localhost_i_STAT_x002F_DE_x0020_Data_x0020_Manager_x0020_Interface_x0020__x0028_DMI_x0029_ {
            get {
                return ((string)(this["Cytebex_POC_DM_iStatDEConnectivity_localhost_i_STAT_x002F_DE_x0020_Data_x0020_Manager_x0020_Interface_x0020__x0028_DMI_x0029_"]));
            }
        }
    }
}
