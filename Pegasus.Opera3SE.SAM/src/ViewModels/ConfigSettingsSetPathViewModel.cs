/*
 * Lets the user view and change the default data folder and common shared folder on a server that
 * is already configured. Form load runs LoadFolders inside a progress bar. LoadFolders resolves
 * and caches the repository through CheckConfiguration, reads both folders, and records them as
 * originals. It then enables and shows the form, or keeps the form hidden with a not-configured
 * message. The Configure command checks that the folders differ and runs the data and common
 * folder validators. DoSave then re-checks the data folder on disk before asking the server to
 * save. A communication failure during load or save shows a message and shuts the application
 * down.
 */
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.ValidationRules;
using Pegasus.Opera3SE.SAM.Views;
using SharedComponent.SAM.InversionOfControl;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Application = System.Windows.Application;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    /// <summary>
    /// View model for setting the default data and common shared folders on a system that has
    /// already been configured.
    /// </summary>
    public class ConfigSettingsSetPathViewModel : ViewModelBase
    {
        // Container
        bool _isFormEnabled;
        bool _isFormVisible;
        string _errorMessage;
        bool _isServiceConfigured;

        // Form
        string _commonFolder;
        string _originalCommonFolder;
        string _dataFolder;
        string _originalDataFolder;

        /// <summary>
        /// Shared by every server call in this class. It is assigned once by CheckConfiguration and
        /// reused afterwards, so later calls never resolve a new instance.
        /// </summary>
        IDataRepository server;


        public bool IsFormEnabled
        {
            get
            {
                return _isFormEnabled;
            }
            set
            {
                _isFormEnabled = value;
                RaisePropertyChanged("IsFormEnabled");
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

        public string FormMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
                RaisePropertyChanged("FormMessage");
            }
        }

        public bool IsServiceConfigured
        {
            get
            {
                return _isServiceConfigured;
            }
            set
            {
                _isServiceConfigured = value;
                RaisePropertyChanged("IsServiceConfigured");
            }
        }

        public string CommonFolder
        {
            get => _commonFolder;
            set
            {
                _commonFolder = value;
                RaisePropertyChanged("CommonFolder");
            }
        }

        /// <summary>
        /// Set only by LoadFolders and read only by Revert; unlike CommonFolder, setting it raises
        /// no property-changed event.
        /// </summary>
        public string OriginalCommonFolder
        {
            get => _originalCommonFolder;
            set
            {
                _originalCommonFolder = value;
            }
        }

        public string DataFolder
        {
            get => _dataFolder;
            set
            {
                _dataFolder = value;
                RaisePropertyChanged("DataFolder");
            }
        }

        public string OriginalDataFolder
        {
            get => _originalDataFolder;
            set
            {
                _originalDataFolder = value;
            }
        }

        /// <summary>
        /// Leaves both folders and the repository unset; they are filled only when FormLoadComplete
        /// runs LoadFolders.
        /// </summary>
        public ConfigSettingsSetPathViewModel()
        {

        }

        #region Commands
        /// <summary>
        /// Backs BrowseDataFolderCommand, not the common-folder command, despite the generic field
        /// name.
        /// </summary>
        DelegateCommand _browseFolderCommand;
        public DelegateCommand BrowseDataFolderCommand
        {
            get
            {
                if (_browseFolderCommand == null)
                {
                    _browseFolderCommand = new DelegateCommand(BrowseDataFolder);
                }
                return _browseFolderCommand;
            }
        }
        DelegateCommand _browseCommonFolderCommand;
        public DelegateCommand BrowseCommonFolderCommand
        {
            get
            {
                if (_browseCommonFolderCommand == null)
                {
                    _browseCommonFolderCommand = new DelegateCommand(BrowseCommonFolder);
                }
                return _browseCommonFolderCommand;
            }
        }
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
        DelegateCommand _configureCommand;
        public DelegateCommand ConfigureCommand
        {
            get
            {
                if (_configureCommand == null)
                {
                    // The Configure button maps to SetCustomCommonPath, which validates both
                    // folders and then saves them together.
                    _configureCommand = new DelegateCommand(SetCustomCommonPath);
                }
                return _configureCommand;
            }
        }
        DelegateCommand _revertCommand;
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
        #endregion

        #region Commands methods
        /// <summary>
        /// An empty original is never restored, so Revert cannot clear a field that was first
        /// loaded as empty.
        /// </summary>
        void Revert(object paramater)
        {
            if (!string.IsNullOrEmpty(OriginalCommonFolder))
            {
                CommonFolder = OriginalCommonFolder;
            }

            if (!string.IsNullOrEmpty(OriginalDataFolder))
            {
                DataFolder = OriginalDataFolder;
            }
        }

        void BrowseCommonFolder(object paramater)
        {
            // Any dialog result other than OK, such as Cancel, leaves the current folder
            // unchanged.
            FolderBrowserDialog frm = new FolderBrowserDialog();
            DialogResult res = frm.ShowDialog();
            if (res == DialogResult.OK)
            {
                CommonFolder = frm.SelectedPath;
            }
        }

        void BrowseDataFolder(object paramater)
        {
            FolderBrowserDialog frm = new FolderBrowserDialog();
            DialogResult res = frm.ShowDialog();
            if (res == DialogResult.OK)
            {
                DataFolder = frm.SelectedPath;
            }
        }

        void FormLoadComplete(Object parameter)
        {
            // The form starts disabled and hidden, because both flags keep their default false
            // until LoadFolders sets them.
            DisplayProgressBar("Checking default folders", true, false, (sender, e) =>
            {
                LoadFolders();
            });
        }

        /// <summary>
        /// Runs inside the progress-bar callback, so form flags go through the dispatcher. Only the
        /// two communication failures matched by message text are handled: they show a message and
        /// shut the application down with exit code 59. Any other exception shows its message.
        /// </summary>
        void LoadFolders()
        {
            try
            {
                if (CheckConfiguration())
                {
                    // The folder properties are set directly, not through the dispatcher, so their
                    // change notifications are raised on whichever thread runs this callback.
                    CommonFolder = server.GetDefaultCommonFolder();
                    DataFolder = server.GetDefaultDataFolder();
                    // Records the loaded values so Revert can restore them.
                    OriginalCommonFolder = CommonFolder;
                    OriginalDataFolder = DataFolder;   

                    Application.Current.Dispatcher.Invoke(() => IsFormEnabled = true);
                    Application.Current.Dispatcher.Invoke(() => IsFormVisible = true);
                }
                else
                {
                    // This path only hides the form and shows a message. IsFormEnabled is left as
                    // it was, so the form stays disabled.
                    DisplayNotConfigured();
                }
            }
            catch (Exception ex)
            {
                // The match is a lowercased substring test on the exception message. A failure
                // with any other wording falls through to the generic branch and leaves the
                // application running.
                if (ex.Message.ToLower().Contains("the server did not provide a meaningful reply")
                    || ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        DisplayMessage("Unable to communicate with the Opera 3 SQL SE service. \r\nConsult with your Pegasus Opera administrator to ensure \r\nthe 'Pegasus Opera Service' is running and available.\nPlease try again once the service issue has been resolved.", true);
                    }
                        ));

                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // Dispatcher.Invoke waits for the first delegate to return, so the message
                        // call finishes before the shutdown is queued.
                        Application.Current.Shutdown(59);
                    }
                        ));
                }
                else
                {
                    // If the exception came before the flags were set, the form stays hidden and
                    // disabled, with only this message shown.
                    Application.Current.Dispatcher.Invoke(() => { DisplayMessage(ex.Message, true); });
                }
            }
        }

        /// <summary>
        /// Both folders must differ. The comparison is an exact string match, so different case or
        /// a trailing slash counts as different. The data folder is validated before the common
        /// folder. Backup checks are only applied when no fixed folder has been set on the server.
        /// </summary>
        void SetCustomCommonPath(Object parameter)
        {
            // If both folders are null, or both are empty, they compare equal, and the user gets
            // the same-folder message instead of a validation error.
            if (CommonFolder != DataFolder)
            {
                // Uses the cached repository, which is only assigned by CheckConfiguration during
                // form load.
                bool isFixedFolderSet = server.IsFixedFolderSet();

                DataFolderValidator DataFolderValidator = new DataFolderValidator();
                // The backup check is turned on only when the server reports no fixed folder. For
                // example, when IsFixedFolderSet returns true, CheckBackup becomes false.
                DataFolderValidator.CheckBackup = !isFixedFolderSet;

                // The rule is called directly with a null culture, outside any binding. Its
                // ErrorContent is turned into text for the message below.
                var resultDataFolder = DataFolderValidator.Validate(DataFolder, null);
                if (resultDataFolder.IsValid)
                {
                    CommonFolderValidator CommonFolderValidator = new CommonFolderValidator();
                    // The common folder's rule uses a separate flag, CheckBackupTemp, which takes
                    // the same fixed-folder decision as the data folder's rule.
                    CommonFolderValidator.CheckBackupTemp = !isFixedFolderSet;

                    var resultCommonFolder = CommonFolderValidator.Validate(CommonFolder, null);

                    if (resultCommonFolder.IsValid)
                    {
                        // The save runs inside the progress-bar callback, which is why every
                        // message in DoSave is sent through the dispatcher.
                        DisplayProgressBar(Constants.DefaultFoldersSubmitMessage, true, false, (sender, e) =>
                        {
                            DoSave();                            
                        });
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(() => { DisplayMessage(resultCommonFolder.ErrorContent.ToString(), true); });                        
                    }
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(() => { DisplayMessage(resultDataFolder.ErrorContent.ToString(), true);  });                    
                }
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() => { DisplayMessage("The Data folder and Common shared folder cannot be the same.", true);  });                
            }
        }

        /// <summary>
        /// Checks run in order: the folder must exist, must not contain "Program Files"
        /// (case-sensitive), and must not hold the service executables. Only when all three pass is
        /// the server asked to save. Only the data folder is checked here; the common folder was
        /// checked by its validator.
        /// </summary>
        void DoSave()
        {
            try
            {
                if (Directory.Exists(DataFolder))
                {
                    // Because the test is an exact substring, "C:\Program Files (x86)\Data" is
                    // rejected, but "c:\program files\data" passes.
                    if (DataFolder.Contains("Program Files"))
                    {
                        Application.Current.Dispatcher.Invoke(() => { DisplayMessage(string.Format("Data folder cannot be in Program Files. Please select any other folder", true), false); });
                    }
                    else if (File.Exists(System.IO.Path.Combine(DataFolder, "OperaService.exe"))
                        || File.Exists(System.IO.Path.Combine(DataFolder, "OperaRunner.exe")))
                    {
                        Application.Current.Dispatcher.Invoke(() => { DisplayMessage(string.Format("Data folder and Opera installed folder cannot be same. Please select any other folder", true), false); });
                    }
                    else if (server.SetDefaultFolders(DataFolder, CommonFolder))
                    {
                        // On success, the chosen data folder and common folder are placed into the
                        // success message, in that order.
                        Application.Current.Dispatcher.Invoke(() => { DisplayMessage(string.Format(Constants.CommonFolderSuccessSubmitMessage, DataFolder, CommonFolder), false); });
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(() => { DisplayMessage(Constants.DefaultFoldersFailedSubmitMessage, true); });
                    }
                }
                else
                {
                    // A missing folder stops the save before any server call, so nothing is
                    // changed on the server.
                    Application.Current.Dispatcher.Invoke(() => { DisplayMessage(string.Format("The selected Data folder {0} does not exists. Please select an existing folder", DataFolder), false); });
                }

            }
            catch (Exception ex)
            {
                // Same communication-failure handling as LoadFolders: show the message, then exit
                // with code 59.
                if (ex.Message.ToLower().Contains("the server did not provide a meaningful reply")
                    || ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        DisplayMessage("Unable to communicate with the Opera 3 SQL SE service. \r\nConsult with your Pegasus Opera administrator to ensure \r\nthe 'Pegasus Opera Service' is running and available.\nPlease try again once the service issue has been resolved.", true);
                    }
                    ));

                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        Application.Current.Shutdown(59);
                    }
                    ));
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(() => { DisplayMessage(ex.Message, true); });
                }
            }
        }

        void DisplayNotConfigured()
        {
            // Each flag change and message goes through its own Invoke, so the form is hidden
            // before the message is shown.
            Application.Current.Dispatcher.Invoke(() => IsFormVisible = false);
            Application.Current.Dispatcher.Invoke(() => { DisplayMessage(Constants.Opera3SQLSENotYetConfigured, false); });
        }

        /// <summary>
        /// The repository is resolved only once, but each call still asks the server through
        /// GetIsConfigured. An exception from either call reaches the catch in LoadFolders.
        /// </summary>
        private bool CheckConfiguration()
        {
            if (server == null)
            {
                server = DependencyFactory.Resolve<IDataRepository>();
            }

            return server.GetIsConfigured();
        }
        #endregion
    }
}
