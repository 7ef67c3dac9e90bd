namespace Rotor.Properties {
    
    
    /// <summary>
    ///   The program's settings. User-scoped ones are kept per Windows user and may be changed
    ///   and saved (Settings.Default.Save()); application-scoped ones come from the program's
    ///   config file.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        ///   Sample registration fills the sample id prefix itself, so its prefix field is disabled.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoGeneratePrefixForSampleRegistration {
            get {
                return ((bool)(this["AutoGeneratePrefixForSampleRegistration"]));
            }
            set {
                this["AutoGeneratePrefixForSampleRegistration"] = value;
            }
        }
        
        /// <summary>
        ///   Folder for the database backups made before each migration step. A relative value is
        ///   taken under the user's local application data folder (Rotor\...).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Backup")]
        public string BackupPath {
            get {
                return UserDataFolder(((string)(this["BackupPath"])));
            }
            set {
                this["BackupPath"] = value;
            }
        }
        
        /// <summary>
        ///   Folder the filter functions of imported methodic packages are unpacked into. A
        ///   relative value is taken under the user's local application data folder (Rotor\...).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("FilterFunctions")]
        public string FilterFunctionsFilesPath {
            get {
                return UserDataFolder(((string)(this["FilterFunctionsFilesPath"])));
            }
            set {
                this["FilterFunctionsFilesPath"] = value;
            }
        }
        
        /// <summary>
        ///   True: names, units and values of imported methodics are taken in English (the *1
        ///   fields of a methodic description); false: in Russian (the *2 fields).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsMethodicEnglish {
            get {
                return ((bool)(this["IsMethodicEnglish"]));
            }
        }
        
        /// <summary>
        ///   Folder the files of imported methodic packages (analysis templates, calculation
        ///   libraries, print templates) are unpacked into. A relative value is taken under the
        ///   user's local application data folder (Rotor\...).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Methodics")]
        public string MethodicFilesPath {
            get {
                return UserDataFolder(((string)(this["MethodicFilesPath"])));
            }
            set {
                this["MethodicFilesPath"] = value;
            }
        }
        
        /// <summary>
        ///   How many days back from today the sample lists show samples, and how far back a sample
        ///   with the same id counts as a duplicate.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int OldSamplesIgnoreLastDays {
            get {
                return ((int)(this["OldSamplesIgnoreLastDays"]));
            }
            set {
                this["OldSamplesIgnoreLastDays"] = value;
            }
        }
        
        /// <summary>
        ///   Folder of the report layouts (.rdlc). A relative value is taken under the program's
        ///   folder.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Reports")]
        public string ReportsPath {
            get {
                return global::System.IO.Path.Combine(global::System.AppContext.BaseDirectory, ((string)(this["ReportsPath"])));
            }
            set {
                this["ReportsPath"] = value;
            }
        }
        
        /// <summary>
        ///   True: a new reagent serie opens at entering its barcodes (read by a barcode scanner);
        ///   false: at typing its values in.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseBarcodeScanner {
            get {
                return ((bool)(this["UseBarcodeScanner"]));
            }
            set {
                this["UseBarcodeScanner"] = value;
            }
        }
        
        /// <summary>
        ///   A relative folder is taken under %LOCALAPPDATA%\Rotor (an absolute one is kept as it
        ///   is), and the folder is created, so that files can be written into it at once.
        /// </summary>
        private static string UserDataFolder(string folder) {
            string path = global::System.IO.Path.Combine(global::System.Environment.GetFolderPath(global::System.Environment.SpecialFolder.LocalApplicationData), "Rotor", folder);
            global::System.IO.Directory.CreateDirectory(path);
            return path;
        }
    }
}
