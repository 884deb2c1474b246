namespace DVD_Cover.Properties {
    
    
    /// <summary>
    /// User settings: the unique id of this installation and the print margins in hundredths of an
    /// inch (RandL left, RandO top, RandU bottom, RandR right).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UniqueId {
            get {
                return ((string)(this["UniqueId"]));
            }
            set {
                this["UniqueId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RandL {
            get {
                return ((int)(this["RandL"]));
            }
            set {
                this["RandL"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RandO {
            get {
                return ((int)(this["RandO"]));
            }
            set {
                this["RandO"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RandU {
            get {
                return ((int)(this["RandU"]));
            }
            set {
                this["RandU"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RandR {
            get {
                return ((int)(this["RandR"]));
            }
            set {
                this["RandR"] = value;
            }
        }
    }
}
