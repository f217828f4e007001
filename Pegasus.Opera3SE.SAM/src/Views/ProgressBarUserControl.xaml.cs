/*
 * User control for the progress bar; its constructor only loads the XAML layout and holds no
 * further logic.
 */
using System.Windows;
using System.Windows.Controls;
using SharedComponent.SAM.InversionOfControl;
using SharedComponent.SAM.Messaging;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Interaction logic for ProgressBarUserControl.xaml
    /// </summary>
    public partial class ProgressBarUserControl : UserControl
    {
        public ProgressBarUserControl()
        {
            InitializeComponent();
        }
    }
}
