using System.Windows;
using Pegasus.Opera3SE.SAM.Common;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Window holding one page opened by a tree node's "New Window" menu item
    /// (NodeViewModel.OnNewWindow sets ConfigNodeContainerViewModel.SelectedViewModel).
    /// </summary>
    public partial class ConfigNodeContainer : Window
    {
        public ConfigNodeContainer()
        {
            InitializeComponent();
            Utility.SetWindowIcon(this);
        }
    }
}
