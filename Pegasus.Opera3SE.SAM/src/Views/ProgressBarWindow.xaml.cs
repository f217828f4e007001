using System.Windows;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Window around ProgressBarUserControl, shown by the view models while work runs
    /// (ViewModelBase.DisplayProgressBar, BespokeViewModel.DoBuild).
    /// </summary>
    public partial class ProgressBarWindow : Window
    {
        public ProgressBarWindow()
        {
            InitializeComponent();
        }
    }
}
