/*
 * Code-behind for an activation view where a serial number is typed across several boxes. A
 * preview-input handler rejects keystrokes that are not digits. Each of four text-changed handlers
 * moves focus to the next box once its own box holds four characters, so typing runs from one box
 * into the next.
 */
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Interaction logic for ActivationSettings.xaml
    /// </summary>
    public partial class ActivationSettings : UserControl
    {
        public ActivationSettings()
        {
            InitializeComponent();
        }

        private void NumberValidationTextBox(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // The pattern matches any run of non-digits, and setting Handled on a match drops the
            // typed text before it reaches the box, so "7" gets through but "a" is blocked.
            Regex regex = new Regex("[^0-9]+"); //regex that matches disallowed text
            e.Handled = regex.IsMatch(e.Text);
        }

        private void TextBox_TextChanged1(object sender, TextChangedEventArgs e)
        {
            // Only a length of exactly four moves focus, so the fourth character jumps ahead. The
            // cast assumes the sender is a TextBox.
            if ((sender as TextBox).Text.Length == 4)
            {
                // move to next txtbx
                txtSerial2.Focus();
            }
        }

        private void TextBox_TextChanged2(object sender, TextChangedEventArgs e)
        {
            if ((sender as TextBox).Text.Length == 4)
            {
                // move to next txtbx
                txtSerial3.Focus();
            }
        }

        private void TextBox_TextChanged3(object sender, TextChangedEventArgs e)
        {
            if ((sender as TextBox).Text.Length == 4)
            {
                // move to next txtbx
                txtSerial4.Focus();
            }
        }

        private void TextBox_TextChanged4(object sender, TextChangedEventArgs e)
        {
            if ((sender as TextBox).Text.Length == 4)
            {
                // move to next txtbx
                txtSerial5.Focus();
            }
        }
    }
}
