using Pegasus.Opera3SE.SAM.Interface;
using System.Windows;

namespace Pegasus.Opera3SE.SAM.Service
{
    /// <summary>
    /// Shows the view models' messages and questions in message boxes: the plain forms as WPF
    /// message boxes over the current main window, the Win forms as Windows Forms message boxes
    /// (used while no WPF main window stands, e.g. from DisplayWinProgressBar work).
    /// </summary>
    class DisplayMessageBoxService : IDisplayMessageBoxService
    {
        private const string Caption = "Server Administration & Monitoring";

        public void DisplayMessage(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        public void DisplayErrorMessage(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }

        public void DisplayWinMessage(string message)
        {
            System.Windows.Forms.MessageBox.Show(message, Caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        public void DisplayErrorWinMessage(string message)
        {
            System.Windows.Forms.MessageBox.Show(message, Caption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        }

        public bool DisplayMessagePromptYesNo(string message)
        {
            return MessageBox.Show(message, Caption, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }

        public bool DisplayMessagePromptOKCancel(string message)
        {
            return MessageBox.Show(message, Caption, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK;
        }
    }
}
