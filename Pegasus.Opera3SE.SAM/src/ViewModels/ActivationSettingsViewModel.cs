/*
 * Backs an activation form whose fields are bindable properties. On load it reads the stored
 * activation record from a repository resolved through DependencyFactory and copies it into those
 * properties. On save it joins the five serial-number parts, validates the fields, asks for
 * confirmation and sends an ActivationModel back through the same repository. Both the load and
 * the save run inside DisplayProgressBar callbacks, so their messages are sent through the
 * application dispatcher. A recognised connection failure in either path shows an error and then
 * shuts the application down with exit code 59.
 */
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.Models;
using SharedComponent.SAM.InversionOfControl;
using System;
using System.Globalization;
using System.Windows;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    /// <summary>
    /// Each property setter stores the value and raises a change notification by name even when the
    /// value is unchanged, so bindings refresh on every assignment.
    /// </summary>
    public class ActivationSettingsViewModel : ViewModelBase
    {
        private string _companyName;
        private string _addressLine1;
        private string _addressLine2;
        private string _addressLine3;
        private string _addressLine4;
        private string _addressLine5;
        private string _postCode;
        private DateTime _activationDate;
        private string _licenceNumber;
        private bool _isActivated;
        private string _serialNumber;
        /// <summary>
        /// These five parts are edited separately. SaveActivation joins them into SerialNumber, but
        /// loading sets only SerialNumber and leaves the parts as they were.
        /// </summary>
        private string _serialNumber1;
        private string _serialNumber2;
        private string _serialNumber3;
        private string _serialNumber4;
        private string _serialNumber5;
        private string _activationKey;
        private string _unlicencedText;

        bool _isFormVisible;
        IDataRepository server;
        #region Properties

        public string CompanyName { get => _companyName; set { _companyName = value; RaisePropertyChanged("CompanyName"); } }
        public string AddressLine1 { get => _addressLine1; set { _addressLine1 = value; RaisePropertyChanged("AddressLine1"); } }
        public string AddressLine2 { get => _addressLine2; set { _addressLine2 = value; RaisePropertyChanged("AddressLine2"); } }
        public string AddressLine3 { get => _addressLine3; set { _addressLine3 = value; RaisePropertyChanged("AddressLine3"); } }
        public string AddressLine4 { get => _addressLine4; set { _addressLine4 = value; RaisePropertyChanged("AddressLine4"); } }
        public string AddressLine5 { get => _addressLine5; set { _addressLine5 = value; RaisePropertyChanged("AddressLine5"); } }
        public string PostCode { get => _postCode; set { _postCode = value; RaisePropertyChanged("PostCode"); } }
        public DateTime ActivationDate { get => _activationDate; set { _activationDate = value; RaisePropertyChanged("ActivationDate"); } }
        public string LicenceNumber { get => _licenceNumber; set { _licenceNumber = value; RaisePropertyChanged("LicenceNumber"); } }
        public bool IsActivated { get => _isActivated; set { _isActivated = value; RaisePropertyChanged("IsActivated"); } }
        public string SerialNumber { get => _serialNumber; set { _serialNumber = value; RaisePropertyChanged("SerialNumber"); } }
        public string SerialNumber1 { get => _serialNumber1; set { _serialNumber1 = value; RaisePropertyChanged("SerialNumber1"); } }
        public string SerialNumber2 { get => _serialNumber2; set { _serialNumber2 = value; RaisePropertyChanged("SerialNumber2"); } }
        public string SerialNumber3 { get => _serialNumber3; set { _serialNumber3 = value; RaisePropertyChanged("SerialNumber3"); } }
        public string SerialNumber4 { get => _serialNumber4; set { _serialNumber4 = value; RaisePropertyChanged("SerialNumber4"); } }
        public string SerialNumber5 { get => _serialNumber5; set { _serialNumber5 = value; RaisePropertyChanged("SerialNumber5"); } }
        public string ActivationKey { get => _activationKey; set { _activationKey = value; RaisePropertyChanged("ActivationKey"); } }
        public string UnlicencedText { get => _unlicencedText; set { _unlicencedText = value; RaisePropertyChanged("UnlicencedText"); } }
        public bool IsFormVisible { get => _isFormVisible; set { _isFormVisible = value; RaisePropertyChanged("IsFormVisible"); } }
        #endregion
        #region Commands

        private DelegateCommand _formLoadCompleteCommand;
        /// <summary>
        /// The command is created on first access and cached, so every binding gets the same
        /// instance wired to FormLoadComplete.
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

        private DelegateCommand _saveActivationCommand;
        /// <summary>
        /// This is created lazily and cached in the same way as FormLoadCompleteCommand, and it
        /// invokes SaveActivation.
        /// </summary>
        public DelegateCommand SaveActivationCommand
        {
            get
            {
                if (_saveActivationCommand == null)
                {
                    _saveActivationCommand = new DelegateCommand(SaveActivation);
                }

                return _saveActivationCommand;
            }
        }

        #endregion

        #region Command Methods

        /// <summary>
        /// The form is hidden, PageLoad runs as the progress-bar callback, and the form is set
        /// visible again once DisplayProgressBar returns.
        /// </summary>
        private void FormLoadComplete(object parameter)
        {
            IsFormVisible = false;
            //Initialise controls and parameters
            DisplayProgressBar("Checking existing activation", true, false, (sender, e) =>
            {

                PageLoad();

            });
            IsFormVisible = true;
        }

        private void SaveActivation(object paramater)
        {
            string errorMessage = string.Empty;
            // The parts are joined before validation so that ValidateForm checks the combined
            // value. Null parts concatenate as empty, so if every part is empty the serial-number
            // rule fails; for example, 'AB', 'CD', null, 'EF', 'GH' gives 'ABCDEFGH'.
            SerialNumber = SerialNumber1 + SerialNumber2 + SerialNumber3 + SerialNumber4 + SerialNumber5;
            string promptText = "Please make sure all users have logged out of the Opera client. Select Yes to continue or No to cancel the activating of your software.";

            // Validation runs before the confirmation prompt. If a rule fails, only that rule's
            // message is shown and nothing is saved.
            if (this.ValidateForm(out errorMessage) == true)
            {
                if (this.DisplayMessagePromptYesNo(promptText) == true)
                {
                    // The model is built on the calling thread before the progress bar starts, so
                    // DoSave works on a snapshot of the fields. The date is written with a
                    // two-digit year in invariant culture.
                    ActivationModel activationModel = new ActivationModel
                    {
                        ActivationDate = ActivationDate.ToString("dd/MM/yy", CultureInfo.InvariantCulture),
                        AddressLine1 = AddressLine1,
                        AddressLine2 = AddressLine2,
                        AddressLine3 = AddressLine3,
                        AddressLine4 = AddressLine4,
                        AddressLine5 = AddressLine5,
                        ActivationKey = ActivationKey,
                        CompanyName = CompanyName,
                        LicenceNumber = LicenceNumber,
                        PostCode = PostCode,
                        SerialNumber = SerialNumber
                    };
                    this.DisplayProgressBar("Saving activation.", true, false, (sender, e) =>
                    {
                        this.DoSave(activationModel);
                    });

                }
            }
            else
            {
                this.DisplayMessage(errorMessage, isError: true);
            }
        }

        #endregion

        /// <summary>
        /// A repository is resolved afresh on each call rather than taken from the class field. On
        /// success this clears UnlicencedText, shows the service's message and enables the tree; on
        /// failure it shows that message as an error. Messages go through the dispatcher because
        /// this runs inside the progress-bar callback.
        /// </summary>
        private void DoSave(ActivationModel model)
        {
            try
            {
                IDataRepository server = DependencyFactory.Resolve<IDataRepository>();
                SimpleMessage result = server.SaveActivation(model);
                if (result.Success == true)
                {
                    UnlicencedText = string.Empty;
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        //Using the current dispatcher allows the use of invoking actions on threads not belonging to the UI.
                        DisplayMessage(result.MessageText, isError: false);
                    });
                    // The tree is enabled only after a successful save; a failed save leaves its
                    // state as it was.
                    TreeViewStateManager.SetTreeIsEnabled(true);
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        DisplayMessage(result.MessageText, isError: true);
                    });
                }
            }
            catch (Exception ex)
            {
                // Only these two connection-failure texts are acted on, compared
                // case-insensitively by lowering the message. Any other exception is caught here
                // and ends the save with no message to the user.
                if (ex.Message.ToLower().Contains("the server did not provide a meaningful reply")
                    || ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        DisplayMessage("Unable to communicate with the Opera 3 SQL SE service. \r\nConsult with your Pegasus Opera administrator to ensure \r\nthe 'Pegasus Opera Service' is running and available." +
                            "\nPlease try again once the service issue has been resolved.", isError: true);
                    });

                    // Dispatcher.Invoke blocks until the previous action's DisplayMessage call
                    // returns, so the error is shown before the application exits with code 59.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        Application.Current.Shutdown(59);
                    });
                }
            }

        }

        #region Utility Methods

        private bool ValidateForm(out string errorMessage)
        {
            errorMessage = string.Empty;
            if (string.IsNullOrEmpty(CompanyName))
            {
                errorMessage = "The company name must not be empty.";
                return false;
            }

            if (string.IsNullOrEmpty(AddressLine1))
            {
                errorMessage = "First line of address must not be empty.";
                return false;
            }

            if (string.IsNullOrEmpty(PostCode))
            {
                errorMessage = "The postcode must not be empty.";
                return false;
            }

            if (string.IsNullOrEmpty(LicenceNumber))
            {
                errorMessage = "Licence must not be empty.";
                return false;
            }

            // The licence must parse as an int and have exactly five characters. For example,
            // '12345' passes, '12a45' fails the numeric rule, and '1234' parses but fails the
            // length rule.
            if (int.TryParse(LicenceNumber, out int n) == false)
            {
                errorMessage = "Licence must be numeric.";
                return false;
            }

            if (LicenceNumber.Length != 5)
            {
                errorMessage = "Licence must be 5 chars long.";
                return false;
            }

            if (string.IsNullOrEmpty(SerialNumber))
            {
                errorMessage = "Please enter the serial number exactly as shown on\n your licence card, as provided by Pegasus Software.";
                return false;
            }

            if (string.IsNullOrEmpty(ActivationKey))
            {
                errorMessage = "Please enter the activation key exactly as shown on your licence card, as provided by Pegasus Software.";
                return false;
            }

            return true;
        }

        private bool IsOperaSEActivated()
        {
            return IsActivated;
        }

        /// <summary>
        /// A stored record with an empty company name is treated as no activation. In that case
        /// only ActivationDate is set, to the current date and time, and the other fields keep
        /// their values.
        /// </summary>
        private void PageLoad()
        {
            try
            {
                ActivationModel model = DependencyFactory.Resolve<IDataRepository>().GetActivation();
                if (!string.IsNullOrEmpty(model.CompanyName))
                {
                    CompanyName = model.CompanyName;
                    AddressLine1 = model.AddressLine1;
                    AddressLine2 = model.AddressLine2;
                    AddressLine3 = model.AddressLine3;
                    AddressLine4 = model.AddressLine4;
                    AddressLine5 = model.AddressLine5;
                    PostCode = model.PostCode;
                    LicenceNumber = model.LicenceNumber;
                    SerialNumber = model.SerialNumber;
                    ActivationKey = model.ActivationKey;
                    try
                    {
                        // The date is tried first with slashes and a four-digit year, then with
                        // dashes. If the second parse also throws, the outer catch takes it;
                        // unless the message is a connection failure, the load ends silently with
                        // the earlier fields already set.
                        ActivationDate = DateTime.ParseExact(model.ActivationDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    }
                    catch (FormatException)
                    {
                        ActivationDate = DateTime.ParseExact(model.ActivationDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    ActivationDate = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                // This uses the same connection-failure handling as DoSave: an error message
                // through the dispatcher, then shutdown with exit code 59. Other exceptions are
                // ignored.
                if (ex.Message.ToLower().Contains("the server did not provide a meaningful reply")
                    || ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        DisplayMessage("Unable to communicate with the Opera 3 SQL SE service. \r\nConsult with your Pegasus Opera administrator to ensure \r\nthe 'Pegasus Opera Service' is running and available." +
                            "\nPlease try again once the service issue has been resolved.", isError: true);
                    });

                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        Application.Current.Shutdown(59);
                    });
                }
            }
        }

        #endregion
    }
}
