using System;
using System.Collections.ObjectModel;
using System.Linq;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.Interface;
using Pegasus.Opera3SE.SAM.Models;
using Pegasus.Opera3SE.SAM.Views;

using SharedComponent.SAM.InversionOfControl;

namespace Pegasus.Opera3SE.SAM.ViewModels
{
    /// <summary>
    /// A node in our navigation tree view.
    /// </summary>
    public class NodeViewModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// The model is shared rather than copied, so changes made through Node are what
        /// SaveConfigXMLFile writes.
        /// </summary>
        private readonly NodeModel _node;
        private ObservableCollection<NodeViewModel> _children;
        private NodeViewModel _parent;
        private bool _isExpanded;
        private bool _isSelected;
        #endregion

        #region Constructor
        public NodeViewModel(NodeModel node)
            : this(node, null)
        {
        }

        /// <summary>
        /// Defaults to true but the constructor always overwrites it from the model's Show.
        /// </summary>
        private bool _show = true;

        /// <summary>
        /// Builds the whole subtree at once, passing this as the parent of each child so IsExpanded
        /// can spread up to the root.
        /// </summary>
        private NodeViewModel(NodeModel node, NodeViewModel parent)
        {
            _node = node;
            _show = node.Show;
            // Set through the property, but _parent is still null at this point, so a node
            // expanded in the model does not expand its ancestors here.
            IsExpanded = node.Expanded;
            _parent = parent;
            // Add children
            _children = new ObservableCollection<NodeViewModel>(
                (from child in _node.Children
                 select new NodeViewModel(child, this))
                .ToList<NodeViewModel>());

            // Add context menu for pages
            ContextMenuItems = new ObservableCollection<TreeViewMenuItemViewModel>()
            {
                new TreeViewMenuItemViewModel("New Window", "/Images/NewWindow.png", OnNewWindow, null),
                new TreeViewMenuItemViewModel("Help", "/Images/Help.png", OnNodeHelp, null),
                new TreeViewMenuItemViewModel("Exit", "/Images/Exit.png", OnNodeExit, null)
            };
        }

        public ObservableCollection<TreeViewMenuItemViewModel> ContextMenuItems { get; set; }
        #endregion

        /// <summary>
        /// Event handler for new window context menu on nodes
        /// </summary>
        /// <param name="parameter">The node object</param>
        private void OnNewWindow(object parameter)
        {
            // Same lookup as main navigation; EmptyViewModel and unknown names open no window.
            Type type = Type.GetType("Pegasus.Opera3SE.SAM.ViewModels." + this._node.ViewModel);
            if ((type == null) || (type.Name == "EmptyViewModel"))
            {
                return;
            }


            object obj = Activator.CreateInstance(type);
            if (obj is ViewModelBase)
            {
                (obj as ViewModelBase).IsNewWindow = true;

                ConfigNodeContainer window = new ConfigNodeContainer();
                ((dynamic)window.DataContext).SelectedViewModel = obj;
                window.Show();
            }
        }

        /// <summary>
        /// Event handler for exit context menu on nodes
        /// </summary>
        /// <param name="parameter">The node object</param>
        private void OnNodeExit(object parameter)
        {
            Utility.ShutDown();
        }

        /// <summary>
        /// Event handler for help context menu on nodes
        /// </summary>
        /// <param name="parameter">The node object</param>
        private void OnNodeHelp(object parameter)
        {
            Utility.ShowHelp();
        }

        /// <summary>
        /// Gets the Object TreeView Node children
        /// </summary>
        public ObservableCollection<NodeViewModel> Children
        {
            get =>_children;
            set
            {
                _children = value;
                RaisePropertyChanged("Children");
            }
        }

        /// <summary>
        /// Gets the name of the Object Tree Element
        /// </summary>
        public string Name
        {
            get => _node.Name;
        }

        /// <summary>
        /// Gets the image file icon of the Object Tree element
        /// </summary>
        public string ImagePath
        {
            get => _node.ImagePath;
        }

        /// <summary>
        /// Gets the image file icon width
        /// </summary>
        public string ImageWidth
        {
            get => _node.ImageWidth;
        }

        /// <summary>
        /// Gets the image file icon height
        /// </summary>
        public string ImageHeight
        {
            get => _node.ImageHeight;
        }

        /// <summary>
        /// Return the node model
        /// </summary>
        public NodeModel Node
        {
            get { return _node; }
        }

        /// <summary>
        /// Gets/sets whether the TreeViewItem 
        /// associated with this object is expanded.
        /// </summary>
        public bool IsExpanded
        {
            get  =>  _isExpanded;
            set
            {
                // Notifies only on an actual change, but the walk up to the parent still runs
                // every time the node is expanded.
                if (value != _isExpanded)
                {
                    _isExpanded = value;
                    this.RaisePropertyChanged("IsExpanded");
                }

                // Expand all the way up to the root.
                if (_isExpanded && _parent != null)
                {
                    // Expanding a node expands each ancestor, one level at a time, up to the root.
                    _parent.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Gets/sets whether the TreeViewItem 
        /// associated with this object is selected.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                if (value != _isSelected)
                {
                    _isSelected = value;
                    this.RaisePropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// Gets/sets whether the Page is displayed
        /// </summary>
        public Boolean Visibility
        {
            get => _show;
            // Changes only this view model; the model's Show is untouched, so a save will not keep
            // this value.
            set
            {
                _show = value;
                this.RaisePropertyChanged("Visibility");
            }
        }

        /// <summary>
        /// Returns true if this object's Name has the given
        /// string in it by a case insensitive search.
        /// </summary>
        public bool NameContainsText(string text)
        {
            // An empty search text never matches, so an empty filter shows nothing as matching.
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(this.Name))
            {
                return false;
            }

            return this.Name.IndexOf(text, StringComparison.InvariantCultureIgnoreCase) > -1;
        }

        /// <summary>
        /// Return the node Parent
        /// </summary>
        public NodeViewModel Parent
        {
            get { return _parent; }
        }

    }
}
