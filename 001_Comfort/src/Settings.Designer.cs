namespace Comfort {
    
    
    public class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        public Settings() {
        }
        
        public enum HandshakeType : int {
            None = 0,
            Hardware = 1,
        }
        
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
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultTemplate {
            get {
                return ((string)(this["DefaultTemplate"]));
            }
            set {
                this["DefaultTemplate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AllowIncompatibleFileSystem {
            get {
                return ((bool)(this["AllowIncompatibleFileSystem"]));
            }
            set {
                this["AllowIncompatibleFileSystem"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.ComponentModel.Browsable(false)]
        public string LastSigninCode {
            get {
                return ((string)(this["LastSigninCode"]));
            }
            set {
                this["LastSigninCode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(1)]
        [SRSortedCategoryAttribute("General", 1)]
        [SRDisplayNameAttribute("AutoRecoverySaveInterval")]
        [SRDescriptionAttribute("_AutoRecoverySaveInterval")]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int AutoRecoverySaveInterval {
            get {
                return ((int)(this["AutoRecoverySaveInterval"]));
            }
            set {
                this["AutoRecoverySaveInterval"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(2)]
        [SRSortedCategoryAttribute("General", 1)]
        [SRDisplayNameAttribute("OptimizeResponses")]
        [SRDescriptionAttribute("_OptimizeResponses")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OptimizeResponses {
            get {
                return ((bool)(this["OptimizeResponses"]));
            }
            set {
                this["OptimizeResponses"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(3)]
        [SRSortedCategoryAttribute("General", 1)]
        [SRDisplayNameAttribute("OpenLastFileOnStartup")]
        [SRDescriptionAttribute("_OpenLastFileOnStartup")]
        [global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool OpenLastFileOnStartup {
            get {
                return ((bool)(this["OpenLastFileOnStartup"]));
            }
            set {
                this["OpenLastFileOnStartup"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(4)]
        [SRSortedCategoryAttribute("General", 1)]
        [SRDisplayNameAttribute("RememberSignIn")]
        [SRDescriptionAttribute("_RememberSignIn")]
        [global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool RememberSignIn {
            get {
                return ((bool)(this["RememberSignIn"]));
            }
            set {
                this["RememberSignIn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(1)]
        [SRSortedCategoryAttribute("UcmConnection", 2)]
        [SRDisplayNameAttribute("UseConfigurationConnectionSettings")]
        [SRDescriptionAttribute("_UseConfigurationConnectionSettings")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseConfigurationConnectionSettings {
            get {
                return ((bool)(this["UseConfigurationConnectionSettings"]));
            }
            set {
                this["UseConfigurationConnectionSettings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(2)]
        [SRSortedCategoryAttribute("UcmConnection", 2)]
        [SRDisplayNameAttribute("UcmInterface")]
        [SRDescriptionAttribute("_UcmInterface")]
        [global::VisualHint.SmartPropertyGrid.PropertyId(1000)]
        [global::System.Configuration.DefaultSettingValueAttribute("Serial")]
        public ComfortPanel.ConnectionType UcmInterface {
            get {
                return ((ComfortPanel.ConnectionType)(this["UcmInterface"]));
            }
            set {
                this["UcmInterface"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("list")]
        [global::VisualHint.SmartPropertyGrid.PropertyId(1001)]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(3)]
        [SRSortedCategoryAttribute("UcmConnection", 2)]
        [SRDisplayNameAttribute("SerialPort")]
        [SRDescriptionAttribute("_SerialPort")]
        [global::System.Configuration.DefaultSettingValueAttribute("COM1")]
        public string UcmSerialPort {
            get {
                return ((string)(this["UcmSerialPort"]));
            }
            set {
                this["UcmSerialPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.PropertyId(1002)]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(4)]
        [SRSortedCategoryAttribute("UcmConnection", 2)]
        [SRDisplayNameAttribute("Handshake")]
        [SRDescriptionAttribute("_Handshake")]
        [global::System.Configuration.DefaultSettingValueAttribute("Hardware")]
        public global::Comfort.Settings.HandshakeType UcmHandshake {
            get {
                return ((global::Comfort.Settings.HandshakeType)(this["UcmHandshake"]));
            }
            set {
                this["UcmHandshake"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(5)]
        [global::VisualHint.SmartPropertyGrid.PropertyId(1003)]
        [SRSortedCategoryAttribute("UcmConnection", 2)]
        [SRDisplayNameAttribute("NetworkAddress")]
        [SRDescriptionAttribute("_NetworkAddress")]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UcmNetworkAddress {
            get {
                return ((string)(this["UcmNetworkAddress"]));
            }
            set {
                this["UcmNetworkAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.PropertyId(1004)]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(6)]
        [SRSortedCategoryAttribute("UcmConnection", 2)]
        [SRDisplayNameAttribute("NetworkPort")]
        [SRDescriptionAttribute("_NetworkPort")]
        [global::System.Configuration.DefaultSettingValueAttribute("1001")]
        public int UcmNetworkPort {
            get {
                return ((int)(this["UcmNetworkPort"]));
            }
            set {
                this["UcmNetworkPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("list")]
        [global::VisualHint.SmartPropertyGrid.PropertyId(1005)]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(7)]
        [SRSortedCategoryAttribute("UcmConnection", 2)]
        [SRDisplayNameAttribute("SerialNumber")]
        [SRDescriptionAttribute("_UsbUcmSerialNumber")]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UsbSerialNumber {
            get {
                return ((string)(this["UsbSerialNumber"]));
            }
            set {
                this["UsbSerialNumber"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(1)]
        [SRSortedCategoryAttribute("GraphicalEditing", 3)]
        [SRDisplayNameAttribute("GridSize")]
        [SRDescriptionAttribute("_GridSize")]
        [global::System.Configuration.DefaultSettingValueAttribute("8,8")]
        public global::System.Drawing.Size GridSize {
            get {
                return ((global::System.Drawing.Size)(this["GridSize"]));
            }
            set {
                this["GridSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(2)]
        [SRSortedCategoryAttribute("GraphicalEditing", 3)]
        [SRDisplayNameAttribute("SnapToGrid")]
        [SRDescriptionAttribute("_SnapToGrid")]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SnapToGrid {
            get {
                return ((bool)(this["SnapToGrid"]));
            }
            set {
                this["SnapToGrid"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(1)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("GeneralInformation")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarConfigInfo {
            get {
                return ((bool)(this["ToolbarConfigInfo"]));
            }
            set {
                this["ToolbarConfigInfo"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(2)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("ModulesSettings")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarModules {
            get {
                return ((bool)(this["ToolbarModules"]));
            }
            set {
                this["ToolbarModules"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(3)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("VoiceSettings")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarVoice {
            get {
                return ((bool)(this["ToolbarVoice"]));
            }
            set {
                this["ToolbarVoice"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(4)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("IRTransmitCodes")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ToolbarIrTxs {
            get {
                return ((bool)(this["ToolbarIrTxs"]));
            }
            set {
                this["ToolbarIrTxs"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(20)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("TuningParameters")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarTunings {
            get {
                return ((bool)(this["ToolbarTunings"]));
            }
            set {
                this["ToolbarTunings"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(21)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("ZonesInputs")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ToolbarZones {
            get {
                return ((bool)(this["ToolbarZones"]));
            }
            set {
                this["ToolbarZones"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(22)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("PhoneNumbers")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarPhoneNumbers {
            get {
                return ((bool)(this["ToolbarPhoneNumbers"]));
            }
            set {
                this["ToolbarPhoneNumbers"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(23)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("Paging")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarPaging {
            get {
                return ((bool)(this["ToolbarPaging"]));
            }
            set {
                this["ToolbarPaging"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(24)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("CMS")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarCms {
            get {
                return ((bool)(this["ToolbarCms"]));
            }
            set {
                this["ToolbarCms"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(25)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("SignInCodes")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarAuthorisations {
            get {
                return ((bool)(this["ToolbarAuthorisations"]));
            }
            set {
                this["ToolbarAuthorisations"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(26)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("ArmingDisarming")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarArming {
            get {
                return ((bool)(this["ToolbarArming"]));
            }
            set {
                this["ToolbarArming"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(27)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("Status")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarStatus {
            get {
                return ((bool)(this["ToolbarStatus"]));
            }
            set {
                this["ToolbarStatus"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(28)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("ZoneTypes")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarZoneTypes {
            get {
                return ((bool)(this["ToolbarZoneTypes"]));
            }
            set {
                this["ToolbarZoneTypes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(29)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("AlarmTypes")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarAlarmTypes {
            get {
                return ((bool)(this["ToolbarAlarmTypes"]));
            }
            set {
                this["ToolbarAlarmTypes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(30)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("NonDetectorAlarms")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarNDAlarms {
            get {
                return ((bool)(this["ToolbarNDAlarms"]));
            }
            set {
                this["ToolbarNDAlarms"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(31)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("SirenTypes")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarSirenTypes {
            get {
                return ((bool)(this["ToolbarSirenTypes"]));
            }
            set {
                this["ToolbarSirenTypes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(32)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("SoundTypes")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarSoundTypes {
            get {
                return ((bool)(this["ToolbarSoundTypes"]));
            }
            set {
                this["ToolbarSoundTypes"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(33)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("CMSFormats")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarCMSFormats {
            get {
                return ((bool)(this["ToolbarCMSFormats"]));
            }
            set {
                this["ToolbarCMSFormats"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(34)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("Dialling")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarDialling {
            get {
                return ((bool)(this["ToolbarDialling"]));
            }
            set {
                this["ToolbarDialling"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(35)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("Answering")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarAnswering {
            get {
                return ((bool)(this["ToolbarAnswering"]));
            }
            set {
                this["ToolbarAnswering"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(36)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("ControlMenu")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ToolbarControlMenuGroups {
            get {
                return ((bool)(this["ToolbarControlMenuGroups"]));
            }
            set {
                this["ToolbarControlMenuGroups"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(37)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("Keypad")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ToolbarKPFunctions {
            get {
                return ((bool)(this["ToolbarKPFunctions"]));
            }
            set {
                this["ToolbarKPFunctions"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(38)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("X10ReceiveCodes")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ToolbarX10Rxs {
            get {
                return ((bool)(this["ToolbarX10Rxs"]));
            }
            set {
                this["ToolbarX10Rxs"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(39)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("IRReceiveCodes")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ToolbarIrRxs {
            get {
                return ((bool)(this["ToolbarIrRxs"]));
            }
            set {
                this["ToolbarIrRxs"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(40)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("RoomResponses")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarRoomResponses {
            get {
                return ((bool)(this["ToolbarRoomResponses"]));
            }
            set {
                this["ToolbarRoomResponses"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(41)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("SCSRIOResponses")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarScsRioResponses {
            get {
                return ((bool)(this["ToolbarScsRioResponses"]));
            }
            set {
                this["ToolbarScsRioResponses"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(42)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("Counters")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarCounters {
            get {
                return ((bool)(this["ToolbarCounters"]));
            }
            set {
                this["ToolbarCounters"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(43)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("MiscellaneousEvents")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarMiscellaneousEvents {
            get {
                return ((bool)(this["ToolbarMiscellaneousEvents"]));
            }
            set {
                this["ToolbarMiscellaneousEvents"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(44)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("Responses")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ToolbarResponses {
            get {
                return ((bool)(this["ToolbarResponses"]));
            }
            set {
                this["ToolbarResponses"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(45)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("SensorResponses")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarSensorResponses {
            get {
                return ((bool)(this["ToolbarSensorResponses"]));
            }
            set {
                this["ToolbarSensorResponses"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(46)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("Holidays")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarHolidays {
            get {
                return ((bool)(this["ToolbarHolidays"]));
            }
            set {
                this["ToolbarHolidays"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(47)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("TimePrograms")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarTimePrograms {
            get {
                return ((bool)(this["ToolbarTimePrograms"]));
            }
            set {
                this["ToolbarTimePrograms"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(48)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("Reminders")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarReminders {
            get {
                return ((bool)(this["ToolbarReminders"]));
            }
            set {
                this["ToolbarReminders"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(49)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("VacationPrograms")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarVacationPrograms {
            get {
                return ((bool)(this["ToolbarVacationPrograms"]));
            }
            set {
                this["ToolbarVacationPrograms"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(50)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("SunriseSunsetTimes")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarSunriseSunsets {
            get {
                return ((bool)(this["ToolbarSunriseSunsets"]));
            }
            set {
                this["ToolbarSunriseSunsets"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(51)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("Flags")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarFlags {
            get {
                return ((bool)(this["ToolbarFlags"]));
            }
            set {
                this["ToolbarFlags"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(52)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("Outputs")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarOutputs {
            get {
                return ((bool)(this["ToolbarOutputs"]));
            }
            set {
                this["ToolbarOutputs"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(53)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("Timers")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarTimers {
            get {
                return ((bool)(this["ToolbarTimers"]));
            }
            set {
                this["ToolbarTimers"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::VisualHint.SmartPropertyGrid.SortedProperty(56)]
        [SRSortedCategoryAttribute("Toolbar", 10)]
        [SRDisplayNameAttribute("X10TransmitCodes")]
        [SRDescriptionAttribute("_Toolbar")]
        [SRPropertyValueDisplayedAsAttribute("Yes", "No")]
        [global::VisualHint.SmartPropertyGrid.PropertyFeelAttribute("checkbox")]
        [global::VisualHint.SmartPropertyGrid.PropertyLookAttribute(typeof(global::VisualHint.SmartPropertyGrid.PropertyCheckboxLook))]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ToolbarX10Txs {
            get {
                return ((bool)(this["ToolbarX10Txs"]));
            }
            set {
                this["ToolbarX10Txs"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowMonitor {
            get {
                return ((bool)(this["ShowMonitor"]));
            }
            set {
                this["ShowMonitor"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastView {
            get {
                return ((string)(this["LastView"]));
            }
            set {
                this["LastView"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ResponseSortColumn {
            get {
                return ((int)(this["ResponseSortColumn"]));
            }
            set {
                this["ResponseSortColumn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ResponseChooserSortColumn {
            get {
                return ((int)(this["ResponseChooserSortColumn"]));
            }
            set {
                this["ResponseChooserSortColumn"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastFile {
            get {
                return ((string)(this["LastFile"]));
            }
            set {
                this["LastFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MostRecentFiles {
            get {
                return ((string)(this["MostRecentFiles"]));
            }
            set {
                this["MostRecentFiles"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string WindowState {
            get {
                return ((string)(this["WindowState"]));
            }
            set {
                this["WindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultWindowState {
            get {
                return ((string)(this["DefaultWindowState"]));
            }
            set {
                this["DefaultWindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string MainLayout {
            get {
                return ((string)(this["MainLayout"]));
            }
            set {
                this["MainLayout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DefaultMainLayout {
            get {
                return ((string)(this["DefaultMainLayout"]));
            }
            set {
                this["DefaultMainLayout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Xml)]
        public global::Comfort.SerializableDictionary<string, string> PageLayouts {
            get {
                return ((global::Comfort.SerializableDictionary<string, string>)(this["PageLayouts"]));
            }
            set {
                this["PageLayouts"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string HdlWindowState {
            get {
                return ((string)(this["HdlWindowState"]));
            }
            set {
                this["HdlWindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HdlShowMonitor {
            get {
                return ((bool)(this["HdlShowMonitor"]));
            }
            set {
                this["HdlShowMonitor"] = value;
            }
        }
    }
}
