using System.Collections.ObjectModel;

using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.Models;
using Pegasus.Opera3SE.SAM.Service;

using SharedComponent.SAM.InversionOfControl;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    /// <summary>
    /// Edit-time copy of the navigation tree: it reads the config file with reinitialise set, and
    /// saving writes this tree back and asks the owning main view to rebuild its own.
    /// </summary>
    public class ConfigObjectTreeViewModel : ViewModelBase
    {
        #region Fields
        private readonly ReadOnlyCollection<NodeViewModel> _firstGeneration;
        private readonly NodeViewModel _rootNode;

        private MainViewModel _parent;

        DelegateCommand _saveCommand;
        DelegateCommand _cancelCommand;
        #endregion

        #region Constructor
        public ConfigObjectTreeViewModel(MainViewModel parent)
        {
            _parent = parent;
            // Passes true where the main view passes false, so this editor may start from a
            // different state of the config file than the tree on screen.
            NodeModel configModel = Repository.ReadConfigXMLFile(true);
            _rootNode = new NodeViewModel(configModel);
            _firstGeneration = new ReadOnlyCollection<NodeViewModel>(
                new[] { _rootNode });
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the collection of Nodes.
        /// </summary>
        public ReadOnlyCollection<NodeViewModel> FirstGeneration
        {
            get { return _firstGeneration; }
        }
        #endregion

        #region Commands

        ///<summary>
        /// Save the parent object tree
        ///<summary>
        public DelegateCommand SaveCommand
        {
            get
            {
                // Created on first read and reused, so every binding sees the same command
                // instance.
                if( _saveCommand == null )
                    _saveCommand = new DelegateCommand(SaveObjectTree);

                return _saveCommand;
            }
        }

        ///<summary>
        /// Save the parent object tree
        ///<summary>
        private void SaveObjectTree( object parameter )
        {
            // Save the model object to the configuration XML file
            Repository.SaveConfigXMLFile(_rootNode);

            // Signal the parent to reload
            _parent.Reload();
       
            // Close this view
            this.CloseAction();
        }
        #endregion

        #region CancelCommand
        /// <summary>
        /// Close this view
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get
            {
                // Created on first read and reused; cancelling writes nothing, so edits to the
                // node tree are simply dropped with this view.
                if( _cancelCommand == null )
                    _cancelCommand = new DelegateCommand(Cancel);

                return _cancelCommand;
            }
        }

        ///<summary>
        /// Display close
        ///<summary>
        private void Cancel( object parameter )
        {
            // Close this view
            this.CloseAction();
        }
        #endregion

    }
}
