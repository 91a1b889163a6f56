namespace GalreLia.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Images")]
        [global::System.Configuration.SettingsDescription("Dies ist der Basispfad für die Bilder")]
        public string ELLATORImagesBaseDir {
            get {
                return ((string)(this["ELLATORImagesBaseDir"]));
            }
            set {
                this["ELLATORImagesBaseDir"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.SettingsDescription("Hier")]
        public string ELLATORStoreData {
            get {
                return ((string)(this["ELLATORStoreData"]));
            }
            set {
                this["ELLATORStoreData"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ELLATORItemLanguage {
            get {
                return ((string)(this["ELLATORItemLanguage"]));
            }
            set {
                this["ELLATORItemLanguage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Standard")]
        public string ELLATORDefaultInventoryName {
            get {
                return ((string)(this["ELLATORDefaultInventoryName"]));
            }
            set {
                this["ELLATORDefaultInventoryName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastSims3DownloadFolder {
            get {
                return ((string)(this["LastSims3DownloadFolder"]));
            }
            set {
                this["LastSims3DownloadFolder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastSims3BackupFolder {
            get {
                return ((string)(this["LastSims3BackupFolder"]));
            }
            set {
                this["LastSims3BackupFolder"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string S3SUILanguage {
            get {
                return ((string)(this["S3SUILanguage"]));
            }
            set {
                this["S3SUILanguage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ELLATORAcceptedVersion {
            get {
                return ((string)(this["ELLATORAcceptedVersion"]));
            }
            set {
                this["ELLATORAcceptedVersion"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ELLATORStoreBaseDir {
            get {
                return ((string)(this["ELLATORStoreBaseDir"]));
            }
            set {
                this["ELLATORStoreBaseDir"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastReportFile {
            get {
                return ((string)(this["LastReportFile"]));
            }
            set {
                this["LastReportFile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowDiscontinuedItemsInNotOwnedList {
            get {
                return ((bool)(this["ShowDiscontinuedItemsInNotOwnedList"]));
            }
            set {
                this["ShowDiscontinuedItemsInNotOwnedList"] = value;
            }
        }
    }
}
