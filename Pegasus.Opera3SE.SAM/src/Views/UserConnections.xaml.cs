/*
 * User control with no logic of its own beyond loading its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using Pegasus.Opera3SE.SAM.Common;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Interaction logic for UserConnections.xaml
    /// </summary>
    public partial class UserConnections : UserControl
    {
        public UserConnections()
        {
            InitializeComponent();
        }
    }
}
