/*
 * Lets the user pick a server-side backup that holds only company Z and copy it as a zip to a
 * chosen local folder. FormLoadComplete hides the form while PageLoad runs under the progress bar.
 * PageLoad asks the resolved IDataRepository for its backup list and keeps only the matching
 * entries. CreateBackupFile checks TargetFolder and SelectedDemoCompanyBackup, copies the chosen
 * zip from the server's data folder, and rewrites the copy's summary.txt with a new description.
 * BrowseFolder and Revert only set or clear TargetFolder.
 */
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.SAM.Interface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows;
using Xceed.Wpf.Toolkit;
using Pegasus.Opera3SE.SAM.ExtensionMethods;
using System.Reflection;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    public class DemoCompanyCreateViewModel : ViewModelBase
    {
        private string _targetFolder;
        /// <summary>
        /// Maps a backup key (the zip name without its extension) to its summary line; PageLoad
        /// fills it and the view binds to it for selection.
        /// </summary>
        private Dictionary<string, string> _demoCompanyBackupsList;
        /// <summary>
        /// A default value has a null Key, which CreateBackupFile treats as no selection.
        /// </summary>
        private KeyValuePair<string, string> _selectedDemoCompanyBackup;
        private IDataRepository server = null;
        /// <summary>
        /// Refers to an open archive only while CreateBackupFile's using block is running.
        /// </summary>
        private ZipArchive _zip = null;

        private bool _isFormVisible;

        public Dictionary<string, string> DemoCompanyBackupsList
        {
            get { return _demoCompanyBackupsList; }
            set
            {
                _demoCompanyBackupsList = value;
                RaisePropertyChanged("DemoCompanyBackupsList");
            }
        }

        public string TargetFolder
        {
            get { return _targetFolder; }
            set
            {
                _targetFolder = value;
                RaisePropertyChanged(nameof(TargetFolder));
            }
        }
        public KeyValuePair<string, string> SelectedDemoCompanyBackup
        {
            get { return _selectedDemoCompanyBackup; }
            set
            {
                _selectedDemoCompanyBackup = value;
                RaisePropertyChanged("SelectedDemoCompanyBackup");
            }
        }

        public bool IsFormVisible
        {
            get
            {
                return _isFormVisible;
            }
            set
            {
                _isFormVisible = value;
                RaisePropertyChanged("IsFormVisible");
            }
        }

        /// <summary>
        /// Each command is built on first read and then reused, so bindings always get the same
        /// instance.
        /// </summary>
        private DelegateCommand _formLoadCompleteCommand;
        public DelegateCommand FormLoadCompleteCommand
        {
            get
            {
                if (_formLoadCompleteCommand == null)
                {
                    _formLoadCompleteCommand = new DelegateCommand(FormLoadComplete);
                }
                return _formLoadCompleteCommand;
            }
        }

        private DelegateCommand _createBackupFileCommand;
        public DelegateCommand CreateBackupFileCommand
        {
            get
            {
                if (_createBackupFileCommand == null)
                {
                    _createBackupFileCommand = new DelegateCommand(CreateBackupFile);
                }
                return _createBackupFileCommand;
            }
        }

        private DelegateCommand _browseFolderCommand;
        public DelegateCommand BrowseFolderCommand
        {
            get
            {
                if (_browseFolderCommand == null)
                {
                    _browseFolderCommand = new DelegateCommand(BrowseFolder);
                }
                return _browseFolderCommand;
            }
        }

        private DelegateCommand _revertCommand;
        public DelegateCommand RevertCommand
        {
            get
            {
                if (_revertCommand == null)
                {
                    _revertCommand = new DelegateCommand(Revert);
                }
                return _revertCommand;
            }
        }

        /// <summary>
        /// Hides the form, has DisplayProgressBar run PageLoad with the status text, and shows the
        /// form again once that call returns.
        /// </summary>
        private void FormLoadComplete(object parameter)
        {
            this.IsFormVisible = false;

            DisplayProgressBar("Checking general settings.", true, false, (sender, e) =>
            {
                PageLoad();
            });

            this.IsFormVisible = true;
        }

        /// <summary>
        /// Clears only the target folder; the selected backup is kept.
        /// </summary>
        private void Revert(object parameter)
        {
            TargetFolder = string.Empty;
        }

        private void BrowseFolder(object parameter)
        {
            var folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            // A cancelled dialog leaves TargetFolder unchanged.
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                TargetFolder = folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Rebuilds DemoCompanyBackupsList from the repository's reply, which gives one backup per
        /// line in the form key&gt;summary.
        /// </summary>
        private void PageLoad()
        {
            try
            {
                //Demo Backup List
                DemoCompanyBackupsList = new Dictionary<string, string>();
                DemoCompanyBackupsList.Clear();
                var backupList = SharedComponent.SAM.InversionOfControl.DependencyFactory.Resolve<IDataRepository>().GetBackupsList();
                // Empty lines, including one left by a trailing newline, are skipped below.
                var backups = backupList.MessageText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                foreach (var item in backups)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        // A line 'nightly>... Backup of Co. [Z] ...' gives key 'nightly' and that
                        // summary. A line without '>' throws on data[1], and the catch below ends
                        // the loop.
                        var data = item.Split('>');
                        var key = data[0];
                        // Keys starting with backup_demo, in any case, are skipped;
                        // GetBackupDemoDataFileName builds names with the same prefix.
                        if (!string.IsNullOrEmpty(key) && !key.ToLower().StartsWith("backup_demo"))
                        {
                            var summary = data[1];
                            var companyCode = GetCompaniesFromSummary(summary);
                            // Only backups holding exactly one company, and that company Z in
                            // either case, are offered. '[Z]' passes; '[A,Z]' gives 'AZ' and is
                            // dropped.
                            if (companyCode.Length == 1)
                            {
                                if (companyCode[0].ToString().ToUpper() == "Z")
                                {
                                    // Dictionary.Add throws on a repeated key, which also ends the
                                    // loop in the catch.
                                    DemoCompanyBackupsList.Add(key, summary);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only these two connection failures are reported. They show the message and then
                // shut the application down with exit code 59. Any other exception leaves the list
                // holding the entries added before it.
                if (ex.Message.ToLower().Contains("the server did not provide a meaningful reply") ||
                    ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
                {
                    Application.Current.Dispatcher.Invoke(() => DisplayMessage("Unable to communicate with the Opera 3 SQL SE service. " + "\r\n" + "Consult with your Pegasus Opera administrator to ensure " + "\r\n" + "the 'Pegasus Opera Service' is running and available." +
                        "\n" + "Please try again once the service issue has been resolved.", true));
                    Application.Current.Dispatcher.Invoke(() => { Application.Current.Shutdown(59); });
                }
            }
        }

        /// <summary>
        /// Takes the text after the first '[' up to the next ']' and removes commas, so each
        /// remaining character is one company code; '[A,B]' gives 'AB'.
        /// </summary>
        private string GetCompaniesFromSummary(string summary)
        {
            return summary.AfterFirst('[').BeforeFirst(']').Replace(",", string.Empty);
        }

        /// <summary>
        /// Validates in order and shows only the first failing message: a folder must be set, it
        /// must exist, and a backup must be selected.
        /// </summary>
        private void CreateBackupFile(object parameter)
        {
            //Validation
            bool isValid = true;

            if (isValid && string.IsNullOrEmpty(TargetFolder))
            {
                Application.Current.Dispatcher.Invoke(() => DisplayMessage("You must select a target folder before the demonstration company backup can be created.", true));
                isValid = false;
            }

            if (isValid && !Directory.Exists(TargetFolder))
            {
                Application.Current.Dispatcher.Invoke(() => DisplayMessage("The selected target folder does not exist.", true));
                isValid = false;
            }

            if (isValid)
            {
                if (SelectedDemoCompanyBackup.Key == null)
                {
                    Application.Current.Dispatcher.Invoke(() => DisplayMessage("You must select a demonstration data backup.", true));
                    isValid = false;
                }
            }

            if (isValid)
            {
                try
                {
                    server = SharedComponent.SAM.InversionOfControl.DependencyFactory.Resolve<IDataRepository>();

                    var sourceFileName = SelectedDemoCompanyBackup.Key;

                    // The source is <default data folder>\Backup\Sys_0\<key>.zip, built on the
                    // folder the repository returns.
                    var sourceFilePath = Path.Combine(server.GetDefaultDataFolder(), "Backup", "Sys_0", sourceFileName + ".zip");

                    var targetFileName = GetBackupDemoDataFileName();

                    var targetFilePath = Path.Combine(TargetFolder, targetFileName);
                    // Overwrites any file of the same name already in the target folder.
                    File.Copy(sourceFilePath, targetFilePath, true);

                    // The timestamp comes from the local clock. DemoCompanyUploadViewModel removes
                    // the trailing '>' when it shows this text.
                    string summary = "Opera 3 SE V" + GetProductVersion() + " Backup of Co. [Z] " + DateTime.Now.ToString("dd/MM/yyyy HH:mm") + " Demodata backup from Pegasus >";

                    // Update mode edits the copied zip in place, so the backup in the server
                    // folder is not changed.
                    using (_zip = ZipFile.Open(targetFilePath, ZipArchiveMode.Update))
                    {
                        CreateEntryFromString(summary, "summary.txt", _zip);
                    }

                    Application.Current.Dispatcher.Invoke(() => DisplayMessage("The backup file has been created in the " + targetFilePath + " folder.", false));
                }
                catch
                {
                    // Any exception from the copy or the zip edit ends here with one generic
                    // message, so the cause is not shown.
                    Application.Current.Dispatcher.Invoke(() => DisplayMessage("Could not create backup demo file.", true));
                }
            }
        }

        /// <summary>
        /// Replaces an entry's contents by deleting the entry and creating a new one with the same
        /// name. The archive must already hold the entry: otherwise GetEntry returns null, the call
        /// throws, and CreateBackupFile reports a failure. WriteLine adds a newline after the
        /// contents.
        /// </summary>
        void CreateEntryFromString(string contents, string entryName, ZipArchive _zip)
        {
            _zip.GetEntry(entryName).Delete();
            using (StreamWriter writer = new StreamWriter(_zip.CreateEntry(entryName).Open()))
            {
                writer.WriteLine(contents);
            }
        }

        private string GetBackupDemoDataFileName()
        {
            var sourceVersionNumber = this.GetProductVersion();
            var sourceFileNameFormat = "backup_demo_V{0}.zip";
            var dotLastIndex = sourceVersionNumber.LastIndexOf(".");
            if (dotLastIndex > 0)
            {
                sourceVersionNumber = sourceVersionNumber.Substring(0, dotLastIndex).Replace(".", "_");
            }
            var sourceFileName = string.Format(sourceFileNameFormat, sourceVersionNumber);
            return sourceFileName;
        }

        /// <summary>
        /// Reads the product version from the version resource of the executing assembly's file.
        /// </summary>
        private string GetProductVersion()
        {
            var currentAssemblyPath = Assembly.GetExecutingAssembly().Location;
            var appInfoCurrent = FileVersionInfo.GetVersionInfo(currentAssemblyPath);
            return appInfoCurrent.ProductVersion;
        }

    }
}
