namespace CorrectZeroPGAU.Properties {
    /// <summary>
    ///   User settings of the adapter: supply voltage (5 or 12 V), nominal supply and
    ///   proportional output of the last read sensor.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int CurrentV {
            get {
                return ((int)(this["CurrentV"]));
            }
            set {
                this["CurrentV"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Proporc {
            get {
                return ((bool)(this["Proporc"]));
            }
            set {
                this["Proporc"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public float Voltage {
            get {
                return ((float)(this["Voltage"]));
            }
            set {
                this["Voltage"] = value;
            }
        }
    }
}
