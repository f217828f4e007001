/*
 * User control whose code-behind keeps the dtpSchedule date picker from being left empty.
 */
using System.Windows;
using System.Windows.Controls;
using Pegasus.Opera3SE.SAM.Common;
using Pegasus.Opera3SE.SAM.Models;
using Pegasus.Opera3SE.SAM.ViewModels;

namespace Pegasus.Opera3SE.SAM.Views
{
    /// <summary>
    /// Interaction logic for TidyCompany.xaml
    /// </summary>
    public partial class TidyCompany : UserControl
    {
        public TidyCompany()
        {
            InitializeComponent();
        }

        private void DtpSchedule_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e) {
            // When a DateTimePicker is cleared, its value is reset to the current date and time,
            // so the schedule always holds a value.
            if ((e.OriginalSource as Xceed.Wpf.Toolkit.DateTimePicker) != null && (e.NewValue == null)) {
                dtpSchedule.Value = System.DateTime.Now;
            }
        }
    }
}
