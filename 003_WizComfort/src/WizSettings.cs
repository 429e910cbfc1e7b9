/*
 * Holds the per-user settings: the configuration file, the panel connection (interface, serial
 * port, handshake, network address and port, USB serial number), the timeout and some options.
 * Each property reads and writes its value by name through the base indexer. A setting with no
 * stored value gets the string in its DefaultSettingValue attribute, converted to the property
 * type. Browsable(false) keeps a property out of a property grid such as the one that shows these
 * settings.
 */
namespace WizComfort {
    
    
    public class WizSettings : global::System.Configuration.ApplicationSettingsBase {
        
        public WizSettings() {
        }
        
        // Mono writes a setting still at its default value as empty, so each value is set again
        // before it is saved.
        public override void Save() {
            // Reading an unset setting yields its default, and assigning it back makes it an
            // explicit value for base.Save to write.
            foreach (global::System.Configuration.SettingsProperty property in this.Properties) {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }
        
        /// <summary>
        /// A handshake default is written by name, so "Hardware" becomes Hardware (1).
        /// </summary>
        public enum HandshakeType : int {
            None = 0,
            Hardware = 1,
        }
        
        /// <summary>
        /// Hidden from the grid, and true until it is set otherwise.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpgradeRequired {
            get {
                return ((bool)(this["UpgradeRequired"]));
            }
            set {
                this["UpgradeRequired"] = value;
            }
        }
        
        /// <summary>
        /// Hidden from the grid and empty by default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastSigninCode {
            get {
                return ((string)(this["LastSigninCode"]));
            }
            set {
                this["LastSigninCode"] = value;
            }
        }
        
        /// <summary>
        /// UpdateFromSettings reopens the configuration when this differs from the file last
        /// opened.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CclxFile {
            get {
                return ((string)(this["CclxFile"]));
            }
            set {
                this["CclxFile"] = value;
            }
        }
        
        /// <summary>
        /// The default "Serial" is converted by name to a ConnectionType value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Serial")]
        public global::Comfort.ComfortPanel.ConnectionType UcmInterface {
            get {
                return ((global::Comfort.ComfortPanel.ConnectionType)(this["UcmInterface"]));
            }
            set {
                this["UcmInterface"] = value;
            }
        }
        
        /// <summary>
        /// The serial port used when UcmInterface selects a serial connection; COM1 by default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        public string UcmSerialPort {
            get {
                return ((string)(this["UcmSerialPort"]));
            }
            set {
                this["UcmSerialPort"] = value;
            }
        }
        
        /// <summary>
        /// The handshake on the serial line, Hardware by default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Hardware")]
        public global::WizComfort.WizSettings.HandshakeType UcmHandshake {
            get {
                return ((global::WizComfort.WizSettings.HandshakeType)(this["UcmHandshake"]));
            }
            set {
                this["UcmHandshake"] = value;
            }
        }
        
        /// <summary>
        /// Empty by default; the port below goes with it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UcmNetworkAddress {
            get {
                return ((string)(this["UcmNetworkAddress"]));
            }
            set {
                this["UcmNetworkAddress"] = value;
            }
        }
        
        /// <summary>
        /// The string default "1001" is converted to an int.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1001")]
        public int UcmNetworkPort {
            get {
                return ((int)(this["UcmNetworkPort"]));
            }
            set {
                this["UcmNetworkPort"] = value;
            }
        }
        
        /// <summary>
        /// Empty by default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UsbSerialNumber {
            get {
                return ((string)(this["UsbSerialNumber"]));
            }
            set {
                this["UsbSerialNumber"] = value;
            }
        }
        
        /// <summary>
        /// An int that defaults to 0.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int Timeout {
            get {
                return ((int)(this["Timeout"]));
            }
            set {
                this["Timeout"] = value;
            }
        }
        
        /// <summary>
        /// Off by default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AudioOnKeypad {
            get {
                return ((bool)(this["AudioOnKeypad"]));
            }
            set {
                this["AudioOnKeypad"] = value;
            }
        }
        
        /// <summary>
        /// Off by default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoLoadEventLog {
            get {
                return ((bool)(this["AutoLoadEventLog"]));
            }
            set {
                this["AutoLoadEventLog"] = value;
            }
        }
        
        /// <summary>
        /// The layout name is a string, "UK" by default.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("UK")]
        public string OnScreenKeyboardLayout {
            get {
                return ((string)(this["OnScreenKeyboardLayout"]));
            }
            set {
                this["OnScreenKeyboardLayout"] = value;
            }
        }
    }
}
