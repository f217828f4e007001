/*
 * Shows scheduled tasks from the data repository in a grid and lets the user delete one task or
 * all non-recurring ones. The form-load command starts a progress bar whose callback sets
 * IsAllScheduled to true, and that setter triggers ReLoadPage. ReLoadPage replaces Data, fetches
 * the task list as text, parses each row into a ScheduleMaintModel and selects the first row. Both
 * delete commands ask for confirmation, call DeleteTask, report the result on the UI thread and
 * then reload, so Data and SelectedRow always reflect the latest fetch.
 */
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.Models;
using SharedComponent.SAM.InversionOfControl;
using System;
using System.ComponentModel;
using System.Windows;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    /// <summary>
    /// View model for schedule editor
    /// </summary>
    public class ScheduleEditorViewModel : ViewModelBase
    {
        #region Private variables

        /// <summary>
        /// Initialized so the grid has a collection to bind to before the first load; ReLoadPage
        /// swaps in a new instance rather than refilling this one.
        /// </summary>
        private ThreadObservableCollection<ScheduleMaintModel> _data = new ThreadObservableCollection<ScheduleMaintModel>();

        /// <summary>
        /// Target of the delete-single command; ReLoadPage points it at the first parsed row.
        /// </summary>
        private ScheduleMaintModel _selectedRow;

        /// <summary>
        /// Passed straight to GetTaskList to choose which tasks are fetched.
        /// </summary>
        private bool _isAllScheduled;

        private DelegateCommand _formLoadCompleteCommand;

        private DelegateCommand _deleteSingleCommand;

        private DelegateCommand _deleteAllCommand;

        #endregion Private variables

        #region Properties

        /// <summary>
        /// Gets or sets the datagrid collection
        /// </summary>
        public ThreadObservableCollection<ScheduleMaintModel> Data
        {
            get
            {
                return _data;
            }

            set
            {
                // Raising the change lets the view rebind to the new instance that ReLoadPage
                // assigns.
                _data = value;
                RaisePropertyChanged("Data");
            }
        }

        /// <summary>
        /// Gets or sets the selected Row
        /// </summary>
        public ScheduleMaintModel SelectedRow
        {
            get
            {
                return _selectedRow;
            }

            set
            {
                _selectedRow = value;
                RaisePropertyChanged("SelectedRow");
            }
        }

        /// <summary>
        /// Gets or sets if user wants all scheduled 
        /// </summary>
        public bool IsAllScheduled
        {
            get
            {
                return _isAllScheduled;
            }

            // Every assignment, even of the same value, runs a full reload from the repository, so
            // setting this is how the grid gets refreshed.
            set
            {
                _isAllScheduled = value;
                RaisePropertyChanged("IsAllScheduled");
                ReLoadPage();
            }
        }

        /// <summary>
        /// All three command properties create their command on first read and cache it, so the
        /// view always binds to the same instance.
        /// </summary>
        public DelegateCommand FormLoadCompleteCommand
        {
            get
            {
                if (_formLoadCompleteCommand == null)
                    _formLoadCompleteCommand = new DelegateCommand(FormLoadComplete);

                return _formLoadCompleteCommand;
            }
        }


        public DelegateCommand DeleteSingleCommand
        {
            get
            {
                if (_deleteSingleCommand == null)
                    _deleteSingleCommand = new DelegateCommand(DeleteSingle);

                return _deleteSingleCommand;
            }
        }

        public DelegateCommand DeleteAllCommand
        {
            get
            {
                if (_deleteAllCommand == null)
                    _deleteAllCommand = new DelegateCommand(DeleteAll);

                return _deleteAllCommand;
            }
        }

        #endregion Properties

        #region Event Handles

        /// <summary>
        /// Fired when the user opens the form
        /// </summary>
        /// <param name="parameter"></param>
        private void FormLoadComplete(object parameter)
        {
            // The callback sets IsAllScheduled, which through its setter performs the first load
            // with the flag set to true.
            DisplayProgressBar("Checking task schedule", false, false, (sender, e) =>
            {
                IsAllScheduled = true;
            });
        }

        #endregion Event Handles

        #region Methods

        /// <summary>
        /// Method to re-populate the grid with the latest scheduled tasks
        /// </summary>
        private void ReLoadPage()
        {
            try
            {
                // A fresh empty collection is assigned first, so a failed fetch leaves the grid
                // empty instead of showing stale rows.
                Data = new ThreadObservableCollection<ScheduleMaintModel>();
                Data.Clear();

                IDataRepository IoCDataRepository = DependencyFactory.Resolve<IDataRepository>();

                // The result text holds one task per line, with fields separated by '~' in the
                // order listed below.
                SimpleMessage getTasksMessage = IoCDataRepository.GetTaskList(_isAllScheduled);

                // On failure or empty text the grid stays empty and SelectedRow keeps whatever it
                // held before.
                if (getTasksMessage.Success && !string.IsNullOrEmpty(getTasksMessage.MessageText))
                {
                    // StringSplitOptions.None keeps empty lines; an empty line fails int.Parse on
                    // field 0 and is dropped by the catch below.
                    foreach (string taskRow in getTasksMessage.MessageText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None))
                    {
                        // Any error in one row, such as too few fields, a non-numeric plan id or
                        // an unparsable date, skips only that row and parsing continues.
                        try
                        {
                            string[] taskRowArray = taskRow.Split('~');

                            // 0 - PlanId
                            // 1 - Schedule Status
                            // 2 - Schedule Name
                            // 3 - Command
                            // 4 - Schedule Description
                            // 5 - User Name
                            // 6 - Pegasus System
                            // 7 - Last Processed Date
                            // 8 - Created Date
                            // 9 - Reoccurring Info
                            // 10 - Plan Id
                            // 11 - Progress

                            var newData = new ScheduleMaintModel()
                            {
                                PlanId = int.Parse(taskRowArray[0]),
                                CommandName = taskRowArray[3],
                                Created = DateTime.Parse(taskRowArray[8]),
                                Description = "Description : " + Environment.NewLine + taskRowArray[4],
                                LastStatus = string.Empty
                            };

                            // Status is matched case-insensitively: "F" or "f" gives Fail, "P" or
                            // "p" gives Pass, and anything else leaves LastStatus empty.
                            if (!string.IsNullOrEmpty(taskRowArray[1]) && (taskRowArray[1].ToLower() == "f"))
                            {
                                newData.LastStatus = "Fail";
                            }
                            else if (!string.IsNullOrEmpty(taskRowArray[1]) && (taskRowArray[1].ToLower() == "p"))
                            {
                                newData.LastStatus = "Pass";
                            }

                            newData.LastWhen = taskRowArray[7];
                            newData.PlanName = taskRowArray[2];
                            newData.System = taskRowArray[6];
                            newData.UserName = taskRowArray[5];
                            // Details starts with this label, and each stage from field 11 is
                            // appended after it on its own line.
                            newData.Details = "Details : ";
                            newData.Schedule = "Schedule : " + Environment.NewLine + taskRowArray[9];
                            newData.PlanUniqueId = "Plan Id : " + Environment.NewLine + taskRowArray[10];

                            // Stages are '#'-separated and empty ones are ignored; for example
                            // "a##b" yields "Details : " followed by lines "a" and "b".
                            foreach (var stageItem in taskRowArray[11].Split('#'))
                            {
                                if (!string.IsNullOrEmpty(stageItem))
                                {
                                    newData.Details = newData.Details + Environment.NewLine + stageItem;
                                }
                            }

                            Data.Add(newData);
                        }
                        catch
                        {

                        }
                    }

                    // Selecting the first row gives delete-single a target right after every
                    // successful reload.
                    if (Data.Count > 0)
                    {
                        SelectedRow = Data[0];
                    }
                }
            }
            catch (Exception ex)
            {
                // Only these two communication-failure messages are handled, compared in lower
                // case; any other exception is swallowed and the grid keeps the empty collection
                // assigned above.
                if (ex.Message.ToLower().Contains("the server did not provide a meaningful reply")
                    || ex.Message.ToLower().Contains("the communication object, system.servicemodel.channels.servicechannel, cannot be used for communication because it is in the faulted state"))
                {
                    // Dispatcher.Invoke is synchronous, so the message call finishes on the UI
                    // thread before the separate shutdown call with exit code 59 is made.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        DisplayMessage("Unable to communicate with the Opera 3 SQL SE service. \r\nConsult with your Pegasus Opera administrator to ensure \r\nthe 'Pegasus Opera Service' is running and available.\nPlease try again once the service issue has been resolved.", true);
                    }));
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        Application.Current.Shutdown(59);
                    }));
                }
            }
        }

        /// <summary>
        /// Fired when user wants to delete a single task
        /// </summary>
        /// <param name="parameter"></param>
        private void DeleteSingle(object parameter)
        {
            bool isReoccurring = false;
            string confirmDeleteMessage = string.Empty;

            if ((SelectedRow != null))
            {
                // A task counts as recurring unless its Schedule text contains "asap" or "single";
                // the check is case-sensitive and runs on the text with the "Schedule : " prefix
                // that ReLoadPage adds.
                if (!SelectedRow.Schedule.Contains("asap")
                    && !SelectedRow.Schedule.Contains("single"))
                {
                    isReoccurring = true;
                }


                if (isReoccurring)
                {
                    confirmDeleteMessage = "Are you sure you want to delete this reoccurring task?";
                }
                else
                {
                    confirmDeleteMessage = "Are you sure you want to delete this task?";
                }

                if (DisplayMessagePromptYesNo(confirmDeleteMessage))
                {
                    IDataRepository IoCDataRepository = DependencyFactory.Resolve<IDataRepository>();
                    // The row's PlanId is sent, which ReLoadPage parsed from field 0.
                    SimpleMessage deleteResult = IoCDataRepository.DeleteTask(SelectedRow.PlanId);
                    if (!deleteResult.Success)
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            DisplayMessage(deleteResult.MessageText, true);
                        }));
                    }
                    else
                    {
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            // SelectedRow is read here, before ReLoadPage replaces it, so the name
                            // shown is that of the deleted task.
                            DisplayMessage(string.Format(Constants.DeleteTaskCompleted, SelectedRow.PlanName), false);
                        }));
                    }

                    // Reloads whether or not the delete succeeded, so the grid matches the
                    // repository either way and the selection moves to the first row.
                    ReLoadPage();
                }
            }
        }


        /// <summary>
        /// Fired when user wants to delete all non reoccurring tasks
        /// </summary>
        /// <param name="parameter"></param>
        private void DeleteAll(object parameter)
        {
            string confirmDeleteMessage = string.Empty;

            // Unlike DeleteSingle, no row needs to be selected.
            confirmDeleteMessage = "Are you sure you want to delete all non reoccurring scheduled tasks?";

            if (DisplayMessagePromptYesNo(confirmDeleteMessage))
            {
                IDataRepository IoCDataRepository = DependencyFactory.Resolve<IDataRepository>();
                // DeleteTask receives 0 instead of a row's PlanId; the prompt above describes the
                // effect as deleting all non-recurring scheduled tasks.
                SimpleMessage deleteResult = IoCDataRepository.DeleteTask(0);
                if (!deleteResult.Success)
                {
                    // Failure text from the repository is shown as given, flagged as an error.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        DisplayMessage(deleteResult.MessageText, true);
                    }));
                }
                else
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        DisplayMessage(Constants.DeleteAllTasksCompleted, false);
                    }));
                }

                // Reloads after either outcome, which also resets SelectedRow to the first
                // remaining row.
                ReLoadPage();
            }
        }

        #endregion Methods
    }
}
