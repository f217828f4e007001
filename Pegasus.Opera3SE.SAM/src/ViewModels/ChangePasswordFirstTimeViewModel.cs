/*
 * Backs a first-time password change form. Loading the form copies the repository's logged-in user
 * into UserName. Saving reads the confirm PasswordBox passed as the command parameter, checks that
 * it equals Password and passes PasswordValidator, then asks the repository to change UserName's
 * password. The save work runs inside a DisplayProgressBar callback, and every message it shows
 * goes through Application.Current.Dispatcher. The window named changepasswordfirsttimewindow is
 * closed only if wasChanged is already true when DisplayProgressBar returns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.Interface;
using MSG = Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SAM.ValidationRules;
using SharedComponent.SAM.InversionOfControl;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    public class ChangePasswordFirstTimeViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Each backing field has a setter that raises PropertyChanged with the property's name, so
        /// bound controls refresh.
        /// </summary>
        private string _username;
        private string _password;
        private string _confirmPassword;

        #endregion

        #region Properties


        public string UserName {
            get { return _username; }
            set { _username = value; RaisePropertyChanged("UserName"); }
        }

        /// <summary>
        /// Holds the new password; ValidateForm compares the confirm box's text against this value
        /// before anything is saved.
        /// </summary>
        public string Password {
            get { return _password; }
            set { _password = value; RaisePropertyChanged("Password"); }
        }

        public string ConfirmPassword {
            get { return _confirmPassword; }
            set { _confirmPassword = value; RaisePropertyChanged("ConfirmPassword"); }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each command is built on its first read and then cached, so every binding gets the same
        /// instance.
        /// </summary>
        private DelegateCommand _formLoadCompleteCommand;
        public DelegateCommand FormLoadCompleteCommand {
            get {
                if (_formLoadCompleteCommand == null) {
                    _formLoadCompleteCommand = new DelegateCommand(FormLoadComplete);
                }
                return _formLoadCompleteCommand;
            }
        }

        private DelegateCommand _saveNewPasswordCommand;
        public DelegateCommand SaveNewPasswordCommand {
            get {
                if (_saveNewPasswordCommand == null) {
                    _saveNewPasswordCommand = new DelegateCommand(SaveNewPassword);
                }
                return _saveNewPasswordCommand;
            }
        }

        #endregion

        #region Methods

        private void FormLoadComplete(object parameter) {
            PageLoad();
        }

        private void PageLoad() {

            IDataRepository dataRepository = DependencyFactory.Resolve<IDataRepository>();

            // UserName is replaced each time the form finishes loading, and it names the account
            // whose password is later changed.
            UserName = dataRepository.GetLoggedInUser();

        }

        private void SaveNewPassword(object parameter) {
            var wasChanged = false;

            // The save runs in the progress-bar callback. The lambda captures wasChanged, and it
            // is read once DisplayProgressBar returns.
            DisplayProgressBar(Constants.ChangePasswordSaving, true, false, (sender, e) =>
            {
                wasChanged = DoSaveNewPassword(parameter);
            });

            if (wasChanged) {
                CloseChangePasswordWindow();
            }
        }

        /// <summary>
        /// The parameter must be the confirm PasswordBox; any other value makes the cast null and
        /// the Password read throws. The confirm box must match Password (the new password box); its
        /// text is then validated and saved.
        /// </summary>
        private bool DoSaveNewPassword(object parameter) {
            // The as cast yields null for any parameter that is not a PasswordBox, and the next
            // read of Password then throws NullReferenceException.
            PasswordBox confirmPassword = parameter as PasswordBox;

            string errorMessage = string.Empty;
            bool success = false;

            success = ValidateForm(confirmPassword.Password, out errorMessage);

            if (success) {

                var dataRepository = DependencyFactory.Resolve<IDataRepository>();

                // Sends the confirm box's text, which ValidateForm has just shown to equal
                // Password.
                var result = dataRepository.ChangePassword(UserName, confirmPassword.Password);

                success = result.Success;

                if (success) {
                    // Dispatcher.Invoke runs DisplayMessage on the UI thread, whichever thread the
                    // callback uses. The flag is false here and true on both failure paths.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        DisplayMessage(Constants.ChangePasswordSaveSuccess, false);
                    }));
                    
                } else {

                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        DisplayMessage(result.MessageText, true);
                    }));
                    
                }

            } else {

                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    DisplayMessage(errorMessage, true);
                }));
            }

            // True only when validation passed and the repository also reported Success.
            return success;
        }

        private void CloseChangePasswordWindow() {

            // Find the change password window and close it
            foreach (Window window in System.Windows.Application.Current.Windows) {
                // Lowercasing the name makes the match case-insensitive, and every open window
                // with that name is closed.
                if (window.Name.ToLower() == "changepasswordfirsttimewindow") {
                    window.Close();
                }
            }

        }

        #endregion

        #region Validation

        /// <summary>
        /// Checks that the confirm box holds the new password, then runs the shared PasswordValidator
        /// rules. On failure, errorMessage carries the reason; otherwise it stays empty.
        /// </summary>
        private bool ValidateForm(string password, out string errorMessage)
        {
            errorMessage = string.Empty;

            var success = true;

            // This is an ordinal, case-sensitive comparison. For example, "Secret1" against
            // "secret1" fails here with PasswordsMustBeIdentical, and PasswordValidator is then
            // skipped.
            if (password != Password) {
                success = false;
                errorMessage = Constants.PasswordsMustBeIdentical;
            }

            if (success) {

                var passwordRule = new PasswordValidator();
                var passwordValid = passwordRule.Validate(password, null);

                if (!passwordValid.IsValid) {
                    success = false;
                    // On failure, the validator's ErrorContent is turned into the message text
                    // through ToString.
                    errorMessage = passwordValid.ErrorContent.ToString();
                }
            }

            return success;
        }

        #endregion
    }
}
