/*
 * Code-behind for a view of database health check results. It loads the XAML layout and has a
 * checkbox-checked handler whose body is empty, so checking a box runs no code here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.IO.Compression;
using System.Security.Cryptography;
using Pegasus.Opera3SE.SAM.ViewModels;
using Pegasus.Opera3SE.SAM.Models;
using System.Data.SqlClient;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Interaction logic for HealthCheckDatabaseResults.xaml
    /// </summary>
    public partial class HealthCheckDatabaseResults : UserControl
    {
        public HealthCheckDatabaseResults()
        {
            InitializeComponent();
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {

        }
    }
}
