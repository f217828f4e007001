/*
 * Drives the login screen: the login command reads the password from the PasswordBox passed as its
 * parameter, picks a first-time or normal login, runs it inside a progress-bar work delegate and
 * then opens the next window. A first-time login, where the password is blank or equals the
 * username, leads to the first-time change-password window. A normal login goes on to a licence
 * activation check and, for the admin user, an email-settings check before the main window opens.
 * Remote calls go through an IDataRepository resolved from DependencyFactory, and the login
 * helpers send their messages and form resets back through the application dispatcher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.Models;
using Pegasus.Opera3SE.SAM.Views;
using SharedComponent.SAM.InversionOfControl;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    public class LoginViewModel : ViewModelBase
    {
        /// <summary>
        /// Resolved once when the view model is created; DoLoginFirstTime and CheckReset resolve
        /// their own local instance instead of using this field.
        /// </summary>
        private IDataRepository server = DependencyFactory.Resolve<IDataRepository>();

        #region Public Variables

        private string _userName;

        public string Username
        {
            get { return _userName; }
            set
            {
                _userName = value;
                RaisePropertyChanged("Username");
            }
        }

        private bool _isLoginFirstTime;

        public bool IsLoginFirstTime
        {
            get { return _isLoginFirstTime; }
            set
            {
                _isLoginFirstTime = value;
                RaisePropertyChanged("IsLoginFirstTime");
            }
        }

        #endregion

        #region Commands
        private DelegateCommand _formLoadCompleteCommand;        
        /// <summary>
        /// Form Load complete command
        /// </summary>
        public DelegateCommand FormLoadCompleteCommand
        {
            get
            {
                // Created on first access and cached, so every later get returns the same command
                // instance.
                if (_formLoadCompleteCommand == null) _formLoadCompleteCommand = new DelegateCommand(FormLoadComplete);
                return _formLoadCompleteCommand;
            }           
        }

        private DelegateCommand _loginCommand;
        /// <summary>
        /// Login Command
        /// </summary>
        public DelegateCommand LoginCommand
        {
            get
            {
                if (_loginCommand == null) _loginCommand = new DelegateCommand(Login);
                return _loginCommand;
            }           
        }
        #endregion


        #region Commands For control vent
        /// <summary>
        /// form load complete action
        /// </summary>
        /// <param name="parameter"></param>
        private void FormLoadComplete(object parameter)
        {
        }

        /// <summary>
        /// Trigers when user hits enter on form
        /// </summary>
        /// <param name="parameter"></param>
        private void Login(object parameter)
        {
            // Both flags are set inside the work delegates below and read after DisplayProgressBar
            // returns; only one delegate is passed per call, so at most one flag can become true.
            bool IsLoggedIn = false;
            bool IsLoggedInFirstTime = false;            

            PasswordBox passwordBox = parameter as PasswordBox;
            // The comparison is case-sensitive: user "jsmith" typing "jsmith" takes the first-time
            // branch, but "JSmith" typing "jsmith" takes the normal one.
            if (Username == passwordBox.Password || string.IsNullOrWhiteSpace(passwordBox.Password))
            {
                //first time Login
                DisplayProgressBar(@"Checking credentials", true, false, delegate (object sender, DoWorkEventArgs e)
                {                    
                    IsLoggedInFirstTime = DoLoginFirstTime(parameter);
                });
            }
            else
            {
                //Normal Login
                DisplayProgressBar(@"Checking credentials", true, false, delegate (object sender, DoWorkEventArgs e)
                {                                
                    IsLoggedIn = DoLogin(parameter);
                });
            }

            if (IsLoggedInFirstTime)
            {
                ChangePasswordFirstTimeWindow();
            }

            if (IsLoggedIn)
            {
                // Only the first returned entry's Value is used as the version in the licence
                // message; productVersion keeps its initial value when the repository returns
                // null.
                IEnumerable<ServerInfoReportModel> retval = server.GetServerInfoReport("ServerVersion");
                string productVersion = string.Empty;
                if (retval != null)
                    productVersion = retval.FirstOrDefault().Value;

                // An invalid activation still opens the main window after the message, and it
                // skips the admin email-settings check.
                if (!server.CheckActivationIsValid())
                {
                    ShowInvalidLicenceMessage(productVersion);
                    DisplayMainWindow();
                    return;
                }

                // Lowercasing first makes the match case-insensitive, so "Admin" and "ADMIN" also
                // get the email-settings check.
                if (Username.ToLower() == "admin")
                {
                    DefaultEmailSettingsModel defaultEmailSettingsModel = server.GetDefaultEmailSettings();
                    MailServerSettingsModel mailServerSettingsModel = server.GetMailServerSettings();
                    // A missing from or to address, a missing SMTP server name, or a port below 1
                    // (for example port 0) sends the admin to the email settings window instead of
                    // the main window.
                    if (string.IsNullOrWhiteSpace(defaultEmailSettingsModel.FromEmailAddress) 
                        || string.IsNullOrWhiteSpace(defaultEmailSettingsModel.ToEmailAddress)
                        || string.IsNullOrWhiteSpace(mailServerSettingsModel.SmtpServerName)
                        || mailServerSettingsModel.SmtpPortNumber < 1)
                    {
                        DisplayEmailSettingsWindow();
                        return;
                    }

                    DisplayMainWindow();
                }
                else
                    DisplayMainWindow();
            }
        }

        /// <summary>
        /// Does the normal login
        /// </summary>
        /// <param name="parameter"></param>
        private bool DoLogin(object parameter)
        {            
            // Runs inside the progress-bar work delegate, so each message and form reset below is
            // sent back with Dispatcher.Invoke.
            PasswordBox passwordBox = parameter as PasswordBox;

            string errorMessage = string.Empty;            
            if (ValidateForm(passwordBox.Password, out errorMessage))
            {                
                SimpleMessage result = server.LoginSAMUser(Username, passwordBox.Password);
                if (result.Success)
                {
                    return true;
                }

                // When the user's own login fails, a default-user login decides the message: if it
                // succeeds, CheckSAMUserExists is called for the name and the invalid-credentials
                // message is shown; if it fails, the service message is shown.
                if(server.LoginDefaultUser())
                {
                    server.CheckSAMUserExists(Username);

                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        DisplayMessage(Constants.LoginInvalidUsernameOrPassword, isError: true);
                    });
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        DisplayMessage("Could not login to service.", isError: true);
                    });
                }

                // Clears both fields after any failed login on a valid form; a validation failure
                // leaves them as typed.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    ResetForm(parameter);
                });
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    DisplayMessage(errorMessage, isError: true);
                });
            }

            return false;
        }

        /// <summary>
        /// Does the first login
        /// </summary>
        /// <param name="parameter"></param>
        private bool DoLoginFirstTime(object parameter)
        {
            PasswordBox passwordBox = parameter as PasswordBox;

            string errorMessage = string.Empty;
            if (ValidateForm(passwordBox.Password, out errorMessage))
            {
                IDataRepository server = DependencyFactory.Resolve<IDataRepository>();

                // The typed password is ignored here, so a blank password box still logs in a user
                // whose password equals the name.
                SimpleMessage result = server.LoginSAMUser(Username, this.Username); //Set default password to username to allow change password anyway
                if (result.Success)
                {
                    return true;
                }
                Application.Current.Dispatcher.Invoke(() =>
                {
                    DisplayMessage(Constants.LoginInvalidUsernameOrPassword, true);
                });
                Application.Current.Dispatcher.Invoke(() =>
                {
                    ResetForm(parameter);
                });
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    DisplayMessage(errorMessage, isError: true);
                });
            }
            return false;
        }
        #endregion

        private void DisplayMainWindow()
        {
            // The new window is shown before the window at index 0 of Application.Current.Windows
            // is closed; the two methods below follow the same order.
            MainWindow window = new MainWindow();
            window.Show();

            Application.Current.Windows[0].Close();
        }

        private void ChangePasswordFirstTimeWindow()
        {
            ChangePasswordFirstTimeContainer window = new ChangePasswordFirstTimeContainer();
            window.Show();

            Application.Current.Windows[0].Close();
        }

        private void DisplayEmailSettingsWindow()
        {
            EmailSettingsContainer window = new EmailSettingsContainer();
            window.Show();

            Application.Current.Windows[0].Close();
        }

        /// <summary>
        /// resets login form
        /// </summary>
        /// <param name="parameter"></param>
        private void ResetForm(object parameter)
        {
            PasswordBox passwordBox = parameter as PasswordBox;
            // Setting the property rather than the field raises PropertyChanged for Username.
            this.Username = string.Empty;
            passwordBox.Password = string.Empty;
        }

        /// <summary>
        /// On a yes answer, the password is reset by passing the lowercased username as both
        /// arguments, so user "Admin" becomes "admin" with password "admin"; the outcome message
        /// goes through the dispatcher.
        /// </summary>
        private void CheckReset()
        {
            IDataRepository server = DependencyFactory.Resolve<IDataRepository>();
            SimpleMessage response = new SimpleMessage();
            string message = string.Format("The password you entered is invalid.\n " +
                "Would you like to reset password for '{0}'?", Username);

            if (DisplayMessagePromptYesNo(message))
            {
                // Reset the password to be the same as the user name
                if (server.ChangePassword(Username.ToLower(), Username.ToLower()).Success)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        DisplayMessage("Password has been reset.", false);
                    });
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        DisplayMessage("Unable to reset password.", isError: true);
                    });
                }
            }
        }

        /// <summary>
        /// Validates the login form
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        private bool ValidateForm(string password, out string errorMessage)
        {
            // Fails only when Username is null or empty, setting errorMessage to the reason; a
            // whitespace-only name passes.
            errorMessage = string.Empty;

            bool succcess = true;

            if (string.IsNullOrEmpty(Username))
            {
                succcess = false;
                errorMessage = "Username is required.";
            }

            return succcess;
        }

        private void ShowInvalidLicenceMessage(string productVersion)
        {
            IDisplayMessageBoxService displayMessageBoxService = DependencyFactory.Resolve<IDisplayMessageBoxService>();
            // The product version read at login fills the release number in the activation message
            // shown through the resolved message box service.
            displayMessageBoxService.DisplayErrorMessage(string.Format("To activate for Release {0} of Opera 3 SQL Server Edition, enter a new activation.", productVersion));
        }
    }
}
