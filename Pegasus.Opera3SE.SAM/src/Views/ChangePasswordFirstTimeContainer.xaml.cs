using System.Windows;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.ViewModels;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Window shown after a first login (password still the user name, LoginViewModel): the user
    /// must set a new password through ChangePasswordFirstTimeViewModel.
    /// </summary>
    public partial class ChangePasswordFirstTimeContainer : Window
    {
        public ChangePasswordFirstTimeContainer()
        {
            InitializeComponent();
            Utility.SetWindowIcon(this);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ((ChangePasswordFirstTimeViewModel)DataContext).FormLoadCompleteCommand.Execute(null);
        }

        private void NewPassword_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ((ChangePasswordFirstTimeViewModel)DataContext).Password = NewPassword.Password;
        }
    }
}
