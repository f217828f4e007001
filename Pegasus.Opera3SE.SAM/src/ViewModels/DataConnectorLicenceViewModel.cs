/*
 * Manages the data connector licence screen. Loading runs under a progress bar and reads the
 * stored licence from the repository. If the licence's expiry day has not passed, the code copies
 * it into CurrentDataConnectorLicenceModel and sets IsDataConnectorLicenceValid. A fresh
 * EditDataConnectorLicenceModel receives the three parts the user types. Saving validates those
 * parts, asks for a Yes/No confirmation, saves through the repository, marks the licence valid and
 * reloads. Closing re-enables the main window and broadcasts DataConnectorLicenceChecked with the
 * validity flag, while a lost service connection during loading shuts the application down.
 */
using System;
using System.Windows;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.Interface;
using MSG = Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SAM.Models;
using SharedComponent.SAM.InversionOfControl;
using SharedComponent.SAM.Messaging;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    public class DataConnectorLicenceViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// The stored licence; PageLoad sets it only while the licence is unexpired, and it stays
        /// null until then.
        /// </summary>
        private DataConnectorLicenceModel _currentDataConnectorLicenceModel;
        /// <summary>
        /// Holds the parts being entered; it is replaced with an empty model on every load.
        /// </summary>
        private DataConnectorLicenceModel _editDataConnectorLicenceModel;
        /// <summary>
        /// Set true by an unexpired stored licence or a successful save. Nothing here sets it back
        /// to false, so it stays false on a new instance when no valid licence is found.
        /// </summary>
        private bool _isDataConnectorLicenceValid;

        #endregion

        #region Properties

        public DataConnectorLicenceModel CurrentDataConnectorLicenceModel {
            get { return _currentDataConnectorLicenceModel; }
            set { _currentDataConnectorLicenceModel = value; RaisePropertyChanged("CurrentDataConnectorLicenceModel"); }
        }

        public DataConnectorLicenceModel EditDataConnectorLicenceModel {
            get { return _editDataConnectorLicenceModel; }
            set { _editDataConnectorLicenceModel = value; RaisePropertyChanged("EditDataConnectorLicenceModel"); }
        }

        public bool IsClosed { get; private set; }

        public bool IsDataConnectorLicenceValid {
            get { return _isDataConnectorLicenceValid; }
            set { _isDataConnectorLicenceValid = value; RaisePropertyChanged("IsDataConnectorLicenceValid"); }
        }

        #endregion

        #region Commands

        private DelegateCommand _formLoadCompleteCommand;
        public DelegateCommand FormLoadCompleteCommand {
            get {
                if (_formLoadCompleteCommand == null) {
                    _formLoadCompleteCommand = new DelegateCommand(FormLoadComplete);
                }
                return _formLoadCompleteCommand;
            }
        }

        private DelegateCommand _saveDataConnectorLicenceCommand;
        public DelegateCommand SaveDataConnectorLicenceCommand {
            get {
                if (_saveDataConnectorLicenceCommand == null) {
                    _saveDataConnectorLicenceCommand = new DelegateCommand(SaveDataConnectorLicence);
                }
                return _saveDataConnectorLicenceCommand;
            }
        }

        private DelegateCommand _closeCommand;
        public DelegateCommand CloseCommand {
            get {
                if (_closeCommand == null) {
                    _closeCommand = new DelegateCommand(Close);
                }
                return _closeCommand;
            }
        }

        #endregion

        #region Methods

        private void FormLoadComplete(object parameter) {
            // PageLoad runs as the progress bar's callback while "Checking dataconnector." is
            // shown.
            DisplayProgressBar("Checking dataconnector.", true, false, (sender, e) =>
            {
                PageLoad();
            });          
        }

        private void Close(object parameter) {
            // Re-enables the main window before listeners are notified.
            System.Windows.Application.Current.MainWindow.IsEnabled = true;
            // Listeners for DataConnectorLicenceChecked receive whether a valid licence was found
            // or saved.
            DependencyFactory.Resolve<SharedComponent.SAM.Interface.IController>().Messenger.NotifyColleagues(MessageTypes.DataConnectorLicenceChecked, IsDataConnectorLicenceValid);
        }

        private void SaveDataConnectorLicence(object paramater) {
            var confirmMessage = "Please make sure all users have logged out of the Opera client. Select Yes to continue or No to cancel the activating of your software.";

            // The first failing check's text is shown and the method returns, so nothing is saved
            // or prompted.
            var validationResult = Validate();

            if (!validationResult.Success) {
                DisplayMessage(validationResult.MessageText, true);
                return;
            }

            // DoSave runs only after the user answers Yes; No leaves the entered parts as they
            // are.
            if (DisplayMessagePromptYesNo(confirmMessage)) {
                // DoSave is invoked on the dispatcher, so the repository call and the reload run
                // on the UI thread.
                Application.Current.Dispatcher.Invoke(() =>
                {                
                    DoSave();
                });
            }
        }

        private void DoSave() {
            IDataRepository dataRepository = DependencyFactory.Resolve<IDataRepository>();

            var result = dataRepository.SaveDataConnectorLicence(EditDataConnectorLicenceModel);

            if (result.Success) {
                // Set before the reload, because PageLoad only ever sets the flag to true.
                IsDataConnectorLicenceValid = true;
                Application.Current.Dispatcher.Invoke(() =>
                {
                    DisplayMessage("New licence saved.", false);
                });

                // Reloading refreshes CurrentDataConnectorLicenceModel from the newly stored
                // licence and clears the entered parts.
                this.PageLoad();

            } else {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    DisplayMessage(result.MessageText, true);
                });
            }
        }

        private MSG.SimpleMessage Validate() {

            MSG.SimpleMessage validationResult = new MSG.SimpleMessage();
            validationResult.Success = true;

            // The null-or-empty check comes first so the Length checks below never read a null
            // string.
            if (string.IsNullOrEmpty(EditDataConnectorLicenceModel.PartLicence) || string.IsNullOrEmpty(EditDataConnectorLicenceModel.PartDate) || string.IsNullOrEmpty(EditDataConnectorLicenceModel.PartChecksum)) {
                validationResult.Success = false;
                validationResult.MessageText = "The entered licence is invalid format.";
                return validationResult;
            }
            
            // Each part must be exactly five characters. For example, "12345", "ABCDE" and "9Z9Z9"
            // pass, while "1234" or "123456" in any part fails with the same format message.
            if (EditDataConnectorLicenceModel.PartLicence.Length != 5 || EditDataConnectorLicenceModel.PartDate.Length != 5 || EditDataConnectorLicenceModel.PartChecksum.Length != 5) {
                validationResult.Success = false;
                validationResult.MessageText = "The entered licence is invalid format.";
                return validationResult;
            }

            // The parts are compared only against a loaded current licence, and PageLoad always
            // sets ExpiryDate when it sets that model. The comparisons are ordinal, so "abcde"
            // differs from "ABCDE" and is accepted.
            if (CurrentDataConnectorLicenceModel != null) {
                if (CurrentDataConnectorLicenceModel.ExpiryDate != null) {
                    if (CurrentDataConnectorLicenceModel.PartLicence == EditDataConnectorLicenceModel.PartLicence &&
                        CurrentDataConnectorLicenceModel.PartDate == EditDataConnectorLicenceModel.PartDate &&
                        CurrentDataConnectorLicenceModel.PartChecksum == EditDataConnectorLicenceModel.PartChecksum) {
                        validationResult.Success = false;
                        validationResult.MessageText = "New licence must not be same as the existing licence.";
                        return validationResult;
                    }
                }
            }

            return validationResult;
        }

        private void PageLoad() {
            try {
                // A new empty edit model on each load clears anything typed before.
                EditDataConnectorLicenceModel = new DataConnectorLicenceModel();

                // An exception from this call goes to the catch below, where only two
                // service-communication messages trigger any action.
                var dataConnectorLicenceModel = DependencyFactory.Resolve<IDataRepository>().GetDataConnectorLicence();

                if (dataConnectorLicenceModel != null) {
                    if (dataConnectorLicenceModel.ExpiryDate != null) {
                        // The licence counts as valid until the last second of its expiry day. An
                        // expiry at any time of day becomes that day's midnight plus one day minus
                        // one second, which is 23:59:59 that day, compared with local time now.
                        if (dataConnectorLicenceModel.ExpiryDate.Value.Date.AddDays(1).AddSeconds(-1) >= DateTime.Now) {

                            var currentDataConnectorLicenceModel = new DataConnectorLicenceModel();
                            // Only the date part is kept, so the time of day is dropped.
                            currentDataConnectorLicenceModel.ExpiryDate = dataConnectorLicenceModel.ExpiryDate.Value.Date;
                            currentDataConnectorLicenceModel.PartLicence = dataConnectorLicenceModel.PartLicence;
                            currentDataConnectorLicenceModel.PartDate = dataConnectorLicenceModel.PartDate;
                            currentDataConnectorLicenceModel.PartChecksum = dataConnectorLicenceModel.PartChecksum;

                            CurrentDataConnectorLicenceModel = new DataConnectorLicenceModel();
                            CurrentDataConnectorLicenceModel = currentDataConnectorLicenceModel;

                            IsDataConnectorLicenceValid = true;
                        }
                    }
                }
            }catch(Exception ex)
            {
                // The exception is recognised by lowercase substrings of its message: one for a
                // meaningless server reply and one for a faulted ServiceChannel.
                if (ex.Message.ToLower().Contains("the server did not provide a meaningful reply") ||
                    ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        DisplayMessage("Unable to communicate with the Opera 3 SQL SE service. \r\nConsult with your Pegasus Opera administrator to ensure \r\nthe 'Pegasus Opera Service' is running and available.\nPlease try again once the service issue has been resolved.", true);
                    }));

                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // Ends the application with exit code 59 after the message has been shown.
                        Application.Current.Shutdown(59);
                    }));                    
                }
            }

        }

        #endregion
    }
}
