/*
 * Code-behind for a database information view whose constructor only loads the XAML layout, with
 * no handlers or other logic.
 */
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Interaction logic for DatabaseInfo.xaml
    /// </summary>
    public partial class DatabaseInfo : UserControl
    {
        public DatabaseInfo()
        {
            InitializeComponent();
        }
    }
}
