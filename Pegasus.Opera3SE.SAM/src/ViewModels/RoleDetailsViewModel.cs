/*
 * Backs a role details window that shows a title and one selected role item, and closes that
 * window through CloseCommand, re-enabling the main window as it does so.
 */
using System.Windows;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.Models;
using SharedComponent.SAM.InversionOfControl;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    public class RoleDetailsViewModel : ViewModelBase
    {
        private string _windowTitle = string.Empty;
        public string WindowTitle
        {
            get { return _windowTitle; }
            set
            {
                _windowTitle = value;
                RaisePropertyChanged("WindowTitle");
            }
        }

        /// <summary>
        /// Once true, later Close calls only re-enable the main window and close nothing.
        /// </summary>
        public bool IsClosed { get; private set; }

        /// <summary>
        /// Starts as an empty item so bindings have an object before a role is assigned.
        /// </summary>
        private AllRolesModel.RoleModelItem _selectedRolesGridModelItem = new AllRolesModel.RoleModelItem();
        /// <summary>
        /// Selected rolse grid model item.
        /// </summary>
        public AllRolesModel.RoleModelItem SelectedRolesGridModelItem
        {
            get { return _selectedRolesGridModelItem; }
            set
            {
                _selectedRolesGridModelItem = value;
                RaisePropertyChanged("SelectedRolesGridModelItem");
            }
        }

        /// <summary>
        /// close command
        /// </summary>
        private DelegateCommand _closeCommand;
        public DelegateCommand CloseCommand
        {
            get
            {
                if (_closeCommand == null) _closeCommand = new DelegateCommand(Close);
                return _closeCommand;
            }           
        }

        /// <summary>
        /// The main window is re-enabled first, then the first window whose DataContext is this
        /// view model is closed; IsClosed stops a second invocation from closing another window
        /// bound to this instance.
        /// </summary>
        private void Close(object parameter)
        {
            Application.Current.MainWindow.IsEnabled = true;
            foreach (Window window in Application.Current.Windows)
            {
                if (window.DataContext == this && IsClosed == false)
                {
                    window.Close();
                    IsClosed = true;
                    return;
                }
            }
        }
    }
}
