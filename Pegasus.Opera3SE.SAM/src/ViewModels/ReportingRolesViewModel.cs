/*
 * Lists the reporting roles and lets the user change which Opera users belong to the selected
 * role. FormLoadComplete and Undo show the list view and call DisplayAllRoles, which reloads the
 * roles and restores the earlier selection by name. EditRolesClicked switches to the edit view and
 * builds one RoleUsersEditModel per Opera user, ticking those already in the role. Save runs
 * DoSave through DisplayProgressBar. DoSave compares the ticks with the stored user-role maps and
 * sends only the additions and removals. The setters of SelectedRolesGridModelItem and
 * ShowEditRole both write EnableEditButton, so the order in which they are set decides whether the
 * button ends up enabled.
 */
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.Models;
using Pegasus.Opera3SE.SAM.ExtensionMethods;
using SharedComponent.SAM.InversionOfControl;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    public class ReportingRolesViewModel : ViewModelBase
    {
        #region private variables

        /// <summary>
        /// This starts as an empty item, not null, so the first DisplayAllRoles reads a null
        /// RoleModel, finds no earlier selection and selects the first role.
        /// </summary>
        private AllRolesModel.RoleModelItem _selectedRolesGridModelItem = new AllRolesModel.RoleModelItem();
        private ThreadObservableCollection<AllRolesModel.RoleModelItem> _rolesGridModelItemsData = new ThreadObservableCollection<AllRolesModel.RoleModelItem>();
        private ThreadObservableCollection<RoleUsersEditModel> _roleUsersEditModelList = new ThreadObservableCollection<RoleUsersEditModel>();

        private bool _isFormVisible;
        private bool _showAllRoles;
        private bool _showEditRole;
        /// <summary>
        /// This width is bound to the system column. FormLoadComplete sets it to 170, and
        /// EditRolesClicked sets it to 0 when there is only one system.
        /// </summary>
        private int _systemColWidth;
        private string _roleDetailsLabel;
        private bool _EnableEditButton;
        #endregion

        #region Public Properties
        public AllRolesModel.RoleModelItem SelectedRolesGridModelItem
        {
            get { return _selectedRolesGridModelItem; }
            set
            {
                _selectedRolesGridModelItem = value;
                // A selection enables the edit button and a null selection disables it. Any later
                // change to ShowEditRole overrides this.
                EnableEditButton = value != null ? true : false;
                RaisePropertyChanged(nameof(SelectedRolesGridModelItem));
            }
        }

        public ThreadObservableCollection<AllRolesModel.RoleModelItem> RolesGridModelItemsData
        {
            get { return _rolesGridModelItemsData; }
            set
            {
                _rolesGridModelItemsData = value;
                RaisePropertyChanged(nameof(RolesGridModelItemsData));
            }
        }

        public bool IsFormVisible
        {
            get { return _isFormVisible; }
            set
            {
                _isFormVisible = value;
                RaisePropertyChanged(nameof(IsFormVisible));
            }
        }

        public bool ShowAllRoles
        {
            get { return _showAllRoles; }
            set
            {
                _showAllRoles = value;
                RaisePropertyChanged(nameof(ShowAllRoles));
            }
        }

        public bool ShowEditRole
        {
            get { return _showEditRole; }
            set
            {
                _showEditRole = value;
                // Turning on the edit view enables the button, and leaving it disables the button
                // until a role is selected again.
                EnableEditButton = value == true ? true : false;
                RaisePropertyChanged(nameof(ShowEditRole));
            }
        }

        public ThreadObservableCollection<RoleUsersEditModel> RoleUsersEditModelList
        {
            get { return _roleUsersEditModelList; }
            set
            {
                _roleUsersEditModelList = value;
                RaisePropertyChanged(nameof(RoleUsersEditModelList));
            }
        }

        public int SystemColWidth
        {
            get { return _systemColWidth; }
            set
            {
                _systemColWidth = value;
                RaisePropertyChanged(nameof(SystemColWidth));
            }
        }
        public string RoleDetailsLabel
        {
            get { return _roleDetailsLabel; }
            set
            {
                _roleDetailsLabel = value;
                RaisePropertyChanged(nameof(RoleDetailsLabel));
            }
        }

        public bool EnableEditButton
        {
            get { return _EnableEditButton; }
            set
            {
                _EnableEditButton = value;
                RaisePropertyChanged(nameof(EnableEditButton));
            }
        }
        #endregion

        /// <summary>
        /// Commands are created on first access and cached, so every binding uses the same
        /// instance.
        /// </summary>
        private DelegateCommand _formLoadCompleteCommand;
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

        private DelegateCommand _editRolesCommand;

        public DelegateCommand EditRolesCommand
        {
            get
            {
                if (_editRolesCommand == null)
                {
                    _editRolesCommand = new DelegateCommand(EditRolesClicked);
                }
                return _editRolesCommand;
            }
        }
        private DelegateCommand _undoCommand;

        public DelegateCommand UndoCommand
        {
            get
            {
                if (_undoCommand == null)
                {
                    _undoCommand = new DelegateCommand(Undo);
                }
                return _undoCommand;
            }
        }

        private DelegateCommand _saveCommand;

        public DelegateCommand SaveCommand
        {
            get
            {
                if (_saveCommand == null)
                {
                    _saveCommand = new DelegateCommand(Save);
                }
                return _saveCommand;
            }
        }

        /// <summary>
        /// Rebuilds the role grid from the repository. It keeps only roles that are activated or
        /// still have at least one user, so an inactive role with a count of 0 is hidden.
        /// </summary>
        private void DisplayAllRoles()
        {
            try
            {
                // The earlier selection is remembered by role name, because the items are replaced
                // by new instances below.
                string wasSelected = (SelectedRolesGridModelItem?.RoleModel?.Name) ?? string.Empty;
                var dataRepository = DependencyFactory.Resolve<IDataRepository>();

                // Assigning a new collection raises a change notification, so the grid rebinds to
                // the new list.
                RolesGridModelItemsData = new ThreadObservableCollection<AllRolesModel.RoleModelItem>();
                RolesGridModelItemsData.Clear();

                AllRolesModel allRolesModel = dataRepository.GetAllRoles();

                if (allRolesModel != null)
                {
                    if (allRolesModel.RoleModelItemList != null && allRolesModel.RoleModelItemList.Count > 0)
                    {
                        var rolesList = allRolesModel.RoleModelItemList.Where(r => r.RoleModel.IsActivated || r.CountOfUsers > 0);

                        // Each role is copied field by field into a new item. The grid does not
                        // hold the objects that the repository returned.
                        foreach (AllRolesModel.RoleModelItem item in rolesList)
                        {
                            var roleModelItem = new AllRolesModel.RoleModelItem();
                            roleModelItem.RoleModel = item.RoleModel;
                            roleModelItem.CountOfUsers = item.CountOfUsers;
                            roleModelItem.RoleHasCompanyTables = item.RoleHasCompanyTables;
                            roleModelItem.RoleHasSystemTables = item.RoleHasSystemTables;
                            roleModelItem.RoleHasUserModel = item.RoleHasUserModel;
                            roleModelItem.RoleHasCompanyDataQueries = item.RoleHasCompanyDataQueries;
                            roleModelItem.RoleHasSystemDataQueries = item.RoleHasSystemDataQueries;
                            RolesGridModelItemsData.Add(roleModelItem);
                        }

                        if (RolesGridModelItemsData.Count > 0)
                        {
                            // With no earlier name the first role is selected. Otherwise the role
                            // with the same name is selected, and that name must still be in the
                            // filtered list.
                            if (wasSelected == string.Empty)
                                SelectedRolesGridModelItem = RolesGridModelItemsData.First();
                            else SelectedRolesGridModelItem = RolesGridModelItemsData.First(x => x.RoleModel.Name == wasSelected);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // As in the licence screen, only the two WCF communication errors are handled: a
                // message is shown and the application exits with code 59. Other exceptions are
                // caught and ignored.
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
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        Application.Current.Shutdown(59); // Error: 0x3B (59)	An unexpected network error occurred.
                    });
                }
            }
        }

        /// <summary>
        /// DoSave runs inside the DisplayProgressBar work delegate, which is why it shows its
        /// result through the dispatcher.
        /// </summary>
        private void Save(object parameter)
        {
            DisplayProgressBar("Saving Roles", true, false, (object sender, DoWorkEventArgs e) =>
            {
                DoSave();
            });
        }

        /// <summary>
        /// The result is a difference, not a full replacement. For example, a user who is ticked
        /// but has no map for this role is added, a user who is unticked but has a map is removed,
        /// and users whose tick matches the stored state produce no request.
        /// </summary>
        private void DoSave()
        {
            var dataRepository = DependencyFactory.Resolve<IDataRepository>();

            var selectAll = "all";
            string roleName = string.Empty;
            // Passing "all" with an empty role name fetches the user-role maps for every role. The
            // loop then filters them to the selected role.
            UserRolesMessage allUsers = dataRepository.GetUserAndRoles(selectAll, roleName);

            UserRolesMessage addUserRolesMessage = new UserRolesMessage();
            addUserRolesMessage.Action = "createuserrole";
            addUserRolesMessage.UserRolesMaps = new List<UserRolesMessage.UserRolesMap>();

            UserRolesMessage removeUserRolesMessage = new UserRolesMessage();
            removeUserRolesMessage.Action = "removeuserrole";
            removeUserRolesMessage.UserRolesMaps = new List<UserRolesMessage.UserRolesMap>();

            foreach (RoleUsersEditModel editedModel in RoleUsersEditModelList)
            {
                // Role names are compared after trimming, so padding on stored names does not stop
                // a match.
                var existingUser = allUsers.UserRolesMaps.Where(x => x.UserId == editedModel.UserModel.SystemUserId && x.Rolename.Trim() == (SelectedRolesGridModelItem.RoleModel.Name.Trim())).FirstOrDefault();
                var existingUserExists = true;

                // A map counts as existing only if the found entry has a non-empty Rolename.
                if (string.IsNullOrEmpty(existingUser.Rolename))
                    existingUserExists = false;

                if (editedModel.IsAssigned && !existingUserExists)
                {
                    UserRolesMessage.UserRolesMap user = new UserRolesMessage.UserRolesMap();
                    // A map id of 0 marks a new map, while a removal below carries the id of the
                    // existing map.
                    user.UserRoleMapId = 0;
                    user.Rolename = SelectedRolesGridModelItem.RoleModel.Name;
                    user.SystemId = editedModel.UserModel.SystemId;
                    user.User = editedModel.UserModel.SystemUser;
                    user.UserId = editedModel.UserModel.SystemUserId;
                    user.Username = editedModel.UserModel.SystemUsername;
                    user.WindowsDomainUser = editedModel.UserModel.WindowsLogon;
                    user.IsSQLServerRole = SelectedRolesGridModelItem.RoleModel.IsSQLServerRole;
                    addUserRolesMessage.UserRolesMaps.Add(user);
                }
                else if (!editedModel.IsAssigned && existingUserExists)
                {
                    UserRolesMessage.UserRolesMap user = new UserRolesMessage.UserRolesMap();
                    user.UserRoleMapId = existingUser.UserRoleMapId;
                    user.Rolename = SelectedRolesGridModelItem.RoleModel.Name;
                    user.SystemId = editedModel.UserModel.SystemId;
                    user.User = editedModel.UserModel.SystemUser;
                    user.UserId = editedModel.UserModel.SystemUserId;
                    user.Username = editedModel.UserModel.SystemUsername;
                    user.WindowsDomainUser = editedModel.UserModel.WindowsLogon;
                    user.IsSQLServerRole = SelectedRolesGridModelItem.RoleModel.IsSQLServerRole;
                    removeUserRolesMessage.UserRolesMaps.Add(user);
                }
            }
            // Additions are sent before removals. If both fail, the message from the removal is
            // the one shown, but either failure marks the save as failed.
            bool saveSuccess = true;
            string message = "Mapping for Users and Roles updated.";
            if (addUserRolesMessage.UserRolesMaps.Count > 0)
            {
                SimpleMessage relationResult = dataRepository.SaveUsersAndRoles(addUserRolesMessage);
                if (!relationResult.Success)
                {
                    saveSuccess = false;
                    message = relationResult.MessageText;
                }
            }
            if (removeUserRolesMessage.UserRolesMaps.Count > 0)
            {
                SimpleMessage relationResult = dataRepository.SaveUsersAndRoles(removeUserRolesMessage);
                if (!relationResult.Success)
                {
                    saveSuccess = false;
                    message = relationResult.MessageText;
                }
            }

            // The message is marshalled to the UI thread and shown as an error only when a request
            // failed.
            Application.Current.Dispatcher.Invoke(() =>
            {
                DisplayMessage(message, !saveSuccess);
            });
        }

        /// <summary>
        /// Undo drops any unsaved ticks by going back to the list view and reloading from the
        /// repository. Setting ShowEditRole to false disables the edit button, and the reload
        /// selects a role again, which enables it.
        /// </summary>
        private void Undo(object parameter)
        {
            ShowAllRoles = true;
            ShowEditRole = false;
            DisplayAllRoles();
        }
        /// <summary>
        /// The form is hidden while the flags and the default system column width are set, then
        /// shown again after DisplayProgressBar returns.
        /// </summary>
        private void FormLoadComplete(object parameter)
        {
            IsFormVisible = false;
            ShowAllRoles = true;
            ShowEditRole = false;
            SystemColWidth = 170;
            DisplayProgressBar("Checking reporting roles", true, false, (object sender, DoWorkEventArgs e) =>
            {
                DisplayAllRoles();
            });
            IsFormVisible = true;
        }

        /// <summary>
        /// Runs only when a named role is selected. The list is rebuilt from scratch on every
        /// click, so ticks from an earlier edit are not kept.
        /// </summary>
        private void EditRolesClicked(object parameter)
        {
            if (SelectedRolesGridModelItem != null && SelectedRolesGridModelItem.RoleModel != null
                && !String.IsNullOrEmpty(SelectedRolesGridModelItem.RoleModel.Name))
            {
                RoleUsersEditModelList = new ThreadObservableCollection<RoleUsersEditModel>();
                RoleUsersEditModelList.Clear();

                ShowAllRoles = false;
                ShowEditRole = true;

                var dataRepository = DependencyFactory.Resolve<IDataRepository>();
                // Users are sorted by SystemUser, so the edit grid lists them in that order.
                List<UserModel> allUsers = dataRepository.GetOperaUsers().OrderBy(s => s.SystemUser).ToList();
                List<OperaSystemMessage.OperaSystem> systemList = dataRepository.GetOperaSystems().ToList();

                RoleDetailsLabel = "Editing Role: " + SelectedRolesGridModelItem.RoleModel.Name + " | " + SelectedRolesGridModelItem.RoleModel.DisplayName + " ";
                // With only one Opera system the system column adds nothing, so its width is set
                // to 0.
                if (systemList.Count == 1)
                {
                    //Attempt to hide System Column
                    SystemColWidth = 0;
                }
                if (allUsers.Count > 0)
                {
                    foreach (var userModel in allUsers)
                    {

                        RoleUsersEditModel roleEditModel = new RoleUsersEditModel();
                        roleEditModel.UserModel = new UserModel();

                        // A user is ticked when the role's user list has the same SystemUserId.
                        // All other users start unticked.
                        if (SelectedRolesGridModelItem.RoleHasUserModel != null)
                        {
                            if (SelectedRolesGridModelItem.RoleHasUserModel.Any(x => x.SystemUserId == userModel.SystemUserId))
                            {
                                roleEditModel.IsAssigned = true;
                            }
                        }
                        // The system name is looked up by the user's SystemId in the list of
                        // systems fetched above.
                        var systemName = systemList.Where(x => x.Id == userModel.SystemId).FirstOrDefault().Description;
                        roleEditModel.UserModel.SystemId = userModel.SystemId;
                        roleEditModel.UserModel.SystemName = systemName;
                        roleEditModel.UserModel.SystemUser = userModel.SystemUser;
                        roleEditModel.UserModel.SystemUserId = userModel.SystemUserId;
                        roleEditModel.UserModel.SystemUsername = userModel.SystemUsername;
                        roleEditModel.UserModel.WindowsLogon = userModel.WindowsLogon;
                        // Cos is trimmed and then passed through the SortCharacters extension
                        // before it is shown.
                        roleEditModel.UserModel.Cos = userModel.Cos.Trim().SortCharacters();
                        RoleUsersEditModelList.Add(roleEditModel);
                    }
                }
            }
        }
    }
}
