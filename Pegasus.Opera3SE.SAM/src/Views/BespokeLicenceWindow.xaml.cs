using System;
using System.Windows;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.ViewModels;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Bespoke licence entry window opened from the bespoke page (BespokeViewModel.ShowLicence).
    /// However it closes, BespokeLicenceViewModel's CloseCommand runs, which enables the main
    /// window again and tells the bespoke page whether a valid licence now stands.
    /// </summary>
    public partial class BespokeLicenceWindow : Window
    {
        public BespokeLicenceWindow()
        {
            InitializeComponent();
            Utility.SetWindowIcon(this);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ((BespokeLicenceViewModel)DataContext).FormLoadCompleteCommand.Execute(null);
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            ((BespokeLicenceViewModel)DataContext).CloseCommand.Execute(null);
        }
    }
}
