/*
 * Backs a password change form for the logged-in account. Loading copies the repository's
 * logged-in user into SAMUsername. Saving takes the PasswordBox passed as the command parameter,
 * runs only PasswordValidator on its text, and on success asks the repository to change
 * SAMUsername's password. Messages are raised through Application.Current.Dispatcher because the
 * work runs inside a DisplayProgressBar callback. The window named changepasswordwindow is closed
 * when the change succeeded.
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
    public class ChangePasswordViewModel : ViewModelBase
    {
        #region Fields

        private string _samUsername;

        #endregion

        #region Properties

        /// <summary>
        /// The account name sent to ChangePassword; the setter raises PropertyChanged so the bound
        /// view refreshes.
        /// </summary>
        public string SAMUsername {
            get { return _samUsername; }
            set { _samUsername = value; RaisePropertyChanged("SAMUsername"); }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each command is created on its first read and then reused for every later binding.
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

            SAMUsername = dataRepository.GetLoggedInUser();

        }

        private void SaveNewPassword(object parameter) {
            var wasChanged = false;

            // The callback sets wasChanged, and the value is tested after DisplayProgressBar
            // returns.
            DisplayProgressBar(Constants.ChangePasswordSaving, true, false, (sender, e) =>
            {
                wasChanged = DoSaveNewPassword(parameter);
            });

            if (wasChanged) {
                CloseChangePasswordWindow();
            }
        }

        private bool DoSaveNewPassword(object parameter) {
            // Any parameter other than a PasswordBox leaves this null, and reading its Password
            // then throws.
            PasswordBox confirmPassword = parameter as PasswordBox;

            string errorMessage = string.Empty;
            bool success = false;

            // Only this one box is read; no second entry is compared, so the typed text is
            // validated on its own.
            success = ValidateForm(confirmPassword.Password, out errorMessage);

            if (success) {

                var dataRepository = DependencyFactory.Resolve<IDataRepository>();

                var result = dataRepository.ChangePassword(SAMUsername, confirmPassword.Password);

                // The repository's outcome decides both the message shown and the value returned
                // to SaveNewPassword.
                success = result.Success;

                if (success) {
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

                // The validation message from ValidateForm is shown on the UI thread.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    DisplayMessage(errorMessage, true);
                }));
            }

            return success;
        }

        private void CloseChangePasswordWindow() {

            // Find the change password window and close it
            foreach (Window window in System.Windows.Application.Current.Windows) {
                // The window name is matched case-insensitively, and every matching open window is
                // closed.
                if (window.Name.ToLower() == "changepasswordwindow") {
                    window.Close();
                }
            }

        }

        #endregion

        #region Validation

        private bool ValidateForm(string password, out string errorMessage)
        {
            errorMessage = string.Empty;

            var success = true;

            // success starts true, so this block always runs and PasswordValidator alone decides
            // the result.
            if (success) {

                var passwordRule = new PasswordValidator();
                var passwordValid = passwordRule.Validate(password, null);

                if (!passwordValid.IsValid) {
                    success = false;
                    // errorMessage stays empty unless the validator fails; it then holds the text
                    // of ErrorContent.
                    errorMessage = passwordValid.ErrorContent.ToString();
                }
            }

            return success;
        }

        #endregion
    }
}
