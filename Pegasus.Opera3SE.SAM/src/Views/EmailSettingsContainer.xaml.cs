using System.Windows;
using Pegasus.Opera3SE.SAM.Common;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Window shown after the admin logs in while the default email addresses or the mail
    /// server are not set (LoginViewModel): holds the default email settings page.
    /// </summary>
    public partial class EmailSettingsContainer : Window
    {
        public EmailSettingsContainer()
        {
            InitializeComponent();
            Utility.SetWindowIcon(this);
        }
    }
}
