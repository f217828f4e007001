/*
 * Code-behind for default email settings that guards a maximum log size field. A preview-input
 * handler lets only digit keystrokes through. A key-up handler re-parses the whole field and
 * enables the save and revert buttons only while the field holds an integer from 0 to 100.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Data.SqlClient;
using System.ServiceProcess;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Interaction logic for DefaultEmailSettings.xaml
    /// </summary>
    public partial class DefaultEmailSettings : UserControl
    {
        public DefaultEmailSettings()
        {
            InitializeComponent();
        }

        private void txtMaxLogSize_Keyup(object sender, System.Windows.Input.KeyEventArgs e)
        {
            Int32 logSize;
            Boolean logSizeValid = Int32.TryParse(txtMaxLogSize.Text, out logSize);

            // "100" enables both buttons, while "101", an empty field or a value beyond Int32
            // range (where TryParse fails) disables them.
            if (logSizeValid && logSize >= 0 && logSize <= 100)
            {
                btnSave.IsEnabled = true;
                btnRevert.IsEnabled = true;
            }
            else
            {
                btnSave.IsEnabled = false;
                btnRevert.IsEnabled = false;
            }
        }

        private void NumberValidationMaxLogSize(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+"); //regex that matches disallowed text
            e.Handled = regex.IsMatch(e.Text);
        }
    }
}
