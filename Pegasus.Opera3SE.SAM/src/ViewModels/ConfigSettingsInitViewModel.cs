/*
 * Runs the first-time setup screen: it checks whether the back end is already configured, lists
 * SQL servers, validates the chosen server and data folder, then runs four ordered steps against
 * the data repository. FormLoadComplete works on a background task and shows and enables the form
 * only when no configuration exists. ConfigureCommand chains initial configuration, system
 * creation, company creation and a server restart, and each runs only after the previous one
 * succeeds. All steps share the repository cached in the server field. On success the login window
 * opens and the setup window closes.
 */
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.Models;
using Pegasus.Opera3SE.SAM.Views;
using SharedComponent.SAM.InversionOfControl;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using Application = System.Windows.Application;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    public class ConfigSettingsInitViewModel : ViewModelBase
    {
        /// <summary>
        /// Servers offered for selection, filled by LoadSqlServerListData with this machine's entry
        /// first when it is present.
        /// </summary>
        List<ServerListModel> _sqlServerListData = new List<ServerListModel> { };
        string _selectedServerName;
        string _originalServerName;
        string _databaseName;
        string _useSqlSecurity;
        string _sqlUsername;
        string _sqlPassword;
        string _customDirectory;
        string _originalCustomDirectory;
        bool _isFormEnabled;
        bool _isFormVisible;
        string _errorMessage;

        /// <summary>
        /// Repository shared by every configuration step. CheckConfiguration resolves it lazily, so
        /// that method must run before any Step method or RestartServer uses it.
        /// </summary>
        IDataRepository server;

        public string SelectedServerName
        {
            get => _selectedServerName;
            set
            {
                _selectedServerName = value;
                RaisePropertyChanged("SelectedServerName");
            }
        }

        /// <summary>
        /// Server name captured when the list loads and restored by Revert. Its setter raises no
        /// change notification, and it stays null when the machine's own name is not among the
        /// listed servers.
        /// </summary>
        public string OriginalServerName
        {
            get => _originalServerName;
            set
            {
                _originalServerName = value;
            }
        }

        public string DatabaseName
        {
            get => _databaseName;
            set
            {
                _databaseName = value;
                RaisePropertyChanged("DatabaseName");
            }
        }

        public string UseSqlSecurity
        {
            get => _useSqlSecurity;
            set
            {
                _useSqlSecurity = value;
                RaisePropertyChanged("UseSqlSecurity");
            }
        }

        public string SqlUsername
        {
            get => _sqlUsername;
            set
            {
                _sqlUsername = value;
                RaisePropertyChanged("SqlUsername");
            }
        }

        public string SqlPassword
        {
            get => _sqlPassword;
            set
            {
                _sqlPassword = value;
                RaisePropertyChanged("SqlPassword");
            }
        }

        public string CustomDirectory
        {
            get => _customDirectory;
            set
            {
                _customDirectory = value;
                RaisePropertyChanged("CustomDirectory");
            }
        }
       
        /// <summary>
        /// Snapshot of the default data folder taken in the constructor, which Revert copies back
        /// into CustomDirectory.
        /// </summary>
        public string OriginalCustomDirectory
        {
            get => _originalCustomDirectory;
            set
            {
                _originalCustomDirectory = value;                
            }
        }

        public List<ServerListModel> SqlServerListData
        {
            get
            {
                return _sqlServerListData;
            }
            set
            {
                _sqlServerListData = value;
                RaisePropertyChanged("ServerListData");
            }
        }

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

        public string CurrentStep { get; set; }

        public Window Owner { get; set; }

        /// <summary>
        /// Seeds the defaults the form opens with: the database name and a data folder under the
        /// path from Utility.GetDefaultPath. That folder is also stored as the revert target.
        /// </summary>
        public ConfigSettingsInitViewModel()
        {            
            DatabaseName = "Opera3SECore";

            string windowsRoot = Utility.GetDefaultPath();

            CustomDirectory = Path.Combine(windowsRoot, "Pegasus", "O3 Server SE");
            OriginalCustomDirectory = CustomDirectory;
        }

        DelegateCommand _formLoadCompleteCommand;
        /// <summary>
        /// Each command is created on first access and cached, so every later read returns the same
        /// instance.
        /// </summary>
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
                    _configureCommand = new DelegateCommand(ConfigureSetting);
                }
                return _configureCommand;
            }
        }
        DelegateCommand _browseFolderCommand;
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

        /// <summary>
        /// Restores only the folder and server captured earlier. Changes to DatabaseName, the
        /// security option or the credentials are left as they are.
        /// </summary>
        void Revert(object paramater)
        {
            CustomDirectory = OriginalCustomDirectory;
            SelectedServerName = OriginalServerName;                    
        }

        /// <summary>
        /// The folder is replaced only when the dialog returns OK; cancelling keeps the current
        /// CustomDirectory.
        /// </summary>
        void BrowseFolder(object paramater)
        {
            FolderBrowserDialog frm = new FolderBrowserDialog();
            DialogResult res = frm.ShowDialog();
            if (res == DialogResult.OK)
            {
                CustomDirectory = frm.SelectedPath;
            }
        }

        void ConfigureSetting(Object paramater)
        {
            // Called first so the server field is resolved even if the load-time check did not
            // run. Its true/false result is not used here.
            CheckConfiguration();

            // check for validations
            bool isValid = true;
            string errorResult = string.Empty;
            // Validation runs before any step, so an empty folder or server name stops the run
            // before the steps make any repository calls.
            ValidateForm(out isValid, out errorResult);

            if (isValid)
            {
                DoConfigureSettingSteps();
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() => { DisplayMessage(errorResult, true); });
            }
        }

        /// <summary>
        /// Runs the four setup steps strictly in order, nesting each inside the success branch of
        /// the previous one. The first failure shows that step's failure text (steps 1 to 3 include
        /// the repository's MessageText) and re-enables the form. Steps that already completed are
        /// not undone.
        /// </summary>
        void DoConfigureSettingSteps()
        {
            // The form stays disabled for the whole run, so the inputs cannot change between steps
            // that each read SelectedServerName and CustomDirectory.
            Application.Current.Dispatcher.Invoke(() => IsFormEnabled = false);

            SimpleMessage step1InitConfigResult = new SimpleMessage();

            // Each step result is assigned inside the callback and read right after
            // DisplayProgressBar returns, so the assignment must be done by then for the success
            // test to see it.
            DisplayProgressBar(string.Format(Constants.Step1InitialConfiguring, DatabaseName), true, false, (sender, e) =>
            {
                step1InitConfigResult = Step1ConfigInitial();
            });

            if (step1InitConfigResult.Success)
            {
                SimpleMessage step2CreateSystemResult = new SimpleMessage();
                DisplayProgressBar(Constants.Step2InitialConfiguring, true, false, (sender, e) =>
                {
                    step2CreateSystemResult = Step2CreateSystem();
                });

                if (step2CreateSystemResult.Success)
                {
                    SimpleMessage step3CreateCompanyResult = new SimpleMessage();
                    DisplayProgressBar(Constants.Step3InitialConfiguring, true, false, (sender, e) =>
                   {
                       step3CreateCompanyResult = Step3CreateCompany();
                   });

                    if (step3CreateCompanyResult.Success)
                    {
                        bool isRestartOk = false;
                        DisplayProgressBar(Constants.Step4InitialConfiguring, false, false, (sender, e) =>
                        {
                            isRestartOk = RestartServer();
                        });

                        if (isRestartOk)
                        {
                            // DisplayCompleted disables the form again straight after this, before
                            // the setup window closes.
                            Application.Current.Dispatcher.Invoke(() => IsFormEnabled = true);
                            DisplayCompleted();
                        }
                        else
                        {
                            Application.Current.Dispatcher.Invoke(() => { DisplayMessage(Constants.Step4InitialConfiguringFailed, true); });
                            Application.Current.Dispatcher.Invoke(() => IsFormEnabled = true);
                        }
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(() => { DisplayMessage(string.Format(Constants.Step3InitialConfiguringFailed, step3CreateCompanyResult.MessageText), true); });
                        Application.Current.Dispatcher.Invoke(() => IsFormEnabled = true);
                    }
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(() => { DisplayMessage(string.Format(Constants.Step2InitialConfiguringFailed, step2CreateSystemResult.MessageText), true); });
                    Application.Current.Dispatcher.Invoke(() => IsFormEnabled = true);
                }
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() => { DisplayMessage(string.Format(Constants.Step1InitialConfiguringFailed, step1InitConfigResult.MessageText), true); });
                Application.Current.Dispatcher.Invoke(() => IsFormEnabled = true);
            }
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure wins: with both the folder and the
        /// server empty, only the data folder message is returned. Whitespace-only values pass,
        /// since only null or empty strings are rejected.
        /// </summary>
        private void ValidateForm(out bool isValid, out string errorContent)
        {
            isValid = true;
            errorContent = string.Empty;

            if (isValid)
            {
                
                if (string.IsNullOrEmpty(CustomDirectory))
                {                    
                    isValid = false;
                    errorContent = string.Format("The {0} must be entered.", "Data folder");
                }   
            }       

            if (isValid)
            {
                
                if (string.IsNullOrEmpty(SelectedServerName))
                {                    
                    isValid = false;                    
                    errorContent = "The SQL Server name must not be empty.";
                }               
            }   
        }

        /// <summary>
        /// Disables and hides the form, then runs the checks on a thread-pool task so the UI thread
        /// stays free while the repository is queried. Form state changes go back through the
        /// dispatcher.
        /// </summary>
        void FormLoadComplete(Object parameter)
        {
            IsFormEnabled = false;
            IsFormVisible = false;

            Task loginTask = Task.Run(() =>
            {
                bool checkConfig = false;
                DisplayProgressBar("Checking existing configuration", true, false, (sender, e) =>
                {
                    checkConfig = CheckConfiguration();
                });

                // Only an unconfigured system gets the server list and a usable form. When it is
                // already configured, the form stays hidden and disabled and only the
                // already-configured message is shown.
                if (!checkConfig)
                {
                    DisplayProgressBar("Loading SQL Servers", true, false, (sender, e) =>
                    {
                        LoadSqlServerListData();
                    });

                    Application.Current.Dispatcher.Invoke(() => IsFormEnabled = true);
                    Application.Current.Dispatcher.Invoke(() => IsFormVisible = true);
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(() => { DisplayMessage(Constants.Opera3SQLSEAlreadyConfigured, false); });
                }
            });
            
        }

        /// <summary>
        /// Resolves the repository once and caches it in server. Later calls reuse that instance
        /// and only ask whether configuration already exists.
        /// </summary>
        bool CheckConfiguration()
        {
            if (server == null)
            {
                server = DependencyFactory.Resolve<IDataRepository>();
            }

            return server.GetIsConfigured();
        }

        SimpleMessage Step1ConfigInitial()
        {
            // Only the server name, database name and data folder are sent. The SQL security and
            // credential properties are not part of this request.
            SimpleMessage simpleMessage = new SimpleMessage();

            ConfigureSettingModel configurationSetting = new ConfigureSettingModel();
            configurationSetting.ServerName = SelectedServerName;
            configurationSetting.DatabaseName = DatabaseName;
            configurationSetting.CustomDirectory = CustomDirectory;
            
            simpleMessage = server.ConfigureInitial(configurationSetting);

            return simpleMessage;
        }

        SimpleMessage Step2CreateSystem()
        {
            SimpleMessage simpleMessage = new SimpleMessage();

            CreateSystemModel createSystemModel = new CreateSystemModel();
            createSystemModel.ServerName = SelectedServerName;
            createSystemModel.SystemNumber = "0";

            simpleMessage = server.CreateSystem(createSystemModel);

            return simpleMessage;
        }

        SimpleMessage Step3CreateCompany()
        {
            SimpleMessage simpleMessage = new SimpleMessage();

            CreateCompanyModel createCompanyModel = new CreateCompanyModel();
            createCompanyModel.CompanyCode = "Z";
            createCompanyModel.Seed = "True";
            createCompanyModel.ServerName = SelectedServerName;
            createCompanyModel.SystemNumber = "0";            
            // Company files go under the data folder. For example, a CustomDirectory of D:\Data
            // gives D:\Data\Repository here and D:\Data\Common below.
            createCompanyModel.CustomDirectory = System.IO.Path.Combine(CustomDirectory, "Repository"); 
            createCompanyModel.CustomCommonDirectory = System.IO.Path.Combine(CustomDirectory, "Common");

            // The handler is attached before CreateCompany starts, so progress raised during
            // company creation reaches Client_ProgressReceived.
            server.ProgressEventHandler += Client_ProgressReceived;
            simpleMessage = (SimpleMessage)server.CreateCompany(createCompanyModel);
            
            return simpleMessage;
        }

        void LoadSqlServerListData()
        {         
            List<string> serverList = DependencyFactory.Resolve<IDataRepository>().GetSQLServers();
            // Works on a fresh list: the returned servers are copied to an array and back through
            // ToList, so the Remove below does not change the list the repository returned.
            string[] serverArray = new string[serverList.Count];
            serverList.CopyTo(serverArray);
            serverList = serverArray.ToList();

            // Contains is case-sensitive, so an entry cased differently from the machine name is
            // not treated as this machine. When found, the machine's server is added first,
            // preselected and recorded for Revert. Remove takes out only the first match, so any
            // further identical entry is still added by the loop.
            if (serverList.Contains(Environment.MachineName))
            {
                SqlServerListData.Add(new ServerListModel() { ServerName = Environment.MachineName });
                SelectedServerName = Environment.MachineName;                
                OriginalServerName = this.SelectedServerName;
                serverList.Remove(Environment.MachineName);
            }
            
            foreach (string serverName in serverList)
            {
                SqlServerListData.Add(new ServerListModel() { ServerName = serverName });
            }
        }
        
        /// <summary>
        /// Order matters: the form is disabled and the success message shown before the login
        /// window opens and the setup window closes.
        /// </summary>
        void DisplayCompleted()
        {
            Application.Current.Dispatcher.Invoke(() => IsFormEnabled = false);
            Application.Current.Dispatcher.Invoke(() => { DisplayMessage(Constants.Opera3SQLSENowConfigured, false); });
            Application.Current.Dispatcher.Invoke(() => { DisplayLoginWindow(); ; });
        }

        void DisplayLoginWindow()
        {
            LoginContainer loginContainer = new LoginContainer();
            loginContainer.Show();

            foreach (Window window in Application.Current.Windows)
            {
                // Window names are compared in lower case, so the setup window matches whatever
                // the casing of its Name. Only the first match is closed.
                if (window.Name.ToLower() == "initconfigcontainerwindow")
                {
                    window.Close();
                    break;
                }
            }
        }

        private void Client_ProgressReceived(Pegasus.OperaClientDLL.Managed.ProgressEventArgs e)
        {
            // Progress is forwarded only when the event and its message exist and both message
            // texts are non-empty. The update is marshalled onto the UI thread before
            // ReportProgress runs.
            if (e != null && e.Message != null && !string.IsNullOrEmpty(e.Message.MessageText1) && !string.IsNullOrEmpty(e.Message.MessageText2))
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    ReportProgress(e);
                }));
            }
        }

        /// <summary>
        /// Asks the repository to restart, then polls HasLoggedIn up to five times, sleeping 6000
        /// ms after every check, including a successful one. A login seen on the third check
        /// returns true after about 18 seconds. No login within five checks (about 30 seconds)
        /// returns false, and the default user is not logged in.
        /// </summary>
        bool RestartServer()
        {
            // Server restart
            server.RestartServer();

            bool hasLoggedIn = false;
            int limit = 1;
            while (!hasLoggedIn && limit <= 5)
            {
                hasLoggedIn = server.HasLoggedIn();
                Thread.Sleep(6000);
                limit++;
            }

            if (hasLoggedIn)
            {
                server.LoginDefaultUser();
            }

            return hasLoggedIn;
        }
    }
}
