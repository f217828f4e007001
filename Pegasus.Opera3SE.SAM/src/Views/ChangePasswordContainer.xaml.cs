using System;
using System.Windows;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.ViewModels;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Change password window opened from the main window's menu (MainViewModel): names the
    /// logged in user and saves the new password through ChangePasswordViewModel. The main
    /// window, disabled while this one is open, is enabled again when it closes.
    /// </summary>
    public partial class ChangePasswordContainer : Window
    {
        public ChangePasswordContainer()
        {
            InitializeComponent();
            Utility.SetWindowIcon(this);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ((ChangePasswordViewModel)DataContext).FormLoadCompleteCommand.Execute(null);
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            foreach (Window item in Application.Current.Windows)
            {
                if (item.Name.ToLower() == "mainwindow")
                {
                    item.IsEnabled = true;
                    break;
                }
            }
        }
    }
}
