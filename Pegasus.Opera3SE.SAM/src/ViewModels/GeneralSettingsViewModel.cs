using SharedComponent.SAM.InversionOfControl;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.ValidationRules;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    /// <summary>
    /// General settings view model to handle logic for general settings
    /// </summary>
    public class GeneralSettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Each edited value has a matching "Org" property that holds the last value loaded or
        /// saved successfully; the change checks compare against it.
        /// </summary>
        private string _inActiveMsgRetDays;
        private string _domainName;
        private string _groupName;
        private bool _isPayrollAutoDeploySelected;
        private bool _isFormVisible;
        private DelegateCommand _formLoadCompleteCommand;
        private DelegateCommand _revertCommand;
        private DelegateCommand _saveSettingsCommand;

        /// <summary>
        /// Inactive message retention days
        /// </summary>
        public string InActiveMsgRetDays
        {
            get
            {
                return _inActiveMsgRetDays;
            }
            set
            {
                _inActiveMsgRetDays = value;
                RaisePropertyChanged("InActiveMsgRetDays");
            }
        }

        /// <summary>
        /// Inactive message retention days (original)
        /// </summary>
        public string InActiveMsgRetDaysOrg
        {
            // Updated only on load or after a successful save, so a failed save leaves the field
            // counted as changed.
            get;
            set;
        }

        /// <summary>
        /// Domain name
        /// </summary>
        public string DomainName
        {
            get
            {
                return _domainName;
            }
            set
            {
                _domainName = value;
                RaisePropertyChanged("DomainName");
            }
        }

        /// <summary>
        /// Domain name (original)
        /// </summary>
        public string DomainNameOrg
        {
            get;
            set;
        }

        /// <summary>
        /// Group name
        /// </summary>
        public string GroupName
        {
            get
            {
                return _groupName;
            }
            set
            {
                _groupName = value;
                RaisePropertyChanged("GroupName");
            }
        }

        /// <summary>
        /// Group name (original)
        /// </summary>
        public string GroupNameOrg
        {
            get;
            set;
        }

        /// <summary>
        /// Payroll auto-deployment check toggle
        /// </summary>
        public bool IsPayrollAutoDeploySelected
        {
            get
            {
                return _isPayrollAutoDeploySelected;
            }
            set
            {
                _isPayrollAutoDeploySelected = value;
                RaisePropertyChanged("IsPayrollAutoDeploySelected");
            }
        }

        /// <summary>
        /// Payroll auto-deployment check toggle (original)
        /// </summary>
        public bool IsPayrollAutoDeploySelectedOrg
        {
            get;
            set;
        }

        /// <summary>
        /// Is the "General Settings" form to be visible (post-validation)
        /// </summary>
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

        #region Delegate Backs

        /// <summary>
        /// Form load command back
        /// </summary>
        public DelegateCommand FormLoadCompleteCommand
        {
            get
            {
                if (this._formLoadCompleteCommand == null)
                {
                    this._formLoadCompleteCommand = new DelegateCommand(this.FormLoadComplete);
                }
                return this._formLoadCompleteCommand;
            }
        }

        /// <summary>
        /// Revert button click command delegate back
        /// </summary>
        public DelegateCommand RevertCommand
        {
            get
            {
                if (this._revertCommand == null)
                {
                    this._revertCommand = new DelegateCommand(this.Revert);
                }
                return this._revertCommand;
            }
        }

        /// <summary>
        /// Save settings button click command delegate back
        /// </summary>
        public DelegateCommand SaveSettingsCommand
        {
            get
            {
                if (this._saveSettingsCommand == null)
                {
                    this._saveSettingsCommand = new DelegateCommand(this.SaveSettings);
                }
                return this._saveSettingsCommand;
            }
        }

        #endregion Delegate Backs

        /// <summary>
        /// Wire up progress bar call and form show post validation
        /// </summary>
        /// <param name="parameter">Parameter from controller when command is initiated</param>
        private void FormLoadComplete(object parameter)
        {
            IsFormVisible = false;

            DisplayProgressBar("Checking general settings.", true, false, (sender, e) => PageLoad());

            // The form is shown again after the load completes, whether or not the load succeeded.
            IsFormVisible = true;
        }

        /// <summary>
        /// Form validation before invokation of save method
        /// </summary>
        /// <param name="parameter">Parameter from controller when command is initiated</param>
        private void SaveSettings(object parameter)
        {
            // Nothing is validated or saved when no field differs from its original, so Save with
            // no edits does nothing and shows no message.
            if (HasFormChanged())
            {
                string errorMessage = string.Empty;
                // ValidateForm always runs all of its checks, so the message comes from the last
                // failing check.
                if (ValidateForm(out errorMessage))
                {
                    DisplayProgressBar("Saving settings.", true, false, (sender, e) => DoSave());
                }
                else
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() => DisplayMessage(errorMessage, true));
                }
            }
        }

        /// <summary>
        /// Save behaviour
        /// </summary>
        private void DoSave()
        {
            // Success starts as true so that the first group is attempted. Each group runs only
            // while every earlier group has succeeded.
            IMS.Messages.SimpleMessage result = new IMS.Messages.SimpleMessage { Success = true };
            try
            {
                IMS.Messages.SimpleMessage saveResult;
                IDataRepository server = DependencyFactory.Resolve<IDataRepository>();
                // Saves are made per group in a fixed order: retention days, then domain/group,
                // then payroll. A failure stops the later groups.
                if (result.Success && HasInActiveMsgRetDaysChanged())
                {
                    saveResult = server.SaveInactiveMsgRetDays(InActiveMsgRetDays);
                    result.Success = saveResult.Success;
                    if (saveResult.Success)
                    {
                        // The original is updated right after each successful group, so a later
                        // retry only resends the groups still pending.
                        InActiveMsgRetDaysOrg = InActiveMsgRetDays;
                    }
                    else
                    {
                        result.MessageText = saveResult.MessageText;
                    }
                }

                if (result.Success && (HasDomainNameChanged() || HasGroupNameChanged()))
                {
                    // Domain and group are always saved together, even when only one of them has
                    // changed.
                    saveResult = server.SaveDomainGroup(DomainName, GroupName);
                    result.Success = saveResult.Success;
                    if (saveResult.Success)
                    {
                        DomainNameOrg = DomainName;
                        GroupNameOrg = GroupName;
                    }
                    else
                    {
                        result.MessageText = saveResult.MessageText;
                    }
                }

                if (result.Success && HasIsPayrollAutoDeploySelectedChanged())
                {
                    saveResult = server.SavePayrollAutoDeploySetting(IsPayrollAutoDeploySelected);
                    result.Success = saveResult.Success;
                    if (saveResult.Success)
                    {
                        IsPayrollAutoDeploySelectedOrg = IsPayrollAutoDeploySelected;
                    }
                    else
                    {
                        result.MessageText = saveResult.MessageText;
                    }
                }

                if (result.Success)
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() => DisplayMessage("General settings saved.", false));
                }
                else
                {
                    // The message shown is the text from the first group that failed.
                    System.Windows.Application.Current.Dispatcher.Invoke(() => DisplayMessage(result.MessageText, true));
                }
            }
            catch (Exception ex)
            {
                // If its a specific error, we should close the application as the service is not 
                // returning the data we need to be able to run SAM
                if (ex.Message.ToLower().Contains("the server did not provide a meaningful reply") ||
                    ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
                {
                    // These two communication failures are reported, followed by exit code
                    // 59; any other exception is reported with its own message.
                    System.Windows.Application.Current.Dispatcher.Invoke(() => DisplayMessage("Unable to communicate with the Opera 3 SQL SE service. \r\nConsult with your Pegasus Opera administrator to ensure \r\nthe 'Pegasus Opera Service' is running and available." + '\n' + "Please try again once the service issue has been resolved.", true));
                    System.Windows.Application.Current.Dispatcher.Invoke(() => System.Windows.Application.Current.Shutdown(59));
                }
                else
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() => DisplayMessage(ex.Message, true));
                }
            }
        }

        /// <summary>
        /// Form load behaviour
        /// </summary>
        private void PageLoad()
        {
            try
            {
                IDataRepository server = DependencyFactory.Resolve<IDataRepository>();
                InActiveMsgRetDays = server.GetInactiveMsgRetDays();
                // Each original is captured straight after loading, so a freshly loaded form
                // counts as unchanged.
                InActiveMsgRetDaysOrg = InActiveMsgRetDays;
                IsPayrollAutoDeploySelected = server.GetPayrollAutoDeploySetting();
                IsPayrollAutoDeploySelectedOrg = IsPayrollAutoDeploySelected;
                string result = server.GetDomainGroup();
                // When no domain group is returned, the domain and group fields and their
                // originals keep their previous values (null on the first load).
                if (!string.IsNullOrEmpty(result))
                {
                    // The value is read as domain and group separated by a backslash, for example
                    // "CORP\\Admins" gives "CORP" and "Admins". Any parts after a second backslash
                    // are ignored.
                    string[] domainGroup = result.Split('\\');
                    DomainName = domainGroup[0];
                    GroupName = domainGroup[1];
                    DomainNameOrg = DomainName;
                    GroupNameOrg = GroupName;
                }
            }
            catch (Exception ex)
            {
                // If its a specific error, we should close the application as the service is not 
                // returning the data we need to be able to run SAM
                if (ex.Message.ToLower().Contains("the server did not provide a meaningful reply") ||
                    ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() => DisplayMessage("Unable to communicate with the Opera 3 SQL SE service. \r\nConsult with your Pegasus Opera administrator to ensure \r\nthe 'Pegasus Opera Service' is running and available." + '\n' + "Please try again once the service issue has been resolved.", true));
                    System.Windows.Application.Current.Dispatcher.Invoke(() => System.Windows.Application.Current.Shutdown(59));
                }
            }
        }

        /// <summary>
        /// Revert behaviour
        /// </summary>
        /// <param name="parameter">Parameter from controller when command is initiated</param>
        private void Revert(object parameter)
        {
            // Retention days and payroll are always restored. Domain and group are restored only
            // when both originals are present; otherwise the edited values stay.
            InActiveMsgRetDays = InActiveMsgRetDaysOrg;
            if (!string.IsNullOrEmpty(DomainNameOrg) && !string.IsNullOrEmpty(GroupNameOrg))
            {
                DomainName = DomainNameOrg;
                GroupName = GroupNameOrg;
            }
            IsPayrollAutoDeploySelected = IsPayrollAutoDeploySelectedOrg;
        }

        /// <summary>
        /// Form validation on save
        /// </summary>
        /// <param name="errorMessage">Resulting error message</param>
        /// <returns>Returns true if valid, returns false if invalid</returns>
        private bool ValidateForm(out string errorMessage)
        {
            errorMessage = string.Empty;
            bool returnValue = true;
            // The same validator as the binding rule is used here; passing null for the culture
            // means it is not considered.
            InActiveMessageRetentionDaysValidator iaRetDayValidator = new InActiveMessageRetentionDaysValidator();
            ValidationResult validationResult = iaRetDayValidator.Validate(InActiveMsgRetDays, null);
            if (!validationResult.IsValid)
            {
                returnValue = false;
                errorMessage = validationResult.ErrorContent.ToString();
            }
            // Domain and group must be given together or both left empty. An empty pair passes,
            // and a later check overwrites the message of an earlier one.
            if (!string.IsNullOrEmpty(DomainName) && string.IsNullOrEmpty(GroupName))
            {
                returnValue = false;
                errorMessage = "Group name must be provided";
            }
            if (!string.IsNullOrEmpty(GroupName) && string.IsNullOrEmpty(DomainName))
            {
                returnValue = false;
                errorMessage = "Domain name must be provided";
            }
            return returnValue;
        }

        /// <summary>
        /// Checks to see if the inactive message retention days has changed from the original
        /// </summary>
        /// <returns>Returns true if it has changed, returns false if it hasnt changed</returns>
        private bool HasInActiveMsgRetDaysChanged()
        {
            // A plain string comparison, so null and "" count as different and mark the form as
            // changed.
            return InActiveMsgRetDays != InActiveMsgRetDaysOrg;
        }

        /// <summary>
        /// Checks to see if the payroll auto-deployment check toggle has changed from the original
        /// </summary>
        /// <returns>Returns true if it has changed, returns false if it hasnt changed</returns>
        private bool HasIsPayrollAutoDeploySelectedChanged()
        {
            return IsPayrollAutoDeploySelected != IsPayrollAutoDeploySelectedOrg;
        }

        /// <summary>
        /// Checks to see if the domain name has changed from the original
        /// </summary>
        /// <returns>Returns true if it has changed, returns false if it hasnt changed</returns>
        private bool HasDomainNameChanged()
        {
            return DomainName != DomainNameOrg;
        }

        /// <summary>
        /// Checks to see if the group name has changed from the original
        /// </summary>
        /// <returns>Returns true if it has changed, returns false if it hasnt changed</returns>
        private bool HasGroupNameChanged()
        {
            return GroupName != GroupNameOrg;
        }

        /// <summary>
        /// Checks to see if the data on the form has changed at all
        /// </summary>
        /// <returns>Returns true if it has changed, returns false if it hasnt changed</returns>
        private bool HasFormChanged()
        {
            // This is true when any one field differs from its original. Only the groups that
            // actually changed are sent in DoSave.
            return HasInActiveMsgRetDaysChanged() || HasIsPayrollAutoDeploySelectedChanged() || HasDomainNameChanged() || HasGroupNameChanged();
        }
    }
}
