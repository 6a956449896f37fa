namespace Oblador.AnalogCalibrator.Properties {
    /// <summary>
    ///   Application settings; the values can be changed in the exe's .config file.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary> The protocol file (relative paths are taken from the working folder). </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("protocol.txt")]
        public string protocolURL {
            get {
                return ((string)(this["protocolURL"]));
            }
        }
    }
}
