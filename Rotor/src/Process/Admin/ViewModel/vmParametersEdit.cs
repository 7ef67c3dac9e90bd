using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using DataAccess.Entities;
using Rotor.Process.Admin.View;
using Rotor.Properties;
using Utilities.MVVM;

namespace Rotor.Process.Admin.ViewModel
{
    /// <summary>
    /// The program's parameters: the database password (the Pwd= part of the RotorCS connection
    /// string in the program's config file), the folders and options of Settings.Default, and the
    /// codes of the methodics, of their results and of the results' values. Nothing is written
    /// before Save; Cancel drops every change.
    /// </summary>
    public class vmParametersEdit : MultiViewWorkspace<viewParametersEdit>
    {
        private const string ConnectionStringName = "RotorCS";

        private static readonly Regex PasswordPart = new Regex(@"Pwd\s*=\s*[^;]*;?");

        private readonly Dictionary<long, List<Test>> tests = new Dictionary<long, List<Test>>();
        private readonly Dictionary<long, List<EnumerableValue>> testValues = new Dictionary<long, List<EnumerableValue>>();

        public vmParametersEdit()
        {
            DisplayName = Resources.SettingsText;

            var settings = Settings.Default;
            BackupPath = settings.BackupPath;
            MethodicFilesPath = settings.MethodicFilesPath;
            FilterFunctionsFilesPath = settings.FilterFunctionsFilesPath;
            ReportsPath = settings.ReportsPath;
            UseBarcodeScanner = settings.UseBarcodeScanner;
            AutoGeneratePrefixForSampleRegistration = settings.AutoGeneratePrefixForSampleRegistration;
            OldSamplesIgnoreLastDays = settings.OldSamplesIgnoreLastDays;

            Methodics = Methodic.All().ToList();
        }

        #region Database

        /// <summary>
        /// The new database password; left empty, the stored one stays.
        /// </summary>
        public string DBUserPwd { get; set; }

        public string PasswordConfirm { get; set; }

        #endregion

        #region Settings

        private string backupPath;
        public string BackupPath
        {
            get { return backupPath; }
            set
            {
                backupPath = value;
                OnPropertyChanged("BackupPath");
            }
        }

        private string methodicFilesPath;
        public string MethodicFilesPath
        {
            get { return methodicFilesPath; }
            set
            {
                methodicFilesPath = value;
                OnPropertyChanged("MethodicFilesPath");
            }
        }

        private string filterFunctionsFilesPath;
        public string FilterFunctionsFilesPath
        {
            get { return filterFunctionsFilesPath; }
            set
            {
                filterFunctionsFilesPath = value;
                OnPropertyChanged("FilterFunctionsFilesPath");
            }
        }

        private string reportsPath;
        public string ReportsPath
        {
            get { return reportsPath; }
            set
            {
                reportsPath = value;
                OnPropertyChanged("ReportsPath");
            }
        }

        public bool UseBarcodeScanner { get; set; }

        public bool AutoGeneratePrefixForSampleRegistration { get; set; }

        public int OldSamplesIgnoreLastDays { get; set; }

        /// <summary>
        /// Puts the chosen folder into the folder setting of that name.
        /// </summary>
        public void ChooseDirectory(string settingName, string folder)
        {
            switch (settingName)
            {
                case "BackupPath":
                    BackupPath = folder;
                    break;
                case "MethodicFilesPath":
                    MethodicFilesPath = folder;
                    break;
                case "FilterFunctionsFilesPath":
                    FilterFunctionsFilesPath = folder;
                    break;
                case "ReportsPath":
                    ReportsPath = folder;
                    break;
            }
        }

        #endregion

        #region Methodic codes

        public IList<Methodic> Methodics { get; private set; }

        private Methodic selectedMethodic;
        public Methodic SelectedMethodic
        {
            get { return selectedMethodic; }
            set
            {
                selectedMethodic = value;
                OnPropertyChanged("SelectedMethodic");
                OnPropertyChanged("Tests");
                SelectedTest = null;
            }
        }

        /// <summary>
        /// The results of the selected methodic, read once per methodic so that their edits are kept
        /// until Save.
        /// </summary>
        public IList<Test> Tests
        {
            get
            {
                if (selectedMethodic == null)
                    return null;
                List<Test> list;
                if (!tests.TryGetValue(selectedMethodic.Id, out list))
                    tests[selectedMethodic.Id] = list = selectedMethodic.Tests.ToList();
                return list;
            }
        }

        private Test selectedTest;
        public Test SelectedTest
        {
            get { return selectedTest; }
            set
            {
                selectedTest = value;
                OnPropertyChanged("SelectedTest");
                OnPropertyChanged("TestValues");
            }
        }

        /// <summary>
        /// The values the selected result may take, read once per result like Tests.
        /// </summary>
        public IList<EnumerableValue> TestValues
        {
            get
            {
                if (selectedTest == null)
                    return null;
                List<EnumerableValue> list;
                if (!testValues.TryGetValue(selectedTest.Id, out list))
                    testValues[selectedTest.Id] = list = selectedTest.EnumerableValues.ToList();
                return list;
            }
        }

        #endregion

        /// <summary>
        /// A new password must be typed the same twice.
        /// </summary>
        public bool OnSaveCanExecute()
        {
            return (DBUserPwd ?? string.Empty) == (PasswordConfirm ?? string.Empty);
        }

        public void OnSaveExecute()
        {
            bool passwordChanged = !string.IsNullOrEmpty(DBUserPwd);
            if (passwordChanged)
                SaveDBUserPwd();

            var settings = Settings.Default;
            if (BackupPath != settings.BackupPath)
                settings.BackupPath = BackupPath;
            if (MethodicFilesPath != settings.MethodicFilesPath)
                settings.MethodicFilesPath = MethodicFilesPath;
            if (FilterFunctionsFilesPath != settings.FilterFunctionsFilesPath)
                settings.FilterFunctionsFilesPath = FilterFunctionsFilesPath;
            if (ReportsPath != settings.ReportsPath)
                settings.ReportsPath = ReportsPath;
            settings.UseBarcodeScanner = UseBarcodeScanner;
            settings.AutoGeneratePrefixForSampleRegistration = AutoGeneratePrefixForSampleRegistration;
            settings.OldSamplesIgnoreLastDays = OldSamplesIgnoreLastDays;
            settings.Save();

            foreach (var methodic in Methodics.Where(o => o.IsDirty()))
                methodic.Save();
            foreach (var test in tests.Values.SelectMany(o => o).Where(o => o.IsDirty()))
                test.Save();
            foreach (var value in testValues.Values.SelectMany(o => o).Where(o => o.IsDirty()))
                value.Save();

            // The program keeps the connection string it started with.
            if (passwordChanged)
                MessageBox.Show(Resources.RestartIsNeeded, Resources.SettingsText, MessageBoxButton.OK, MessageBoxImage.Information);

            CloseCommand.Execute(null);
        }

        public void OnCancelExecute()
        {
            CloseCommand.Execute(null);
        }

        /// <summary>
        /// Opens the program's config file (the connection string and the application settings) in
        /// Notepad.
        /// </summary>
        public void OpenConfig()
        {
            string path = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("notepad.exe", "\"" + path + "\""));
        }

        /// <summary>
        /// Replaces the Pwd= part of the connection string in the config file, or appends one.
        /// </summary>
        private void SaveDBUserPwd()
        {
            var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            var entry = config.ConnectionStrings.ConnectionStrings[ConnectionStringName];
            string connectionString = entry.ConnectionString;
            string passwordPart = "Pwd=" + DBUserPwd + ";";
            if (PasswordPart.IsMatch(connectionString))
                connectionString = PasswordPart.Replace(connectionString, match => passwordPart, 1);
            else
                connectionString = connectionString.TrimEnd().TrimEnd(';') + ";" + passwordPart;
            entry.ConnectionString = connectionString;
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("connectionStrings");
        }
    }
}
