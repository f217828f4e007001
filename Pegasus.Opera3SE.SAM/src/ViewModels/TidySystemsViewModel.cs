using SharedComponent.SAM.InversionOfControl;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Pegasus.OperaClientDLL;
using Pegasus.OperaClientDLL.Managed;
using Pegasus.Opera3SE.SAM.Common;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    /// <summary>
    /// Tidy systems view model to handle logic for tidying the systems
    /// </summary>
    public class TidySystemsViewModel : ViewModelBase
    {
        /// <summary>
        /// Visibility is cleared while the load runs and set again once it returns, so the form
        /// only appears after PageLoad has finished.
        /// </summary>
        private bool _isFormVisible;
        private bool _isClearInactiveMessages;
        private bool _isScheduled;
        private DateTime _dateOfSchedule;
        private string _buttonContent;
        /// <summary>
        /// Items are added and removed by CopyFromOriginal; the view binds to this collection.
        /// </summary>
        private ThreadObservableCollection<TidySystemItemModel> _tidySystemList = new ThreadObservableCollection<TidySystemItemModel>();
        private DelegateCommand _formLoadCompleteCommand;
        private DelegateCommand _revertCommand;
        private DelegateCommand _saveCommand;

        /// <summary>
        /// Is the "Tidy Systems" form to be visible (post-validation)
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

        /// <summary>
        /// Clear inactive messages
        /// </summary>
        public bool IsClearInactiveMessages
        {
            get
            {
                return _isClearInactiveMessages;
            }
            set
            {
                _isClearInactiveMessages = value;
                RaisePropertyChanged("IsClearInactiveMessages");
            }
        }

        /// <summary>
        /// Is a scheduled tasked
        /// </summary>
        public bool IsScheduled
        {
            get
            {
                return _isScheduled;
            }
            set
            {
                _isScheduled = value;
                RaisePropertyChanged("IsScheduled");
                // The button caption follows the schedule toggle, so this must run after the
                // backing field has been updated.
                ChangeButtonContent();
            }
        }

        /// <summary>
        /// Scheduled date
        /// </summary>
        public DateTime DateOfSchedule
        {
            get
            {
                return _dateOfSchedule;
            }
            set
            {
                _dateOfSchedule = value;
                RaisePropertyChanged("DateOfSchedule");
            }
        }

        /// <summary>
        /// Save or run button content
        /// </summary>
        public string ButtonContent
        {
            get
            {
                return _buttonContent;
            }
            set
            {
                _buttonContent = value;
                RaisePropertyChanged("ButtonContent");
            }
        }

        /// <summary>
        /// List of systems to tidy
        /// </summary>
        public ThreadObservableCollection<TidySystemItemModel> TidySystemList
        {
            get
            {
                return _tidySystemList;
            }
            set
            {
                _tidySystemList = value;
                RaisePropertyChanged("TidySystemList");
            }
        }

        /// <summary>
        /// Initial list of systems to tidy
        /// </summary>
        public List<TidySystemItemModel> TidySystemListOriginal
        {
            // Baseline list rebuilt from the service on each page load. Revert and
            // CopyFromOriginal copy from it, so it must be filled before either runs.
            get;
            set;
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
        /// Save or run button click command delegate back
        /// </summary>
        public DelegateCommand SaveCommand
        {
            get
            {
                if (this._saveCommand == null)
                {
                    this._saveCommand = new DelegateCommand(this.Save);
                }
                return this._saveCommand;
            }
        }

        #endregion Delegate Backs

        /// <summary>
        /// Wire up progress bar call and form show post validation
        /// </summary>
        /// <param name="parameter">Parameter from controller when command is initiated</param>
        private void FormLoadComplete(object parameter)
        {
            // The form stays hidden until PageLoad has run inside the progress bar call, then it
            // is shown.
            IsFormVisible = false;

            DisplayProgressBar("Checking systems", true, false, (sender, e) => PageLoad());

            // The caption is set directly because IsScheduled is not changed here, so
            // ChangeButtonContent does not run.
            ButtonContent = "Run";
            IsFormVisible = true;
        }

        /// <summary>
        /// Page load method
        /// </summary>
        private void PageLoad()
        {
            try
            {
                // A new list replaces any earlier baseline, so reloading never leaves duplicate
                // systems.
                TidySystemListOriginal = new List<TidySystemItemModel>();
                IEnumerable<IMS.Messages.OperaSystemMessage.OperaSystem> operaSystems = DependencyFactory.Resolve<IDataRepository>().GetOperaSystems();
                TidySystemListOriginal.Clear();
                foreach (var item in operaSystems)
                {
                    // The display name is the description followed by the id in brackets, for
                    // example "Main (3)".
                    TidySystemListOriginal.Add(new TidySystemItemModel
                    {
                        IsSelected = true,
                        SystemId = item.Id,
                        SystemName = string.Format("{0} ({1})", item.Description, item.Id)
                    });
                }
                // CopyFromOriginal adds every system unselected, so the IsSelected = true set on
                // the baseline items does not reach the visible list.
                CopyFromOriginal();
                IsClearInactiveMessages = true;
                // The default schedule is one minute ahead, so it passes the "not in the past"
                // check in ValidateForm if saved promptly.
                DateOfSchedule = DateTime.Now.AddMinutes(1);
            }
            catch (Exception ex)
            {
                // If its a specific error, we should close the application as the service is not 
                // returning the data we need to be able to run SAM
                if (ex.Message.ToLower().Contains("the server did not provide a meaningful reply") ||
                    ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
                {
                    // Only these two communication failures are reported; any other exception is
                    // swallowed and the form shows whatever was loaded before it.
                    System.Windows.Application.Current.Dispatcher.Invoke(() => DisplayMessage("Unable to communicate with the Opera 3 SQL SE service. \r\nConsult with your Pegasus Opera administrator to ensure \r\nthe 'Pegasus Opera Service' is running and available." + '\n' + "Please try again once the service issue has been resolved.", true));
                    // The application exits with code 59 once the message has been shown.
                    System.Windows.Application.Current.Dispatcher.Invoke(() => System.Windows.Application.Current.Shutdown(59));
                }
            }
        }

        /// <summary>
        /// Confirm to save or run tidy
        /// </summary>
        /// <param name="parameter">Parameter from controller when command is initiated</param>
        private void Save(object parameter)
        {
            string errorMessage = string.Empty;
            string companiesToTidy = string.Empty;
            string resultMessage;

            // Form validation
            if (ValidateForm(out errorMessage))
            {
                companiesToTidy = string.Empty;
                IDataRepository server = DependencyFactory.Resolve<IDataRepository>();
                SystemCompanyDetailsMessage result = new SystemCompanyDetailsMessage();
                // All systems and their companies are fetched once, then filtered locally for each
                // selected system.
                result = server.GetAllSystemsCompanies(true);

                // Gather the list of companies
                foreach (var selectedSystem in TidySystemList)
                {
                    if (selectedSystem.IsSelected)
                    {
                        // Fetch the database file details pertaining to the selected system id
                        SystemCompanyDetailsMessage.SystemDetailsModel systemDetails = result.SystemDetails.Where(x => x.SystemCode == selectedSystem.SystemId.ToString()).FirstOrDefault();
                        if (systemDetails != null)
                        {
                            // Fetch companies marked for deletion under the current system
                            IEnumerable<string> companyList = systemDetails.CompanyDetails.Where(x => x.State == "2")
                                                                            .Select(c => c.CompositeKey.Substring(1, 3));
                            if (companyList.Count() > 0)
                            {
                                // A comma separates each system's group of codes. For example,
                                // codes A01,A02 and B05 give "A01,A02,B05".
                                if (!string.IsNullOrEmpty(companiesToTidy))
                                {
                                    companiesToTidy += ",";
                                }
                                companiesToTidy += string.Join(",", companyList.ToArray());
                            }
                        }
                    }
                }

                // Resolve confirmation messages for form submit
                if (!IsScheduled)
                {
                    // An empty list still lets the tidy run; only the wording of the prompt
                    // changes.
                    if (!string.IsNullOrEmpty(companiesToTidy))
                    {
                        resultMessage = string.Format("System records marked for deletion will now be removed from the database. This may take some time, depending on the number of records that will be removed. Please make sure you have taken a backup. The following companies have been marked for deletion ({0}). Continue?", companiesToTidy);
                    }
                    else
                    {
                        resultMessage = "System records marked for deletion will now be removed from the database. This may take some time, depending on the number of records that will be removed. Please make sure you have taken a backup. Continue?";
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(companiesToTidy))
                    {
                        resultMessage = string.Format("System records marked for deletion will be removed from the database at the scheduled time. Please make sure you have taken a backup. The following companies have been marked for deletion ({0}). Continue?", companiesToTidy);
                    }
                    else
                    {
                        resultMessage = "System records marked for deletion will be removed from the database at the scheduled time. Please make sure you have taken a backup. Continue?";
                    }
                }

                // Confirm to continue tidy process
                if (DisplayMessagePromptYesNo(resultMessage))
                {
                    // Nothing is sent to the service unless the user answers Yes.
                    DisplayProgressBar("Tidying systems", true, false, (sender, e) => DoSave());
                }
            }
            else
            {
                // The message is marshalled to the UI dispatcher, as in the other message calls.
                System.Windows.Application.Current.Dispatcher.Invoke(() => DisplayMessage(errorMessage, true));
            }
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

            // At least one system already to tidy
            if (!TidySystemList.Any(x => x.IsSelected))
            {
                returnValue = false;
                errorMessage = "At least one system must be selected for Tidy system.";
            }

            // Scheduling must be in the future
            if (returnValue && IsScheduled && DateOfSchedule < DateTime.Now)
            {
                returnValue = false;
                errorMessage = "The scheduling details cannot be in the past.";
            }

            // Inactive message retention days must not be null or empty if user chooses to "Clear Inactive User Messages".
            if (returnValue && IsClearInactiveMessages && string.IsNullOrEmpty(DependencyFactory.Resolve<IDataRepository>().GetInactiveMsgRetDays()))
            {
                returnValue = false;
                errorMessage = "Retention days must be set to perform clear inactive messages.";
            }

            return returnValue;
        }

        /// <summary>
        /// Revert behaviour
        /// </summary>
        /// <param name="parameter">Parameter from controller when command is initiated</param>
        private void Revert(object parameter)
        {
            // After a revert, no system is selected and clearing inactive messages is on. Setting
            // IsScheduled also puts the caption back to "Run".
            CopyFromOriginal();
            IsClearInactiveMessages = true;
            IsScheduled = false;
        }

        /// <summary>
        /// Wipes current list of systems and copies a fresh list from the original
        /// </summary>
        private void CopyFromOriginal()
        {
            // New item objects are created, so ticking a row never changes the baseline list.
            TidySystemList.Clear();
            foreach (var tidySystem in TidySystemListOriginal)
            {
                TidySystemList.Add(new TidySystemItemModel
                {
                    IsSelected = false,
                    SystemId = tidySystem.SystemId,
                    SystemName = tidySystem.SystemName
                });
            }
        }

        /// <summary>
        /// Save behaviour
        /// </summary>
        private void DoSave()
        {
            try
            {
                IDataRepository server = DependencyFactory.Resolve<IDataRepository>();
                List<string> systemIds = new List<string>();
                foreach (TidySystemItemModel item in TidySystemList)
                {
                    if (item.IsSelected)
                    {
                        systemIds.Add(item.SystemId.ToString());
                    }
                }
                // Format is the comma-separated system ids, then "|", then the clear flag as
                // "True" or "False". For example, systems 3 and 7 with clearing on give
                // "3,7|True".
                string tidyParameters = string.Join(",", systemIds.ToArray()) + '|' + IsClearInactiveMessages.ToString();
                // A handler is added on every save. If the resolved repository is the same
                // instance each time, repeated saves add duplicate handlers and progress is
                // reported more than once.
                server.ProgressEventHandler += new ProgressReceivedHandler(Client_ProgressReceived);
                // When IsScheduled is false, DateOfSchedule is still passed; it is the service
                // that decides whether to use it.
                SimpleMessage result = server.TidySystem(tidyParameters, IsScheduled, DateOfSchedule);
                // A failed result is shown as an error message, a successful one as information.
                System.Windows.Application.Current.Dispatcher.Invoke(() => DisplayMessage(result.MessageText, !result.Success));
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
                else
                {
                    System.Windows.Application.Current.Dispatcher.Invoke(() => DisplayMessage(ex.Message, true));
                }
            }
        }

        /// <summary>
        /// Change button content, either Save or Run text
        /// </summary>
        private void ChangeButtonContent()
        {
            if (_isScheduled)
            {
                ButtonContent = "Save";
            }
            else
            {
                ButtonContent = "Run";
            }
        }

        /// <summary>
        /// Method to report the progress of Tidy System via ClientDLL
        /// </summary>
        /// <param name="e">Progress details</param>
        private void Client_ProgressReceived(ProgressEventArgs e)
        {
            // Progress without message text is ignored. Updates are marshalled to the UI thread
            // because the event may arrive on another thread.
            if (e != null && e.Message != null && !string.IsNullOrEmpty(e.Message.MessageText1))
            {
                System.Windows.Application.Current.Dispatcher.Invoke(() => ReportProgress(e));
            }
        }
    }
}
