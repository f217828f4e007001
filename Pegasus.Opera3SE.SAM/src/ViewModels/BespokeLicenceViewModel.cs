/*
 * Loads, checks and saves a bespoke licence made of three five-character parts. FormLoadComplete
 * runs PageLoad through DisplayProgressBar, and PageLoad fills CurrentBespokeLicenceModel only
 * when the stored licence has not expired. SaveBespokeLicence validates EditBespokeLicenceModel
 * against that current licence, asks for confirmation and then runs DoSave on the dispatcher.
 * After a successful save DoSave closes the window. Close re-enables the main window and
 * broadcasts the licence state. IsBespokeLicenceValid is the flag passed between these steps.
 */
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.Models;

using SharedComponent.SAM.Interface;
using SharedComponent.SAM.InversionOfControl;
using SharedComponent.SAM.Messaging;

using System;
using System.ComponentModel;
using System.Windows;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    public class BespokeLicenceViewModel : ViewModelBase
    {
        #region Public Properties
        /// <summary>
        /// The current model holds the stored, unexpired licence and stays null when there is none.
        /// The edit model holds the three parts the user is typing.
        /// </summary>
        private BespokeLicenceModel _currentBespokeLicenceModel;
        private BespokeLicenceModel _editBespokeLicenceModel;
        /// <summary>
        /// Set to true only by PageLoad, when an unexpired licence is found, or by DoSave after a
        /// successful save. Nothing in this class sets it back to false.
        /// </summary>
        private bool _isBespokeLicenceValid;

        public BespokeLicenceModel CurrentBespokeLicenceModel
        {
            get { return _currentBespokeLicenceModel; }
            set
            {
                _currentBespokeLicenceModel = value;
                RaisePropertyChanged(nameof(CurrentBespokeLicenceModel));
            }
        }

        public BespokeLicenceModel EditBespokeLicenceModel
        {
            get { return _editBespokeLicenceModel; }
            set
            {
                _editBespokeLicenceModel = value;
                RaisePropertyChanged(nameof(EditBespokeLicenceModel));
            }
        }

        public bool IsClosed { get; private set; }

        public bool IsBespokeLicenceValid
        {
            get { return _isBespokeLicenceValid; }
            set
            {
                _isBespokeLicenceValid = value;
                RaisePropertyChanged(nameof(IsBespokeLicenceValid));
            }
        }
        #endregion

        private DelegateCommand _formLoadCompleteCommand;
        /// <summary>
        /// Each command is created on first access and then reused, so bindings always get the same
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

        private DelegateCommand _saveBespokeLicenceCommand;
        public DelegateCommand SaveBespokeLicenceCommand
        {
            get
            {
                if (_saveBespokeLicenceCommand == null)
                {
                    _saveBespokeLicenceCommand = new DelegateCommand(SaveBespokeLicence);
                }

                return _saveBespokeLicenceCommand;
            }
        }

        private DelegateCommand _closeCommand;
        public DelegateCommand CloseCommand
        {
            get
            {
                if (_closeCommand == null)
                {
                    _closeCommand = new DelegateCommand(Close);
                }

                return _closeCommand;
            }
        }

        /// <summary>
        /// The work delegate has the DoWork shape, so PageLoad runs inside DisplayProgressBar. That
        /// is why PageLoad sends its messages and the shutdown through the dispatcher.
        /// </summary>
        private void FormLoadComplete(object parameter)
        {
            DisplayProgressBar("Checking existing activation", true, false, (object sender, DoWorkEventArgs e) =>
            {
                PageLoad();
            });
        }

        /// <summary>
        /// The main window is re-enabled here because the licence window is expected to have
        /// disabled it. Subscribers to LICENCE_CHANGED receive the final validity, so they also
        /// learn when no valid licence was saved.
        /// </summary>
        private void Close(object parameter)
        {
            Application.Current.MainWindow.IsEnabled = true;
            DependencyFactory.Resolve<IController>().Messenger.NotifyColleagues(MessageTypes.LICENCE_CHANGED, IsBespokeLicenceValid);
        }

        /// <summary>
        /// Validation runs before the prompt, so badly formed input never reaches the confirmation.
        /// Saving happens only after Validate succeeds and the user answers Yes.
        /// </summary>
        private void SaveBespokeLicence(object paramater)
        {
            string confirmationMessages = "Please make sure all users have logged out of the Opera client. Select Yes to continue or No to cancel the activating of your software.";

            var validationResult = Validate();
            if (validationResult.Success)
            {
                if (DisplayMessagePromptYesNo(confirmationMessages))
                {
                    // DoSave is marshalled to the UI thread because it closes windows and reads
                    // the Application window list.
                    Application.Current.Dispatcher.Invoke(new Action(() => { DoSave(); }));
                }
            }
            else
            {
                DisplayMessage(validationResult.MessageText, true);
            }
        }

        /// <summary>
        /// The repository saves the edited parts. It reports success or failure in its result and
        /// does not throw.
        /// </summary>
        private void DoSave()
        {
            var dataRepository = DependencyFactory.Resolve<IDataRepository>();

            var activationResult = dataRepository.SaveBespokeLicence(EditBespokeLicenceModel);

            if (activationResult.Success)
            {
                // The flag is raised before the window closes, so a Close that runs afterwards
                // broadcasts true.
                IsBespokeLicenceValid = true;
                Application.Current.Dispatcher.Invoke(new Action(() => { DisplayMessage("New licence saved.", false); }));
                // Windows are found by their Name, so this closes every open window named
                // "BespokeLicence", including the one bound to this view model.
                foreach (Window window in Application.Current.Windows)
                {
                    if (window.Name == "BespokeLicence")
                    {
                        window.Close();
                    }
                }
            }
            else 
            {
                Application.Current.Dispatcher.Invoke(new Action(() => { DisplayMessage(activationResult.MessageText, true); }));
            }
        }

        /// <summary>
        /// Checks run in order and the first failure returns its message: blank parts, then wrong
        /// lengths, then a duplicate of the current licence.
        /// </summary>
        private SimpleMessage Validate()
        {
            SimpleMessage simpleMessage = new SimpleMessage();
            simpleMessage.Success = true;

            // A part that is null or empty fails here, before its Length is read in the next
            // check.
            if (string.IsNullOrEmpty(EditBespokeLicenceModel.PartLicence) || string.IsNullOrEmpty(EditBespokeLicenceModel.PartDate) || string.IsNullOrEmpty(EditBespokeLicenceModel.PartChecksum))
            {
                simpleMessage.Success = false;
                simpleMessage.MessageText = "The entered licence is invalid format.";
                return simpleMessage;
            }
            // Each part must be exactly 5 characters. For example, a PartDate of 4 characters
            // fails even when the other two parts are valid.
            if (EditBespokeLicenceModel.PartLicence.Length != 5 || EditBespokeLicenceModel.PartDate.Length != 5  || EditBespokeLicenceModel.PartChecksum.Length != 5)
            {
                simpleMessage.Success = false;
                simpleMessage.MessageText = "The entered licence is invalid format.";
                return simpleMessage;
            }
            // When no unexpired licence was loaded, the current model is null and any well-formed
            // entry passes.
            if (CurrentBespokeLicenceModel != null)
            {
                // All three parts must match for the entry to count as the same licence. Changing
                // a single part is enough to make it different.
                if ( CurrentBespokeLicenceModel.ExpiryDate != null
                   && CurrentBespokeLicenceModel.PartLicence == EditBespokeLicenceModel.PartLicence 
                   && CurrentBespokeLicenceModel.PartDate == EditBespokeLicenceModel.PartDate 
                   && CurrentBespokeLicenceModel.PartChecksum == EditBespokeLicenceModel.PartChecksum )
                {
                    simpleMessage.Success = false;
                    simpleMessage.MessageText = "New licence must not be same as the existing licence.";
                    return simpleMessage;
                }
            }
            

            return simpleMessage;
        }
        /// <summary>
        /// A new, empty edit model is created on every load, so the input fields always start
        /// blank.
        /// </summary>
        private void PageLoad()
        {
            try
            {
                var dataRepository = DependencyFactory.Resolve<IDataRepository>();
                EditBespokeLicenceModel = new BespokeLicenceModel();
                var bespokeLicenceModel = dataRepository.GetBespokeLicence();

                if (bespokeLicenceModel != null)
                {

                    if (bespokeLicenceModel.ExpiryDate.HasValue)
                    {
                        // The expiry is moved to 23:59:59 of its day. A licence that expires today
                        // therefore stays valid for the rest of that day.
                        var expiryDate = new DateTime(bespokeLicenceModel.ExpiryDate.Value.Year, bespokeLicenceModel.ExpiryDate.Value.Month, bespokeLicenceModel.ExpiryDate.Value.Day, 23, 59, 59);
                        if (expiryDate >= DateTime.Now)
                        {
                            // Only the date part of the expiry and the three parts are copied into
                            // a separate model. The repository object is not bound directly.
                            BespokeLicenceModel model = new BespokeLicenceModel();
                            model.ExpiryDate = bespokeLicenceModel.ExpiryDate.Value.Date;
                            model.PartLicence = bespokeLicenceModel.PartLicence;
                            model.PartDate = bespokeLicenceModel.PartDate;
                            model.PartChecksum = bespokeLicenceModel.PartChecksum;

                            CurrentBespokeLicenceModel = new BespokeLicenceModel();
                            CurrentBespokeLicenceModel = model;

                            IsBespokeLicenceValid = true;
                        }
                    }
                }
            }
            catch ( Exception ex ) {
                // Only the two WCF communication failures are handled, by matching their
                // lowercased messages. Any other exception is caught and ignored, and the form
                // stays empty.
                if (ex.Message.ToLower().Contains("the server did not provide a meaningful reply")
                    || ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        DisplayMessage("Unable to communicate with the Opera 3 SQL SE service. \r\n" +
                                                "Consult with your Pegasus Opera administrator to ensure " +
                                                "\r\nthe 'Pegasus Opera Service' is running and available." +
                                                "\nPlease try again once the service issue has been resolved.", true);
                    });
                    // After the message is shown, the application exits with code 59.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        Application.Current.Shutdown(59); // Error: 0x3B (59)	An unexpected network error occurred.
                    });
                }
            }
        }
    }
}
