/*
 * Drives the main window. On construction it reads the configuration tree, hides the nodes the
 * current user's role may not see, and wraps the result in NodeViewModel objects for the tree
 * view. If activation is not valid, it opens the activation page and disables the tree. Clicking a
 * tree node builds a fresh page view model by class name through reflection and puts it in
 * SelectedViewModel for the window to show. The object tree editor is handed this instance and
 * calls Reload after saving, which re-reads and re-filters the tree the same way as at startup.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.Models;
using Pegasus.Opera3SE.SAM.Service;
using Pegasus.Opera3SE.SAM.Views;
using SharedComponent.SAM.Interface;
using SharedComponent.SAM.InversionOfControl;
using SharedComponent.SAM.Messaging;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    public class MainViewModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// Holds the single root node view model. It is assigned only by FilterMenuTree, so it
        /// stays null until a non-empty role has been filtered.
        /// </summary>
        private ObservableCollection<NodeViewModel> _firstGeneration;
        private NodeViewModel _rootNode;

        /// <summary>
        /// The page view model currently shown. Every successful navigation replaces it with a new
        /// instance.
        /// </summary>
        private object selectedViewModel;
        private bool _isDefaultEmailSet;
        private DelegateCommand _changePasswordCommand;
        private DelegateCommand _windowCloseCommand;
        private DelegateCommand _customizeObjectTreeCommand;
        private DelegateCommand _navigateToPageCommand;
        private DelegateCommand _helpCommand;
        private DelegateCommand _aboutCommand;
        private DelegateCommand _exitCommand;
        #endregion

        #region Public Properties
        public ObservableCollection<NodeViewModel> FirstGeneration
        {
            get => _firstGeneration;
            set
            {
                _firstGeneration = value;
                RaisePropertyChanged("FirstGeneration");
            }
        }

        public object SelectedViewModel
        {
            get => selectedViewModel;
            set
            {
                selectedViewModel = value;
                RaisePropertyChanged("SelectedViewModel");
            }
        }

        public bool IsDefaultEmailSet
        {
            get => _isDefaultEmailSet;
            set
            {
                _isDefaultEmailSet = value;
                RaisePropertyChanged("IsDefaultEmailSet");
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Each command property builds its DelegateCommand on first read and returns the cached
        /// one after that, so every binding shares one instance.
        /// </summary>
        public DelegateCommand ChangePasswordCommand
        {
            get
            {
                if (_changePasswordCommand == null)
                    _changePasswordCommand = new DelegateCommand(ChangePasswordView);

                return _changePasswordCommand;
            }
        }

        public DelegateCommand WindowCloseCommand
        {
            get
            {
                if (_windowCloseCommand == null)
                    _windowCloseCommand = new DelegateCommand(MainWindowClose);

                return _windowCloseCommand;
            }
        }

        public DelegateCommand CustomizeObjectTreeCommand
        {
            get
            {
                if (_customizeObjectTreeCommand == null)
                    _customizeObjectTreeCommand = new DelegateCommand(CustomizeObjectTree);

                return _customizeObjectTreeCommand;
            }
        }

        public DelegateCommand NavigateToPageCommand
        {
            get
            {
                if (_navigateToPageCommand == null)
                    _navigateToPageCommand = new DelegateCommand(Navigate);

                return _navigateToPageCommand;
            }
        }

        public DelegateCommand HelpCommand
        {
            get
            {
                if (_helpCommand == null)
                    _helpCommand = new DelegateCommand(Help);

                return _helpCommand;
            }
        }

        public DelegateCommand AboutCommand
        {
            get
            {
                if (_aboutCommand == null)
                    _aboutCommand = new DelegateCommand(About);

                return _aboutCommand;
            }
        }

        public DelegateCommand ExitCommand
        {
            get
            {
                if (_exitCommand == null)
                    _exitCommand = new DelegateCommand(Exit);

                return _exitCommand;
            }
        }
        #endregion

        public MainViewModel()
        {
            NodeModel configModel = Repository.ReadConfigXMLFile(false);
            IDataRepository dataRepositoryController = DependencyFactory.Resolve<IDataRepository>();
            // The role is read before the tree is built because FilterMenuTree sets Show on the
            // models, and each NodeViewModel copies Show only when it is constructed. Filtering
            // after wrapping would not reach the tree.
            string sUserRole = dataRepositoryController.GetSAMUserRole();
            // Filter the menu tree based on users
            this.FilterMenuTree(configModel, sUserRole);
            // When activation is not valid, the activation page is shown and the tree is disabled
            // so no other page can be picked. Otherwise the tree is enabled explicitly.
            if (!dataRepositoryController.CheckActivationIsValid())
            {
                this.NavigateToActivation();
                TreeViewStateManager.SetTreeIsEnabled(false);
            }
            else
            {
                TreeViewStateManager.SetTreeIsEnabled(true);
            }
        }

        #region private methods
        /// <summary>
        /// With a null or empty role nothing is assigned, FirstGeneration stays null and the tree
        /// stays empty; NavigateToActivation then selects no node.
        /// </summary>
        private void FilterMenuTree(NodeModel rootNode, string samUserRole)
        {
            IDataRepository dataRepositoryController = DependencyFactory.Resolve<IDataRepository>();
            if (!string.IsNullOrEmpty(samUserRole))
            {
                // The models are flagged before they are wrapped. The FirstGeneration setter is
                // bypassed here, so no change notification is raised until a caller assigns the
                // property, as Reload does.
                this.SetChildNode(rootNode, samUserRole);
                _rootNode = new NodeViewModel(rootNode);
                _firstGeneration = new ObservableCollection<NodeViewModel>(
                 new[] { _rootNode });
            }
        }

        /// <summary>
        /// Walks the model tree depth first and sets Show to false on nodes whose Roles do not
        /// include the role. It never sets Show back to true. A node with children and empty Roles
        /// stays shown, and its children are checked whatever happens to it. Roles.Contains is a
        /// substring test: role "Admin" against Roles "Administrator" counts as a match, so that
        /// node stays shown.
        /// </summary>
        private void SetChildNode(NodeModel rootNode, string samUserRole)
        {
            // Exception is help. Whose child node never has roles. In this case rootNode showing true always but
            // childnode not displayed on treeview
            if (rootNode.Children.Count > 0)
            {
                if (!string.IsNullOrEmpty(rootNode.Roles) && !rootNode.Roles.Contains(samUserRole))
                {
                    rootNode.Show = false;
                }
                foreach (var childNode in rootNode.Children)
                {
                    this.SetChildNode(childNode, samUserRole);
                }
            }
            else if (!rootNode.Roles.Contains(samUserRole) && rootNode.Name.ToLower() != "help")
            {
                // A leaf is hidden unless its Roles contains the role. A leaf named help in any
                // letter case is exempt, which keeps the Help entry visible for every user.
                rootNode.Show = false;
            }
        }
        #endregion

        #region CommandActions
        /// <summary>
        /// Display the Change Password View
        /// <summary>
        private void ChangePasswordView(object parameter)
        {
            foreach (Window item in Application.Current.Windows)
            {
                // Only the first window whose Name is mainwindow, in any case, is disabled. The
                // password window is then shown with Show, which does not block this call.
                if (item.Name.ToLower() == "mainwindow")
                {
                    item.IsEnabled = false;
                    break;
                }
            }
            ChangePasswordContainer samWindow = new ChangePasswordContainer();

            samWindow.Show();
        }

        /// <summary>
        /// Main Window close action
        /// <summary>
        private void MainWindowClose(object parameter)
        {
            Utility.ShutDown();
        }

        /// <summary>
        /// Display the Object Tree View
        /// <summary>
        private void CustomizeObjectTree(object parameter)
        {
            // Passes this instance so that the editor can call Reload after it saves the
            // configuration.
            Utility.DisplayView(new ConfigObjectTreeViewModel(this));
        }

        private void Navigate(object parameter)
        {
            if (parameter == null)
            {
                return;
            }

            NodeViewModel nvm = parameter as NodeViewModel;
            // The node's ViewModel text is a class name in this namespace. A name that does not
            // resolve leaves the current page unchanged.
            Type type = Type.GetType("Pegasus.Opera3SE.SAM.ViewModels." + nvm.Node.ViewModel);

            if (type == null)
            {
                return;
            }

            // A new instance is created even when the same node is clicked again, so page state is
            // not kept between visits.
            object obj = Activator.CreateInstance(type);
            if (SelectedViewModel != null)
            {
                Type previousViewModelType = SelectedViewModel.GetType();
                // Runs before SelectedViewModel changes, so the outgoing page type can still be
                // compared with the new one.
                this.ClearRegisteredCallback(previousViewModelType, type);
            }
            SelectedViewModel = obj;
            this.DoHelpCheck(nvm);
        }

        private void NavigateToActivation()
        {
            Type type = Type.GetType("Pegasus.Opera3SE.SAM.ViewModels.ActivationSettingsViewModel");

            if (type == null)
            {
                return;
            }

            object obj = Activator.CreateInstance(type);

            SelectedViewModel = obj;

            // Searches only below the root node, depth first, for a node named Activation and
            // selects it so the tree highlights the page just shown. With no tree, nothing is
            // selected.
            NodeViewModel nvm = FirstGeneration == null ? null : GetChildNode(FirstGeneration.FirstOrDefault().Children, "Activation");

            if (nvm != null)
            {
                nvm.IsSelected = true;
            }
        }

        /// <summary>
        /// Returns the first node whose Name equals nodeName exactly, checking each item before its
        /// descendants. For root children [Settings[Activation], Activation], the nested node under
        /// Settings is found first. Returns null when nothing matches or the list is empty.
        /// </summary>
        private NodeViewModel GetChildNode(ObservableCollection<NodeViewModel> children, string nodeName)
        {
            foreach (NodeViewModel item in children)
            {
                if (item.Name == nodeName)
                {
                    return item;
                }
                else if (item.Children.Count > 0)
                {
                    NodeViewModel nvm = this.GetChildNode(item.Children, nodeName);
                    if (nvm != null)
                    {
                        return nvm;
                    }
                }
            }
            return null;
        }

        private void DoHelpCheck(NodeViewModel nvm)
        {
            // The match here is case sensitive, unlike the help exemption in SetChildNode, which
            // ignores case.
            if (nvm.Name == "Help")
            {
                Utility.ShowHelp();
                nvm.IsSelected = false;
            }
        }

        private void ClearRegisteredCallback(Type typePreviousViewModel, Type typeClickedNodeViewModel)
        {
            // The log update subscription is dropped only when leaving EventLogViewModel for a
            // page of a different type. Types are compared by their simple Name.
            if (typePreviousViewModel.Name != typeClickedNodeViewModel.Name && typePreviousViewModel.Name == "EventLogViewModel")
            {
                DependencyFactory.Resolve<IController>().Messenger.DeRegister(MessageTypes.LOGUPDATED, (Action<Message>)DeRegistered);
            }
        }

        private void Help(object parameter)
        {
            Utility.ShowHelp();
        }

        private void About(object parameter)
        {
            string message = string.Empty;
                // The version line is filled at run time from Utility.GetProductVersion, so the
                // dialog follows the installed build.
                message = "Pegasus Opera 3 SQL Server Edition\nServer Administration & Monitoring (SAM) utility\n" +
                    "Version " + Utility.GetProductVersion() + "\n" +
                    "© Pegasus Software (a trading name of Dorveren (United Kingdom) Limited). All rights reserved.\n" +
                    "Portions © Microsoft Corporation";
            this.DisplayMessage(message, false);
        }

        private void Exit(object parameter)
        {
            // Shuts down through the application directly, whereas the window close command goes
            // through Utility.ShutDown.
            Application.Current.Shutdown();
        }
        #endregion
        /// <summary>
        /// Handler passed to DeRegister for LOGUPDATED messages; its body is empty.
        /// </summary>
        private void DeRegistered(Message message)
        {
        }
        /// <summary>
        /// Clears the old collection first so anything still bound to it empties, then sets a new
        /// one so the view rebinds. This rebuild applies the role filter used at startup.
        /// </summary>
        public void Reload()
        {
            _firstGeneration.Clear();

            // The activation check from the constructor is not repeated here, so the tree's
            // enabled state is left as it was.
            NodeModel configModel = Pegasus.Opera3SE.SAM.Service.Repository.ReadConfigXMLFile(reIntialize: false);
            string sUserRole = DependencyFactory.Resolve<IDataRepository>().GetSAMUserRole();
            this.FilterMenuTree(configModel, sUserRole);

            FirstGeneration = _firstGeneration;
        }
    }
}
