/*
 * User control whose code-behind keeps the dtpSchedule date picker from being left empty.
 */
using System.Windows;
using System.Windows.Controls;
using Pegasus.Opera3SE.SAM.Models;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Interaction logic for TidySystems.xaml
    /// </summary>
    public partial class TidySystems : UserControl
    {
        public TidySystems()
        {
            InitializeComponent();
        }

        private void DtpSchedule_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            // A cleared DateTimePicker is refilled with the current date and time.
            if ((e.OriginalSource as Xceed.Wpf.Toolkit.DateTimePicker) != null && (e.NewValue == null)) {
                dtpSchedule.Value = System.DateTime.Now;
            }
        }
    }
}
