/*
 * Window that hosts the login view. Its constructor loads the layout, then makes this window the
 * application's main window, names it and sets the title text. Its Loaded handler has an empty
 * body.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Interaction logic for LoginContainer.xaml
    /// </summary>
    public partial class LoginContainer : Window
    {
        public LoginContainer()
        {
            InitializeComponent();
            
            Application.Current.MainWindow = this;
            Application.Current.MainWindow.Name = "LoginContainerWindow";

            this.Title = "Server Administration & Monitoring";
        }
        
        private void LoginView_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
