using System.Windows.Controls;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Interaction logic for ServerInfo.xaml
    /// </summary>
    public partial class ServerInfo : UserControl
    {
        /// <summary>
        /// The code-behind only loads the XAML. This page has no handlers.
        /// </summary>
        public ServerInfo()
        {
            InitializeComponent();
        }
    }
}
