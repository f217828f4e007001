/*
 * Code-behind for a general settings view whose constructor only loads the XAML layout, with no
 * event handlers or other logic.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Data.SqlClient;
using System.ServiceProcess;
using System.Net.Mail;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Interaction logic for GeneralSettings.xaml
    /// </summary>
    public partial class GeneralSettings : UserControl
    {
        public GeneralSettings()
        {
            InitializeComponent();
        }
    }
}
